/*
 * Runs one level of play as a stage machine stepped by Update: a shrinking level banner, then
 * notes revealed one at a time by the Composer, then steering the muncher by tilt to collect them
 * while RockController obstacles bounce it, then a growing Fail or Success text and a three-second
 * pause before Init rebuilds the level. AcceleratorChanged turns sensor readings into velX and
 * velY, which Update applies each frame. Collisions raise acceleration for a while, and
 * AcceleratorChanged ignores readings while it is above 5. Success raises Config.Level, so the
 * rebuilt level uses the next song, banner and obstacle count.
 */
using System;
using System.Collections.Generic;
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
	public class ScreenGame : ScreenBase
	{
		AnimatedSprite muncher;
		Layer world;

		//logic control
		private struct Action
		{
			public int gamestage;
			public bool resizing; // if note is inresizing phase
			public Sprite spr;
			public DateTime lastTime;
		}

		/// <summary>
		/// Holds the stage machine: gamestage is -1 for the banner, 0 for note reveal, 1 for play,
		/// 2 for fail, 3 for success and 5 for the pause; lastTime stamps the start of each timed
		/// step.
		/// </summary>
		Action currentAction;

		Composer composer;

		int velX, velY;

		Text txtFail;
		Text txtSuccess;
		Text txtLevel;

		string SuccessText
		{
			get
			{
				if (IsSlovenia)
					return "Bravo!";
				else
					return "Success!";
			}
		}

		List<Sprite> notes = new List<Sprite>();

		/// <summary>
		/// Seconds between successive Resize steps of the note being revealed in stage 0.
		/// </summary>
		float counter = 0.2F;
		/// <summary>
		/// Bounce multiplier: a rock hit sets it to 10 and each stage-1 update lowers it by 0.1, so
		/// a bounce lasts about 100 updates; at 0 the plain velocity is used.
		/// </summary>
		float acceleration;
		int level = 1;

		/// <summary>
		/// Set after a reversing rock hit so stage 1 stops checking rocks until the next accepted
		/// sensor reading clears it; otherwise one overlap would flip the velocity again on every
		/// frame.
		/// </summary>
		bool justcollisioned;

		RockController Rocks;

		//=================================================================================================
		public ScreenGame(Screen gamescreen, GraphicsDevice device) : base(gamescreen, device)
		{
		}

		//=================================================================================================
		public override void AcceleratorChanged(object sender, EventArgs e)
		{
			// Readings are dropped while acceleration is above 5, about the first 50 updates after
			// a hit sets it to 10, so the tilt cannot overwrite the reversed velocity during that
			// time.
			if (acceleration > 5)
				return;
			
			justcollisioned = false;

			Android.Hardware.SensorEvent x = (Android.Hardware.SensorEvent) sender;
			// Sensor axes are crossed: Values[1] drives X and Values[0] drives Y, each rounded and
			// multiplied by the level, so level 3 with a reading of 2.4 gives a speed of 3 * 2 =
			// 6.
			velX = Config.Level * Convert.ToInt32 (x.Values [1]);
			velY = Config.Level * Convert.ToInt32 (x.Values [0]);


			// The product is nonzero only when both components are, so the ship turns only on
			// diagonal tilt.
			if (muncher != null && Math.Abs (velX * velY) > 0)
			{
				ChangeShipDirectionTowardsPoint (new XPoint (muncher.LOCATION.X + 1000 * velX, muncher.LOCATION.Y + 1000 * velY));
			}
		}

		//=================================================================================================
		void ChangeShipDirectionTowardsPoint(XPoint p)
		{
			// Screen Y grows downward, so the Y difference is taken as ship minus target; a target
			// 1000 to the right and 1000 above gives atan2(1000, 1000) = 45 degrees.
			float diffX = p.X - muncher.LOCATION.X; 
			double theta = Math.Atan2 (muncher.LOCATION.Y - p.Y, diffX );
			theta = (theta * 180) / Math.PI;
			muncher.ANGLE = Convert.ToInt32( theta);
		}

		//=================================================================================================
		protected override void Init()
		{
			currentAction.gamestage = -1;
			currentAction.resizing = false;
			currentAction.spr = null;
			currentAction.lastTime = DateTime.Now;
			acceleration = 0F;

			world = new Layer (_device, Art.Worlds [0], new XRectangle (0, 0, Config.TargetWidth, Config.TargetHeight));
			muncher = new AnimatedSprite (_device, Art.Muncher, world, 2, 4, 2.0, true);
			composer = new Composer (_gamescreen, _device, world);
			composer.ChooseSong (Config.Level);
			muncher.CIRCULAR = true;
			muncher.WITHROTATION = true;

			_gamescreen.AddLayer (world, -1);
			_gamescreen.AddSprite (muncher, new XPoint(101,119), 0, 25);

			Rocks = new RockController (_gamescreen, _device, world);
			// Adds Config.Level - 1 random obstacles: none on level 1 and four on level 5.
			for (int i = 1; i < Config.Level; i++)
			{
				Rocks.AddElement (ElementType.Random, muncher.LOCATION);
			}

			//texts
			txtFail = new Text (_device, world, Art.FontB, new XPoint(800, 450), Color.Gold, "Fail!");
			txtSuccess = new Text (_device, world, Art.FontB, new XPoint(400, 400), Color.Gold, SuccessText);
			txtLevel = new Text (_device, world, Art.FontB, new XPoint(400, 0), Color.Gold, "Level   "+Config.Level.ToString());
		    // Scale 10 marks the banner as not yet shown; stage -1 checks for it to add the text
		    // and play the level sound only once.
		    txtLevel.Scale = 10;
		}

		//=================================================================================================
		public override void Update(GameTime gameTime)
		{
			switch (currentAction.gamestage)
			{

				// The banner shrinks by 0.1 per update from 9.9 and is removed once it is below
				// 0.25, roughly 97 updates later.
				case -1: //show level
					if (txtLevel.Scale >= 10)
					{
						txtLevel.Scale = 9.9F;
						_gamescreen.AddObject (txtLevel, 1);
						// Art.Levels is indexed from 0, so level 1 plays Levels[0].
						Art.Levels [Config.Level - 1].Play ();
					}

					else txtLevel.Scale -= 0.1F;

					if (txtLevel.Scale < 0.25F)
					{
						_gamescreen.RemoveObject (txtLevel);
						currentAction.gamestage = 0;
						currentAction.lastTime = DateTime.Now;
					}

					break;

				case 0: // Get song

					// Only one note is revealed at a time: the composer gives a new one only after
					// the previous one has finished shrinking.
					if (!currentAction.resizing)
					{
						if (composer.Notes2Add > 0)
						{
							currentAction.spr = composer.ShowNextNote ();
							currentAction.resizing = true;
							currentAction.lastTime = DateTime.Now;
						}
					}
					else
					{
						if (currentAction.spr != null)
						{
							DateTime curr = DateTime.Now;
							TimeSpan span = curr.Subtract (currentAction.lastTime);
							// At most one Resize step per 0.2 seconds, whatever the frame rate.
							if (span.TotalSeconds > counter)
							{
								currentAction.spr.Resize (0.5F);
								currentAction.lastTime = DateTime.Now;

								if (currentAction.spr.SIZE.Width <= composer.NOTEMINSIZE)
								{
									currentAction.resizing = false;

									// After the last note, every note is set to exactly the
									// minimum size, since the 0.5 steps can end below it, and play
									// starts with the notes moving.
									if (composer.Notes2Add == 0) 
									{
										foreach (Note n in composer.notes)
										{
											n.Resize (composer.NOTEMINSIZE, composer.NOTEMINSIZE);
										}

										currentAction.gamestage = 1;
										composer.SetNotesMoving (true);
									}
								}
							}
						}
					}
					break;

				//============ looking for objects to catch ==================
				case 1:

				    if (acceleration != 0)
					{
						muncher.Move(acceleration*velX, acceleration*velY);
					    acceleration -= 0.1F;
					    if (acceleration < 0)
					        acceleration = 0;
					}
				    else
				    {
                        muncher.Move(velX, velY);
                    }

				    if (!justcollisioned)
				    {
				        // A result of 1 reverses the ship's direction and 2 only boosts speed
				        // along its current direction; any other value leaves the motion
				        // unchanged.
				        int r = Rocks.CheckCollision(muncher);
                        if (r == 2) acceleration = 10;
				        if (r == 1)
				        {
				            justcollisioned = true;
				            acceleration = 10;
                            velX = 0 - velX;
                            velY = 0 - velY;
				        }
				    }
                   

				    // A positive result switches the muncher to animation row 1; 2 ends the level
				    // as a failure, and otherwise the level succeeds once the composer reports no
				    // notes left.
				    int c = composer.CheckCollision (muncher);
					if (c > 0) muncher.SetCurrentRow (1);

					if (c == 2)
					{
						currentAction.gamestage = 2;
					}
					else if (composer.NotesLeft == 0)
					{
						currentAction.gamestage = 3;
					}

					foreach (Note n in composer.notes)
					{
						// Notes struck by obstacles get their own boost of 20.
						if (Rocks.CheckCollision (n) > 0) n.acceleration = 20;
					}

					break;

				// The fail text is added on the first update where its scale is at most 1, then
				// grows by 0.25 per update from 1.1 until it passes 7, about 24 updates, before
				// the pause.
				case 2: //fail
					if (txtFail.Scale <= 1)
					{
						txtFail.Scale = 1.1F;
						_gamescreen.AddObject (txtFail, 1);

					}
					else
						txtFail.Scale += 0.25F;

					if (txtFail.Scale > 7)
					{
						currentAction.gamestage = 5;
						currentAction.lastTime = DateTime.Now;
					}

					break;

				case 3: //success
					if (txtSuccess.Scale <= 1)
					{
						txtSuccess.Scale = 1.1F;
						_gamescreen.AddObject (txtSuccess, 1);

					}
					else
						txtSuccess.Scale += 0.25F;

					// Success text passes 5 after 16 growth steps from 1.1; level 5 is the last,
					// so it signals Win instead of advancing Config.Level.
					if (txtSuccess.Scale > 5)
					{
						currentAction.gamestage = 5;
						currentAction.lastTime = DateTime.Now;

						if (Config.Level == 5) // end of game
						{
							ChangeState (GameState.Win);
						}
						else 
						{
							Config.Level += 1;
						}
					}

					break;

				case 5: // from Succcess or Fail
					DateTime aa = DateTime.Now;
					TimeSpan span1 = aa.Subtract (currentAction.lastTime);
					// After 3 seconds the whole screen is cleared and Init rebuilds the level from
					// Config.Level, which repeats the level after a failure and starts the next
					// one after a success.
					if (span1.TotalSeconds > 3)
					{
						_gamescreen.RemoveAllObjects ();
						Init ();
					}
					break;

			}
		}

		//=================================================================================================
		void CheckForTouches(GameTime gameTime)
		{
			TouchCollection touchColl = TouchPanel.GetState();
			int qty = touchColl.Count;
			if (qty > 0)
			{
				XPoint p = new XPoint (touchColl [0].Position);

			}
		}
	}
}
