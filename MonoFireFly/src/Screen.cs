using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Linq;
namespace MonoFireFly {
	/// <summary>
	/// Holds what is shown: layers, texts and sprites, each with a drawing order z (lower first, equals in
	/// the order added). DrawEverything moves the sprites and draws it all with the transform.
	/// </summary>
	public class Screen {
		protected GraphicsDevice device;
		protected SpriteBatch batch;
		protected Matrix transform;
		public List<Sprite> Children = new List<Sprite>();
		private List<KeyValuePair<int, object>> drawOrder = new List<KeyValuePair<int, object>>();
		public Screen(GraphicsDevice device) : this(device, Matrix.Identity) {
		}
		public Screen(GraphicsDevice device, Matrix transform) {
			this.device = device;
			this.transform = transform;
			this.batch = new SpriteBatch(device);
		}
		public void AddLayer(Layer layer, int z) {
			drawOrder.Add(new KeyValuePair<int, object>(z, layer));
		}
		public void AddObject(Text text, int z) {
			drawOrder.Add(new KeyValuePair<int, object>(z, text));
		}
		public void RemoveObject(Text text) {
			drawOrder.RemoveAll(entry => entry.Value == text);
		}
		public void AddSprite(Sprite sprite, XPoint location, int angle = 0, int z = 0) {
			sprite.LOCATION = location;
			sprite.ANGLE = angle;
			Children.Add(sprite);
			drawOrder.Add(new KeyValuePair<int, object>(z, sprite));
		}
		public void RemoveAllObjects() {
			Children.Clear();
			drawOrder.Clear();
		}
		/// <summary>
		/// What is drawn, in order; a sprite removed from Children is dropped here too.
		/// </summary>
		internal List<object> Ordered() {
			drawOrder.RemoveAll(entry => entry.Value is Sprite && !Children.Contains((Sprite)entry.Value));
			return drawOrder.OrderBy(entry => entry.Key).Select(entry => entry.Value).ToList();
		}
		public void DrawEverything(GameTime gameTime) {
			foreach (Sprite sprite in Children.ToArray()) {
				sprite.UpdateMovement(gameTime);
			}
			batch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, transform);
			foreach (object item in Ordered()) {
				if (item is Layer) ((Layer)item).Draw(batch);
				else if (item is Text) ((Text)item).Draw(batch);
				else ((Sprite)item).Draw(batch, gameTime);
			}
			batch.End();
		}
	}
}
