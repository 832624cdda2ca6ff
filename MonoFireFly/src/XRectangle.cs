/*
 * Integer rectangle whose edges are computed from its origin and size on every read.
 */
namespace MonoFireFly {
	public struct XRectangle {
		public int X;
		public int Y;
		public int Width;
		public int Height;
		public XRectangle(int x, int y, int width, int height) {
			this.X = x;
			this.Y = y;
			this.Width = width;
			this.Height = height;
		}
		public int Left {
			get {
				return X;
			}
		}
		public int Top {
			get {
				return Y;
			}
		}
		/// <summary>
		/// X 10 with Width 5 gives Right 15.
		/// </summary>
		public int Right {
			get {
				return X + Width;
			}
		}
		public int Bottom {
			get {
				return Y + Height;
			}
		}
	}
}
