/*
 * An asteroid sprite that starts pushed half its width along its direction, then every fifth
 * update rotates by its rotation speed and moves 3 units in that fixed direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoFireFly;

namespace meldeZo
{
    public class Rock : Sprite
    {
        public int directionAngle;
        public int timetorotation;
        public static int timetorotation_init = 5;
        public int rotationspeed;

        public Rock(GraphicsDevice device, Layer parent, int rotation, int direction)
            : base(device, Art.Asteroid, parent)
        {
            CIRCULAR = true;
            rotationspeed = rotation;
            directionAngle = direction;
            MoveInDirection(this.HALFWIDTH, direction);
        }

        public override void UpdateMovement(GameTime gameTime)
        {
            // The counter starts at 0, so the first update already rotates and moves.
            timetorotation--;
            if (timetorotation <= 0)
            {                
                this.Rotate(rotationspeed);
                this.timetorotation = timetorotation_init;

                this.MoveInDirection(3, this.directionAngle);
            }
        }
    }
}
