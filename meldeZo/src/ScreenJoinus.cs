/*
 * Shows a closing invitation page over the Art.Cetis background with localized text and a spinning
 * link icon. Init lays out the page and sets Config.Level back to 1, so a game started afterwards
 * begins at the first level. Update polls the touch panel every frame, and a fresh touch inside
 * the icon's rectangle opens the link in an external app through an Android view intent. The Back
 * key returns to the main menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using MonoFireFly;
using Microsoft.Xna.Framework.Input;

namespace meldeZo
{
	//=================================================================================================
	public class ScreenJoinus : ScreenBase
	{
		/// <summary>
		/// Icon position; fbY is also the Y of the fourth caption, so that line sits level with the
		/// icon.
		/// </summary>
		const int fbX = 2200;
		const int fbY = 1200;

		Layer world;

		Text txt1;
		Text txt2;
		Text txt3;
		Text txt4;
		Sprite sprFB;

		/// <summary>
		/// Touch area around the icon, in target coordinates that TouchInRectangle scales by
		/// Config.XScale and Config.YScale.
		/// </summary>
		XRectangle opt1 = new XRectangle (2050, 1050, 300, 300);

		//=================================================================================================
		public ScreenJoinus(Screen gamescreen, GraphicsDevice device) : base(gamescreen, device)
		{
		}

		//=================================================================================================
		protected override void Init()
		{
			//title
			int leftmargin = 200;
			string title1 = "Your musical knowledge is excellent,";
			string title2 = "so please join some choir and sing.";
			string title3 = "And if you live  in Slovenia";
			string title4 = "join MePZ Torvitro from Celje!";
			if (IsSlovenia)
			{
				// The Slovenian top lines are longer, and they start at 90 instead of 200.
				leftmargin = 90;
				title1 = "Odlično se spoznaš na note, zato vljudno vabljen(a)";
				title2 = "da se pridružiš Torvitro (z)mešanemu pevskemu zboru!";
                title3 = "Vaje so v prostorih družbe Torvitro, Celje";
				title4 = "vsak ponedeljek točno ob 18:00!";
            }
			world = new Layer (_device, Art.Cetis, new XRectangle (0, 0, Config.TargetWidth, Config.TargetHeight));

			txt1 = new Text (_device, world, Art.FontB, new XPoint (leftmargin, 10), Color.Yellow, title1);
			txt2 = new Text (_device, world, Art.FontB, new XPoint(leftmargin, 110), Color.Yellow, title2);
			txt3 = new Text (_device, world, Art.FontB, new XPoint (250, 1070), Color.DodgerBlue, title3);
			txt4 = new Text (_device, world, Art.FontB, new XPoint(350, fbY), Color.DodgerBlue, title4);

			txt1.Scale = txt2.Scale = txt3.Scale = txt4.Scale = 1F;

			sprFB = new Sprite (_device, Art.FBLink, world);

			_gamescreen.AddLayer (world, 0);
			_gamescreen.AddObject (txt1, 1);
			_gamescreen.AddObject (txt2, 1);
			_gamescreen.AddObject (txt3, 1);
			_gamescreen.AddObject (txt4, 1);

			_gamescreen.AddSprite (sprFB, new XPoint(fbX,fbY));

            Config.Level = 1;
        }

		//=====================================================
		public override void HandleKeyboardInput(KeyboardState keyState, GameTime gameTime)
		{
			// ChangeState fires only when the state differs, so holding Back across several frames
			// changes the screen once.
			foreach (Keys k in keyState.GetPressedKeys())
			{
				try
				{
					if (k == Keys.Back)
					{
						ChangeState(GameState.MainMenu);
					}
				}
				catch
				{
					// unexpected keys...
				}
			}
		}

		//=====================================================
		public override void Update(GameTime gameTime)
		{
			CheckForTouches(gameTime);
			sprFB.Rotate (-2);
			base.Update (gameTime);
		}

		//=================================================
		private void CheckForTouches(GameTime gameTime)
		{
			TouchCollection touchColl = TouchPanel.GetState();
			int qty = touchColl.Count;
			if (qty > 0)
			{
				XPoint p = new XPoint (touchColl [0].Position);

				// Only the frame the finger lands opens the link, so holding it opens it once.
				if (touchColl [0].State == TouchLocationState.Pressed && TouchInRectangle (p, opt1))
				{
					LaunchUrl ("https://www.facebook.com/groups/000000000000000/");
				}
			}
		}

		//=================================
		void LaunchUrl(string target)
		{
			var uri = Android.Net.Uri.Parse(target);
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
			// Starting an activity from the application context rather than from an Activity
			// requires the NewTask flag; without it Android throws at StartActivity.
			intent.AddFlags(Android.Content.ActivityFlags.NewTask);
			Android.App.Application.Context.StartActivity(intent);
		}
	}
}
