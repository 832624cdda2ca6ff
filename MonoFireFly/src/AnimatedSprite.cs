using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace MonoFireFly {
	/// <summary>
	/// A sprite whose texture is a sheet of rows x columns frames; the current row plays at framesPerSecond.
	/// With playRowOnce, a row set by SetCurrentRow plays once and the sprite then returns to row 0.
	/// </summary>
	public class AnimatedSprite : Sprite {
		protected int rows;
		protected int columns;
		protected double framesPerSecond;
		protected bool playRowOnce;
		internal int currentRow;
		internal int currentFrame;
		private double elapsed;
		public AnimatedSprite(GraphicsDevice device, Texture2D texture, Layer parent, int rows, int columns, double framesPerSecond, bool playRowOnce = false)
			: base(device, texture, new XSize(texture.Width / columns, texture.Height / rows), parent) {
			this.rows = rows;
			this.columns = columns;
			this.framesPerSecond = framesPerSecond;
			this.playRowOnce = playRowOnce;
		}
		public void SetCurrentRow(int row) {
			currentRow = row;
			currentFrame = 0;
			elapsed = 0;
		}
		internal void Animate(double seconds) {
			elapsed += seconds;
			while (elapsed >= 1.0 / framesPerSecond) {
				elapsed -= 1.0 / framesPerSecond;
				currentFrame++;
				if (currentFrame >= columns) {
					currentFrame = 0;
					if (playRowOnce) currentRow = 0;
				}
			}
		}
		protected override Rectangle SourceFrame {
			get {
				int width = texture.Width / columns;
				int height = texture.Height / rows;
				return new Rectangle(currentFrame * width, currentRow * height, width, height);
			}
		}
		internal override void Draw(SpriteBatch batch, GameTime gameTime) {
			Animate(gameTime.ElapsedGameTime.TotalSeconds);
			base.Draw(batch, gameTime);
		}
	}
}
