using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace MonoFireFly {
	/// <summary>
	/// A background picture stretched over its frame; sprites placed on it wrap around that frame.
	/// </summary>
	public class Layer {
		protected GraphicsDevice device;
		protected Texture2D texture;
		public XRectangle sourceFrame;
		public Layer(GraphicsDevice device, Texture2D texture, XRectangle frame) {
			this.device = device;
			this.texture = texture;
			this.sourceFrame = frame;
		}
		internal void Draw(SpriteBatch batch) {
			batch.Draw(texture, new Rectangle(sourceFrame.X, sourceFrame.Y, sourceFrame.Width, sourceFrame.Height), Color.White);
		}
	}
}
