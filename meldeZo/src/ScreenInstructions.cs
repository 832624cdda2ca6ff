/*
 * Shows a static help page over the first world background: a heading, a localized objective line,
 * sample notes to collect, and an asteroid and an animated vortex to avoid. Init places
 * everything, Update only spins the asteroid, and the Back key returns to the main menu through
 * ChangeState.
 */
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
	public class ScreenInstructions : ScreenBase
	{
		Layer world;

		Text txt1;
		Text txt2;
		Text txt3;
		Text txt4;
		Sprite spr1, spr2, spr3, spr4;
		AnimatedSprite spr5;

		//=================================================================================================
		public ScreenInstructions(Screen gamescreen, GraphicsDevice device) : base(gamescreen, device)
		{
		}

		//=================================================================================================
		protected override void Init()
		{
			//title
			string title = "Game objective is to collect notes in right order";
			string t3 = "Notes to collect";
			string t4 = "Space objects to avoid";
			// Region SI switches all three captions to Slovenian; the heading text is the same in
			// both languages.
			if (IsSlovenia)
			{
				title = "Zberite glasbene note v pravilnem vrstnem redu";
				t3 = "Glasbene note";
				t4 = "Izogibajte se podobnim zadevam";
			}
			world = new Layer (_device, Art.Worlds [0], new XRectangle (0, 0, Config.TargetWidth, Config.TargetHeight));

			txt1 = new Text (_device, world, Art.FontB, new XPoint (800, 50), Color.Gold, "MePZ Torvitro");
			txt2 = new Text (_device, world, Art.FontB, new XPoint (200, 350), Color.Gold, title);
			txt3 = new Text (_device, world, Art.FontB, new XPoint (200, 600), Color.Gold, t3);
			txt4 = new Text (_device, world, Art.FontB, new XPoint (200, 850), Color.Gold, t4);

			XSize s = new XSize (128, 128);
			// Three note images from Art.Notes at 128x128, the same size the main menu uses for
			// its option icons.
			spr1 = new Sprite (_device, Art.Notes [4, 0], s, world);
			spr2 = new Sprite (_device, Art.Notes [5, 1], s, world);
			spr3 = new Sprite (_device, Art.Notes [3, 2], s, world);
			spr4 = new Sprite (_device, Art.Asteroid, world);
			spr4.WITHROTATION = true;
			spr5 = new AnimatedSprite (_device, Art.Vortex, world, 1, 5, 8);

			txt1.Scale = 2F;

			_gamescreen.AddLayer (world, 0);
			_gamescreen.AddObject (txt1, 1);
			_gamescreen.AddObject (txt2, 1);
			_gamescreen.AddObject (txt3, 1);
			_gamescreen.AddObject (txt4, 1);

			_gamescreen.AddSprite (spr1, new XPoint(1300,650));
			_gamescreen.AddSprite (spr2, new XPoint(1600,650));
			_gamescreen.AddSprite (spr3, new XPoint(1900,650));
			_gamescreen.AddSprite (spr4, new XPoint(1650,950));
			_gamescreen.AddSprite (spr5, new XPoint(2100,950));
		}

		//=================================================================================================
		public override void Update(GameTime gameTime)
		{
			// Only the asteroid is turned each update; the other sprites stay as placed.
			spr4.Rotate (1);
		}

		//=======================================================
		public override void HandleKeyboardInput(KeyboardState keyState, GameTime gameTime)
		{
			// Each pressed key is checked on its own, so Back works even when other keys are held;
			// ChangeState ignores repeats once the state already equals MainMenu.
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
	}
}
