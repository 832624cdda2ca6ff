/*
 * Creates asteroids and vortexes at random places away from a given point, keeps them in their
 * lists and tests a sprite against them. AddElement picks the type, speeds and position and adds
 * the sprite to the screen. CheckCollision reports 0 for no contact, 1 for touching a rock and 2
 * for touching a vortex while touching no rock; it removes nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoFireFly;
using System;
using System.Collections.Generic;
using System.Linq;

namespace meldeZo
{
    public class RockController : XNABase
    {
        private Screen screen;
        private Layer parentLayer;
        private GraphicsDevice graphicsDevice;
        public List<Rock> rocks = new List<Rock>();
        public List<Vortex> vortexes = new List<Vortex>();

        public RockController(Screen gamescreen, GraphicsDevice device, Layer parent)
        {
            this.screen = gamescreen;
            this.graphicsDevice = device;
            this.parentLayer = parent;
        }

        public void AddElement(ElementType eltype, XPoint avoidLoc)
        {
            if (eltype == ElementType.Random)
            {
                // BetterRandom(0, 5) gives 0 to 5; 3 to 5 pick a vortex and 0 to 2 an asteroid.
                if (Config.BetterRandom(0, 5) > 2)
                    eltype = ElementType.Vortex;
                else
                    eltype = ElementType.Asteroid;
            }

            if (eltype == ElementType.Asteroid)
            {
                // Rotation speed is nonzero within plus or minus Config.Level, and direction is 0
                // to 359 degrees.
                var rock = new Rock(graphicsDevice, parentLayer, RandomRotationSpeed(Config.Level), Config.BetterRandom(0, 359));
                rocks.Add(rock);
                screen.AddSprite(rock, AnywhereBut(parentLayer.sourceFrame, avoidLoc, 200), Config.BetterRandom(0, 359));
            }
            else
            {
                // Vortex rotation is always -1, and its speed is 1 to Config.Level, so faster
                // vortexes appear at higher levels.
                var vortex = new Vortex
                    (graphicsDevice, parentLayer, -1, Config.BetterRandom(0, 359), 
                    Config.BetterRandom(1, Config.Level));
                vortexes.Add(vortex);
                screen.AddSprite(vortex,
                AnywhereBut(parentLayer.sourceFrame, avoidLoc, 200), Config.BetterRandom(0, 359));
            }
        }

        /// <summary>
        /// Picks x and y separately within the window inset by 50 and redraws each until it lies
        /// outside the band of width offset around the point on that axis, e.g. but.X = 1280 and
        /// offset 200 allow x up to 1280 - 200 or from 1280 + 200 up; the window must leave room
        /// outside the band on both axes or the loops never end.
        /// </summary>
        public XPoint AnywhereBut (XRectangle window, XPoint but, int offset)
        {
            int newx;
            int newy;

            do
            {
                newx = Config.BetterRandom(window.Left + 50, window.Right - 50);
            } while (newx > but.X - offset && newx < but.X + offset);
            do
            {
                newy = Config.BetterRandom(window.Top + 50, window.Bottom - 50);
            } while (newy > but.Y - offset && newy < but.Y + offset);

            return new XPoint(newx, newy);
        }

        public int RandomRotationSpeed(int power)
        {
            // Redraws until the result is nonzero, so power must be at least 1 or the loop never
            // ends; e.g. power 2 gives -2, -1, 1 or 2.
            int result = 0;
            do
            {
                result = Config.BetterRandom(-power, power);
            } while (result == 0);
            return result;
        }

        private void RemoveRock(Rock rck)
        {
            screen.Children.Remove(rck);
            rocks.Remove(rck);
        }

        private void RemoveVortex(Vortex vrt)
        {
            screen.Children.Remove(vrt);
            vortexes.Remove(vrt);
        }

        public int CheckCollision (Sprite spr)
        {
            bool gotRock = false;
            bool lost = false;
            // Every rock is tested, and vortexes only when no rock was touched, so a rock hit
            // takes precedence.
            foreach (var r in rocks.AsEnumerable().Reverse())
            {
                bool wascollided = r.CheckCollision(spr);
                gotRock |= wascollided;
            }
            if (!gotRock)
            {
                foreach (var v in vortexes.AsEnumerable().Reverse())
                {
                    // Once one vortex is hit, the short-circuit skips testing the rest.
                    lost = lost || v.CheckCollision(spr);
                }
            }
            int ret = 0;
            if (gotRock)
                ret = 1;
            if (lost)
                ret = 2;
            return ret;
        }
    }
}
