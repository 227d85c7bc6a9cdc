// Stand-in for the `vjslib` runtime's java.io.ByteArrayOutputStream.
namespace java.io
{
	public class ByteArrayOutputStream : OutputStream
	{
		protected sbyte[] buf;
		protected int count;

		public ByteArrayOutputStream() : this(32)
		{
		}

		public ByteArrayOutputStream(int size)
		{
			if (size < 0)
				throw new java.lang.IllegalArgumentException("Negative initial size: " + size);
			buf = new sbyte[size];
		}

		private void ensure(int capacity)
		{
			if (capacity > buf.Length)
			{
				sbyte[] grown = new sbyte[global::System.Math.Max(buf.Length << 1, capacity)];
				global::System.Buffer.BlockCopy(buf, 0, grown, 0, count);
				buf = grown;
			}
		}

		public override void write(int b)
		{
			lock (this)
			{
				ensure(count + 1);
				buf[count++] = unchecked((sbyte)b);
			}
		}

		public override void write(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
				throw new java.lang.IndexOutOfBoundsException();
			lock (this)
			{
				ensure(count + len);
				global::System.Buffer.BlockCopy(b, off, buf, count, len);
				count += len;
			}
		}

		public virtual void reset()
		{
			lock (this) count = 0;
		}

		public virtual sbyte[] toByteArray()
		{
			lock (this)
			{
				sbyte[] copy = new sbyte[count];
				global::System.Buffer.BlockCopy(buf, 0, copy, 0, count);
				return copy;
			}
		}

		public virtual int size()
		{
			return count;
		}

		/// <summary>The bytes decoded in the platform's default encoding.</summary>
		public override string ToString()
		{
			lock (this) return Charsets.getDefault().GetString((byte[])(object)buf, 0, count);
		}

		public virtual string toString(string enc)
		{
			lock (this) return Charsets.forName(enc).GetString((byte[])(object)buf, 0, count);
		}
	}
}
