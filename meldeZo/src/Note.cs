/*
 * A note sprite whose image is chosen by height and length indices into Art.Notes. It moves only
 * while timetomove is set: each time its countdown runs out it rotates, moves in its fixed
 * direction and restarts the countdown from timetorotation_init. A nonzero acceleration adds a
 * push that shrinks by 0.2 on every update until it reaches 0.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoFireFly;

namespace meldeZo
{
    public class Note : Sprite
    {
        public int directionAngle;
        public int timetorotation;
        public static int timetorotation_init = 5;
        public int rotationspeed;
        public int movementspeed;
        public bool timetomove = false;

		public int NOTEHEIGHT;
		public int NOTELENGTH;
		public float acceleration = 0;
		public Note(GraphicsDevice device, Layer parent, int notenumber, int notelength, int rotation, int direction, int speed)
        : base(device, Art.Notes[notenumber, notelength], parent)
        {
            CIRCULAR = true;
            rotationspeed = rotation;
            directionAngle = direction;
            // The size is fixed at 1024 by 1024 whatever the texture size.
            this.size = new XSize(1024, 1024);
            movementspeed = speed;

            NOTEHEIGHT = notenumber;
            NOTELENGTH = notelength;
        }

        public override void UpdateMovement(GameTime gameTime)
        {
            if (!timetomove)
                return;
            // timetorotation starts at 0, so the first moving update rotates and moves at once,
            // then every fifth update after that.
            timetorotation--;
            if (timetorotation <= 0)
            {
                base.Rotate(rotationspeed);
                this.timetorotation = timetorotation_init;
                this.MoveInDirection(movementspeed, this.directionAngle);
            }

            if (acceleration != 0)
            {
                // Convert.ToInt32 rounds to the nearest whole step, so an acceleration of 1.0
                // moves 1, 1, 1, 0, 0 over five updates before it is cleared.
                MoveInDirection(Convert.ToInt32(acceleration));
                acceleration -= 0.2f;
                if (acceleration < 0)
                    acceleration = 0;
            }
        }
    }
}
