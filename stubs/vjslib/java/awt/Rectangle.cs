// Stand-in for the `vjslib` runtime's java.awt.Rectangle: a position and size.
namespace java.awt
{
	public class Rectangle
	{
		public int x;
		public int y;
		public int width;
		public int height;

		public Rectangle()
		{
		}

		public Rectangle(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Unlike Java's contains, this test does not guard against x + width overflowing.
		/// </summary>
		public virtual bool contains(int px, int py)
		{
			return px >= x && py >= y && px < x + width && py < y + height;
		}

		public override bool Equals(object obj)
		{
			Rectangle r = obj as Rectangle;
			return r != null && r.x == x && r.y == y && r.width == width && r.height == height;
		}

		public override int GetHashCode()
		{
			return x ^ (y << 8) ^ (width << 16) ^ (height << 24);
		}

		public override string ToString()
		{
			return GetType().FullName + "[x=" + x + ",y=" + y + ",width=" + width + ",height=" + height + "]";
		}
	}
}
