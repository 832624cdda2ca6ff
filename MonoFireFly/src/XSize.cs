/*
 * Plain integer width and height pair with no validation or derived members.
 */
namespace MonoFireFly {
	public struct XSize {
		public int Width;
		public int Height;
		public XSize(int width, int height) {
			this.Width = width;
			this.Height = height;
		}
	}
}
