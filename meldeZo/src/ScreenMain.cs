/*
 * Builds the main menu: three localized captions with spinning note icons over the first world
 * background, plus looping theme music. Update polls the touch panel every frame and maps a touch
 * in one of three rectangles to Instructions, Gameplay or the exit prompt. The Exit option and the
 * Back key both go through ShowExitDialog, which counts calls and shows a Yes/No dialog only after
 * several of them, since one press can reach it on several frames.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;

using MonoFireFly;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace meldeZo
{
	//=================================================================================================
	public class ScreenMain : ScreenBase
	{
		Layer world;

		Text txt1;
		Text txt2;
		Text txt3;
		Text txt4;
		Sprite spr1, spr2, spr3;

		/// <summary>
		/// Touch rectangles in target coordinates, tested in the order opt1, opt2, opt3, so only
		/// the first match acts.
		/// </summary>
		XRectangle opt1 = new XRectangle (240, 500, 120, 120);
		XRectangle opt2 = new XRectangle (240, 800, 120, 120);
		XRectangle opt3 = new XRectangle (240, 1100, 120, 120);
		/// <summary>
		/// Counts calls to ShowExitDialog: the dialog appears when the count exceeds 2, which
		/// resets it to 0, and answering the dialog sets it to -2.
		/// </summary>
		int backcount;

		//=================================================================================================
		public ScreenMain(Screen gamescreen, GraphicsDevice device) : base(gamescreen, device)
		{
		}

		//=================================================================================================
		protected override void Init()
		{
			//title
			string opt1Title = "Instructions";
			string opt2Title = "Play";
	        string opt3Title = "Exit";

			if (IsSlovenia)
			{
				opt1Title = "Navodila";
				opt2Title = "Igraj";
                opt3Title = "Izhod";
			}

			world = new Layer (_device, Art.Worlds [0], new XRectangle (0, 0, Config.TargetWidth, Config.TargetHeight));

			txt1 = new Text (_device, world, Art.FontB, new XPoint (800, 50), Color.Gold, "MePZ Torvitro");
			txt2 = new Text (_device, world, Art.FontB, new XPoint(1200, 450), Color.Gold, opt1Title);
			txt3 = new Text (_device, world, Art.FontB, new XPoint(1200, 750), Color.Gold, opt2Title);
			txt4 = new Text (_device, world, Art.FontB, new XPoint(1200, 1050), Color.Gold, opt3Title);

			XSize s = new XSize (128, 128);
			spr1 = new Sprite (_device, Art.Notes[4,0], s, world);
			spr2 = new Sprite (_device, Art.Notes[5,1], s, world);
			spr3 = new Sprite (_device, Art.Notes[6,2], s, world);

			txt1.Scale = 2F;
			txt2.Scale = 2F;
			txt3.Scale = 2F;
			txt4.Scale = 2F;

			_gamescreen.AddLayer (world, 0);
			_gamescreen.AddObject (txt1,1);
			_gamescreen.AddObject (txt2,1);
			_gamescreen.AddObject (txt3,1);
			_gamescreen.AddObject (txt4,1);

			_gamescreen.AddSprite (spr1, new XPoint (300, 550), 1);
			_gamescreen.AddSprite (spr2, new XPoint (300, 850), 1);
			_gamescreen.AddSprite (spr3, new XPoint (300, 1150), 1);


			MediaPlayer.IsRepeating = true;
			// The theme starts only when nothing is playing, so returning from another screen does
			// not restart it; IsRepeating keeps it looping.
			if (MediaPlayer.State != MediaState.Playing)
			{
				MediaPlayer.Play (Art.Theme);
			}
		}

		//=================================================================================================
		public override void Update(GameTime gameTime)
		{
			CheckForTouches(gameTime);
			spr1.Rotate (1);
			spr2.Rotate (-1);
			spr3.Rotate (2);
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

				if (TouchInRectangle (p, opt1))
				{
					ChangeState (GameState.Instructions);
				}
				else if (TouchInRectangle (p, opt2))
				{
					// The theme is stopped before gameplay, which plays its own level sounds.
					MediaPlayer.Stop ();
					ChangeState (GameState.Gameplay);
				}
				else if (TouchInRectangle (p, opt3))
				{
					ShowExitDialog ();
				}
			}
		}
			
		//=======================================================
		public override void HandleKeyboardInput(KeyboardState keyState, GameTime gameTime)
		{
			foreach (Keys k in keyState.GetPressedKeys())
			{
				try
				{
					if (k == Keys.Back)
					{
						ShowExitDialog();
					}
				}
				catch
				{
					// unexpected keys...
				}
			}
		}

		//================================================================
		private void ShowExitDialog()
		{
			//touch screen generates more events than one if google back button is hit
			//it takes second confirmation to be sure

			backcount++;
			// Starting from 0, the third call opens the dialog; after an answer the counter
			// restarts at -2, so five more calls are needed before it opens again.
			if (backcount > 2) // dialog window confirmation
			{
				backcount = 0;
				// The empty neutral text leaves that button out, so Yes reports 1 and No reports 2
				// to Exit_BackCall.
				ShowDialog (Microsoft.Xna.Framework.Game.Activity, Exit_BackCall, "", "Exit game?","", "Yes", "No");
			}
		}

		//=========================================
		private void Exit_BackCall(int dialogResult)
		{
			backcount = -2;
			// Only Yes ends the app: the music stops and the hosting Activity finishes; No just
			// closes the dialog.
			if (dialogResult == 1)
			{
				MediaPlayer.Stop ();
				Microsoft.Xna.Framework.Game.Activity.Finish ();
			}
		}
	}
}
