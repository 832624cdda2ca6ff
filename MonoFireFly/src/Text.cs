/*
 * Holds a font, colour, string and position and draws them through a SpriteBatch the caller has
 * already begun; Draw is internal, so only this assembly can render text.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace MonoFireFly {
	/// <summary>
	/// A line of text drawn from its top-left position, enlarged by Scale.
	/// </summary>
	public class Text {
		protected GraphicsDevice device;
		protected Layer parent;
		protected SpriteFont font;
		protected XPoint position;
		protected Color colour;
		protected string text;
		public float Scale = 1f;
		public Text(GraphicsDevice device, Layer parent, SpriteFont font, XPoint position, Color colour, string text) {
			this.device = device;
			this.parent = parent;
			this.font = font;
			this.position = position;
			this.colour = colour;
			this.text = text;
		}
		internal void Draw(SpriteBatch batch) {
			// A zero origin keeps the top-left corner fixed, so a Scale of 2 doubles the glyphs
			// outward from position.
			batch.DrawString(font, text, position.Vector2, colour, 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
		}
	}
}
