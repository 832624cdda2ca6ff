using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
namespace MonoFireFly {
	/// <summary>
	/// A picture placed by its centre on a layer. ANGLE is in degrees, counter-clockwise, 0 to the right.
	/// </summary>
	public class Sprite {
		protected GraphicsDevice device;
		protected Texture2D texture;
		protected Layer parent;
		protected Vector2 position;
		public XSize size;
		public int ANGLE;
		public bool CIRCULAR;
		/// <summary>
		/// On unless turned off: the texture is drawn turned by ANGLE, so Rotate alone turns a sprite.
		/// </summary>
		public bool WITHROTATION = true;
		public bool ACTIVE = true;
		public Sprite(GraphicsDevice device, Texture2D texture, Layer parent)
			: this(device, texture, new XSize(texture.Width, texture.Height), parent) {
		}
		public Sprite(GraphicsDevice device, Texture2D texture, XSize size, Layer parent) {
			this.device = device;
			this.texture = texture;
			this.size = size;
			this.parent = parent;
		}
		public XSize SIZE {
			get {
				return size;
			}
		}
		public XPoint LOCATION {
			get {
				return new XPoint(position);
			}
			set {
				position = value.Vector2;
			}
		}
		public int HALFWIDTH {
			get {
				return size.Width / 2;
			}
		}
		public void Move(float dx, float dy) {
			position += new Vector2(dx, dy);
			WrapAround();
		}
		public void MoveInDirection(int distance, int angle) {
			double radians = MathHelper.ToRadians(angle);
			// Screen Y grows downward, so a positive angle moves up.
			Move((float)(distance * Math.Cos(radians)), (float)(-distance * Math.Sin(radians)));
		}
		public void MoveInDirection(int distance) {
			MoveInDirection(distance, ANGLE);
		}
		public void Rotate(int degrees) {
			ANGLE = (ANGLE + degrees) % 360;
		}
		public void Resize(float factor) {
			size = new XSize((int)(size.Width * factor), (int)(size.Height * factor));
		}
		public void Resize(int width, int height) {
			size = new XSize(width, height);
		}
		public bool CheckCollision(Sprite other) {
			if (CIRCULAR) {
				return Vector2.Distance(position, other.position) < HALFWIDTH + other.HALFWIDTH;
			}
			return Bounds.Intersects(other.Bounds);
		}
		public virtual void UpdateMovement(GameTime gameTime) {
		}
		protected Rectangle Bounds {
			get {
				return new Rectangle((int)position.X - size.Width / 2, (int)position.Y - size.Height / 2, size.Width, size.Height);
			}
		}
		protected virtual Rectangle SourceFrame {
			get {
				return texture.Bounds;
			}
		}
		/// <summary>
		/// A centre that leaves the parent layer's frame comes back in on the opposite side.
		/// </summary>
		private void WrapAround() {
			XRectangle frame = parent.sourceFrame;
			if (position.X < frame.Left) position.X += frame.Width;
			else if (position.X >= frame.Right) position.X -= frame.Width;
			if (position.Y < frame.Top) position.Y += frame.Height;
			else if (position.Y >= frame.Bottom) position.Y -= frame.Height;
		}
		internal virtual void Draw(SpriteBatch batch, GameTime gameTime) {
			Rectangle source = SourceFrame;
			float rotation = WITHROTATION ? -MathHelper.ToRadians(ANGLE) : 0f;
			batch.Draw(texture, new Rectangle((int)position.X, (int)position.Y, size.Width, size.Height), source, Color.White,
				rotation, new Vector2(source.Width / 2f, source.Height / 2f), SpriteEffects.None, 0f);
		}
	}
}
