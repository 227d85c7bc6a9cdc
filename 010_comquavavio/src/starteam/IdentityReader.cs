/*
 * Adapts a byte InputStream into a character Reader by turning each byte into the char with the
 * same unsigned value, as in ISO 8859-1. It reads through an 8192-byte scratch buffer and loops
 * until the request is filled or the stream ends.
 */
using System;
using com.quavavio.starteam;
namespace com.quavavio.starteam
{
    internal class IdentityReader : java.io.Reader
    {
        private java.io.InputStream @in;
        
        private sbyte[] tmp;

		public IdentityReader(java.io.InputStream @in)
		{
			initFields();
			this.@in = @in;
		}

		public override void close()
		{
			@in.close();
		}

		public override int read(char[] buff, int start, int len)
		{
			int totalOffset = 0;
			int bufferCount = len;
			while (bufferCount > 0)
			{
				int fillLen = tmp.Length;
				if (bufferCount < fillLen)
				{
					fillLen = bufferCount;
				}
				int result = @in.read(tmp, 0, fillLen);
				// Returns -1 only when nothing was copied in this call; otherwise the partial
				// count goes back and the next call reports -1.
				if (result == -1)
				{
					if (totalOffset == 0)
					{
						return -1;
					}
					break;
				}
				for (int i = 0; i < result; i++)
				{
					// The 0xff mask turns a signed byte such as -1 into 255, so bytes 128 to 255
					// become U+0080 to U+00FF.
					buff[start + totalOffset] = Convert.ToChar(tmp[i] & unchecked((int)(0xff)));
					totalOffset++;
				}
				bufferCount -= result;
			}
			return totalOffset;
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void initFields()
		{
			@in = null;
			tmp = new sbyte[8192];
		}
    }
}
