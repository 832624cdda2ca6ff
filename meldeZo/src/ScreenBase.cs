using System;
using System.Globalization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using MonoFireFly;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

using Android.App;
using Android.Content;
//=======================================================
namespace meldeZo
{
	public enum GameState {MainMenu, Instructions, Gameplay, Gameover, Win, EndOfGame}

	//==========================================================
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource ()
		{
			Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}

		public static void UpdateIdValues ()
		{
		}

		public Resource ()
		{
		}

		public class Attribute
		{
			static Attribute ()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Attribute ()
			{
			}
		}

		public class Drawable
		{
			public const int Icon = 2130837504;

			public const int Splash = 2130837505;

			static Drawable ()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Drawable ()
			{
			}
		}

		public class String
		{
			public const int ApplicationName = 2130903041;

			public const int Hello = 2130903040;

			static String ()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private String ()
			{
			}
		}

		public class Style
		{
			public const int Theme_Splash = 2130968576;

			static Style ()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Style ()
			{
			}
		}
	}

	//==========================================================
	public class ScreenBase
	{
		public EventHandler eventScreenChanged;

		protected Screen _gamescreen;
		protected GraphicsDevice _device;

		//=================================================================================================
		public ScreenBase(Screen gamescreen, GraphicsDevice device)
		{
			_gamescreen = gamescreen;
			_device = device;
			Init();
		}

		//=================================================================================================
		protected virtual void Init()
		{
		}

		//=================================================================================================
		public virtual void AcceleratorChanged(object sender, EventArgs e)
		{
		}

		//=================================================================================================
		public virtual void Update(GameTime gameTime)
		{
		}

		//=================================================================================
		public virtual void HandleKeyboardInput(KeyboardState keyState, GameTime gameTime)
		{
		}

		//=================================================================================================
		protected void ChangeState(GameState st)
		{
			if (st != Config.state)
			{
				if (eventScreenChanged != null)
				{
					Config.state = st;
					eventScreenChanged (st, new EventArgs ());
				}
			}
		}

		//=====================
		public delegate void DialogDelegate(int var);
		public void ShowDialog(Activity a, DialogDelegate callback, string title, string message, string neutral, string positive, string negative)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(a);

			builder.SetTitle(title);
			builder.SetMessage(message);

			if (neutral != "")
			builder.SetNeutralButton(neutral, (senderAlert, args) =>
				{
					callback(0);
				}
			);

			if (positive != "")
			builder.SetPositiveButton (positive, (senderAlert, args) =>
				{
					callback(1);
				}
			);

			if (negative != "")
			builder.SetNegativeButton (negative, (senderAlert, args) =>
				{
					callback(2);
				}
			);

			Dialog d = builder.Create();
			d.Show();
		}

		//================================
		protected bool IsSlovenia
		{
			get
			{ 
				if (RegionInfo.CurrentRegion.TwoLetterISORegionName == "SI")
					return true;
				return false;
			}
		}

		//==========================================================
		protected bool TouchInRectangle(XPoint p, XRectangle r)
		{
			bool ret = false;

			if (p.X > Config.XScale * r.Left && p.X < Config.XScale * r.Right &&
				p.Y > Config.YScale * r.Top && p.Y < Config.YScale * r.Bottom)
			{
				ret = true;
			}

			return ret;
		}		
	}
}
