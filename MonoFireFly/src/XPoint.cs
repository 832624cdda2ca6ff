/*
 * Integer 2D point that converts to and from the XNA Vector2, with component-wise add, subtract
 * and scale that each return a new value.
 */
using Microsoft.Xna.Framework;
using System;
namespace MonoFireFly {
	public struct XPoint {
		public int X;
		public int Y;
		public XPoint(int x, int y) {
			this.X = x;
			this.Y = y;
		}
		/// <summary>
		/// Convert.ToInt32 rounds each component half to even, so 2.5 becomes 2 and 3.5 becomes 4,
		/// and it throws OverflowException outside int range.
		/// </summary>
		public XPoint(Vector2 v) {
			this.X = Convert.ToInt32(v.X);
			this.Y = Convert.ToInt32(v.Y);
		}
		/// <summary>
		/// Ignores this instance and returns (0,0).
		/// </summary>
		public XPoint NullValue() {
			return new XPoint() { X = 0, Y = 0 };
		}
		public Vector2 Vector2 {
			get {
				return new Vector2(X, Y);
			}
		}
		public XPoint Subtract(XPoint c) {
			return new XPoint() { X = this.X - c.X, Y = this.Y - c.Y };
		}
		public XPoint Add(XPoint c) {
			return new XPoint() { X = this.X + c.X, Y = this.Y + c.Y };
		}
		public XPoint Multiply(int strength) {
			return new XPoint(strength * X, strength * Y);
		}
	}
}
