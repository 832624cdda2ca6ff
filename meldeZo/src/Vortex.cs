/*
 * An animated vortex sprite that starts pushed half its width along its direction, then every
 * fifth update rotates by its rotation speed and moves directionSpeed units in that fixed
 * direction. Speed and direction come from RockController, which sets the rotation to -1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoFireFly;

namespace meldeZo
{
    public class Vortex : AnimatedSprite
    {
        public int directionAngle;
        public int timetorotation;
        public static int timetorotation_init = 5;
        public int rotationspeed;
        public int directionSpeed;

        public Vortex(GraphicsDevice device, Layer parent, int rotation, int direction, int speed)
            : base (device, Art.Vortex, parent, 1, 5, 8)
        {
            CIRCULAR = true;
            rotationspeed = rotation;
            directionAngle = direction;
            directionSpeed = speed;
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
                this.MoveInDirection(directionSpeed, this.directionAngle);
            }
        }
    }
}
