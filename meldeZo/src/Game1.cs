/*
 * Runs the game loop and switches between screens. LoadContent sets the scale of the back buffer
 * against a 2560 by 1440 target, builds the screen, loads Art and opens the main menu. ChangeState
 * clears the screen, creates the ScreenBase for the requested state and subscribes StateChanged to
 * its eventScreenChanged, so a screen switches state by setting Config.state and raising that
 * event. Update handles the Back button, throttled keyboard input and then the current screen's
 * own Update; accelerometer readings from the activity are relayed to the current screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoFireFly;
using System;

namespace meldeZo
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game1 : Game
    {
        protected GraphicsDeviceManager graphics;
        protected Screen gamescreen;

        protected Sprite mouse;
        /// <summary>
        /// Sets how often keyboard input is handled (about every 0.1 s), not how often frames are
        /// drawn.
        /// </summary>
        protected double framesPerSec = 10;
        protected double timeSinceLastFrame;
        protected bool frameTime;

        protected int lastMouseX, lastMouseY;
        protected ButtonState lastBackButton;

        protected XPoint ScreenCenter;

        private ScreenBase screenbase;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // The centre of the 2560 by 1440 target resolution.
            ScreenCenter = new XPoint(1280, 720);
        }


        public virtual void AcceleratorChanged(object sender, System.EventArgs e)
        {
            // Readings that arrive before the first screen exists are dropped.
            if (screenbase != null)
                screenbase.AcceleratorChanged(sender, e);
        }


        protected override void Initialize()
        {
            base.Initialize();

            lastMouseX = Mouse.GetState().X;
            lastMouseY = Mouse.GetState().Y;
        }

        protected override void LoadContent()
        {
            // E.g. a 1280 by 720 back buffer gives XScale and YScale of 0.5, so the screen gets a
            // scaling matrix; at exactly the target size no matrix is used.
            Config.RecalculateScale(graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);
            if (Config.XScale == 1f && Config.YScale == 1f)
            {
                gamescreen = new Screen(GraphicsDevice);
            }
            else
            {
                gamescreen = new Screen(GraphicsDevice, Matrix.CreateScale(Config.XScale, Config.YScale, 1));
            }

            // Art must be loaded before any Note, Rock or Vortex is built, since their
            // constructors read its textures.
            Art.Load(GraphicsDevice, this.Content);

            ChangeState(GameState.MainMenu);
    }

        protected override void UnloadContent()
        {
            Content.Unload();
            base.UnloadContent();
        }

        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit; Back acts once a press, not on every frame that it is held.
            ButtonState backButton = GamePad.GetState(PlayerIndex.One).Buttons.Back;
            // Acts only on the frame where Back goes from released to pressed: at the end of the
            // game it exits, anywhere else it returns to the main menu.
            if (backButton == ButtonState.Pressed && lastBackButton != ButtonState.Pressed)
            {
                if (Config.state == GameState.EndOfGame)
                    this.Exit();                
                else
                    ChangeState(GameState.MainMenu);
            }
            lastBackButton = backButton;

            // Keyboard input is handled only on updates where the throttle fires; mouse and screen
            // updates run every time.
            CalculateFrameTime (gameTime);
            if (frameTime)
            {
                HandleKeyboardInput(Keyboard.GetState(), gameTime);
            }
            if (mouse != null && mouse.ACTIVE)
                {
                    HandleMouseInput(Mouse.GetState(), gameTime);
                }
            if (screenbase != null)
                screenbase.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            gamescreen.DrawEverything(gameTime);

            base.Draw(gameTime);
        }

        
        protected virtual void HandleKeyboardInput(KeyboardState keyState, GameTime gameTime)
        {
            if (screenbase != null)
            {
                screenbase.HandleKeyboardInput(keyState, gameTime);
            }

            // Escape exits the game; any exception from Exit is swallowed.
            foreach (Keys key in keyState.GetPressedKeys())
            {
                try
                {
                    if (key == Keys.Escape)
                        this.Exit();
                }
                catch {}
            }
        }

        protected virtual void HandleMouseInput(MouseState msState, GameTime gameTime)
        {
         
        }

        protected double SecondsBetweenFrames()
        {
            return 1.0 / framesPerSec;
        }

        /// <summary>
        /// Adds each update's elapsed seconds and flags a frame once the total exceeds 1 /
        /// framesPerSec, then restarts from zero, dropping the excess; at 60 updates a second and
        /// 10 frames a second this fires about every seventh update.
        /// </summary>
        protected void CalculateFrameTime(GameTime gameTime)
        {
            frameTime = false;

            timeSinceLastFrame += gameTime.ElapsedGameTime.TotalSeconds;
            if (timeSinceLastFrame > this.SecondsBetweenFrames())
            {
                frameTime = true;
                timeSinceLastFrame = 0;
            }
        }
        protected XRectangle ScreenFrame
        {
            get
            {
                return new XRectangle(0, 0, graphics.PreferredBackBufferWidth,
                    graphics.PreferredBackBufferHeight);
            }
        }

        /// <summary>
        /// All objects are removed before the new screen is built, so each screen starts from an
        /// empty Screen; the previous ScreenBase is simply replaced.
        /// </summary>
        private void ChangeState(GameState st)
        {
            Config.state = st;
            gamescreen.RemoveAllObjects();
            switch (st)
            {
                case GameState.Instructions:
                    screenbase = new ScreenInstructions(gamescreen, GraphicsDevice);
                    break;
                case GameState.Gameplay:
                    screenbase = new ScreenGame(gamescreen, GraphicsDevice);
                    break;
                case GameState.Win:
                    screenbase = new ScreenJoinus(gamescreen, GraphicsDevice);
                    break;
                default:
                    screenbase = new ScreenMain(gamescreen, GraphicsDevice);
                    break;
            }
            screenbase.eventScreenChanged += StateChanged;
        }

        /// <summary>
        /// Rebuilds the screen for whatever Config.state holds when the event fires, so the sender
        /// must set the state before raising it.
        /// </summary>
        public void StateChanged(object sender, EventArgs e)
        {
            ChangeState(Config.state);
        }
       
    }
}
