// Stand-in for the `vjslib` runtime's java.lang.StringBuffer, on System.Text.StringBuilder.
using System.Text;

namespace java.lang
{
	/// <summary>A synchronized growable string. Values are appended as Java prints them ("null", "true", 1.0 ...).</summary>
	public class StringBuffer
	{
		private readonly StringBuilder sb;

		public StringBuffer()
		{
			sb = new StringBuilder(16);
		}

		public StringBuffer(int length)
		{
			if (length < 0)
				throw new NegativeArraySizeException(length.ToString());
			sb = new StringBuilder(length);
		}

		public StringBuffer(string str)
		{
			// A null string gives an empty buffer here; Java throws NullPointerException.
			sb = new StringBuilder(str);
		}

		public virtual int length()
		{
			lock (sb) return sb.Length;
		}

		public virtual int capacity()
		{
			lock (sb) return sb.Capacity;
		}

		public virtual void ensureCapacity(int minimumCapacity)
		{
			lock (sb) sb.EnsureCapacity(minimumCapacity);
		}

		/// <summary>Cuts the text, or pads it with '\0'.</summary>
		public virtual void setLength(int newLength)
		{
			if (newLength < 0)
				throw new StringIndexOutOfBoundsException(newLength);
			lock (sb)
			{
				if (newLength <= sb.Length)
					sb.Length = newLength;
				else
					sb.Append('\0', newLength - sb.Length);
			}
		}

		public virtual char charAt(int index)
		{
			lock (sb)
			{
				if (index < 0 || index >= sb.Length)
					throw new StringIndexOutOfBoundsException(index);
				return sb[index];
			}
		}

		public virtual void setCharAt(int index, char ch)
		{
			lock (sb)
			{
				if (index < 0 || index >= sb.Length)
					throw new StringIndexOutOfBoundsException(index);
				sb[index] = ch;
			}
		}

		public virtual void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin)
		{
			lock (sb)
			{
				if (srcBegin < 0 || srcEnd > sb.Length || srcBegin > srcEnd)
					throw new StringIndexOutOfBoundsException(srcBegin);
				sb.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
			}
		}

		private StringBuffer add(string s)
		{
			lock (sb) sb.Append(s);
			return this;
		}

		/// <summary>A null string appends "null", as in Java.</summary>
		public virtual StringBuffer append(string str) { return add(str ?? "null"); }
		public virtual StringBuffer append(object obj) { return add(obj == null ? "null" : obj.ToString()); }
		public virtual StringBuffer append(StringBuffer b) { return add(b == null ? "null" : b.ToString()); }
		/// <summary>
		/// A null array appends nothing here, where Java throws NullPointerException.
		/// </summary>
		public virtual StringBuffer append(char[] str) { return add(new string(str)); }
		public virtual StringBuffer append(char[] str, int offset, int len) { return add(new string(str, offset, len)); }
		public virtual StringBuffer append(bool b) { return add(b ? "true" : "false"); }
		public virtual StringBuffer append(char c) { lock (sb) sb.Append(c); return this; }
		public virtual StringBuffer append(int i) { return add(Integer.toString(i)); }
		public virtual StringBuffer append(long l) { return add(Long.toString(l)); }
		public virtual StringBuffer append(float f) { return add(Float.toString(f)); }
		public virtual StringBuffer append(double d) { return add(Double.toString(d)); }

		private StringBuffer put(int offset, string s)
		{
			lock (sb)
			{
				if (offset < 0 || offset > sb.Length)
					throw new StringIndexOutOfBoundsException(offset);
				sb.Insert(offset, s);
			}
			return this;
		}

		public virtual StringBuffer insert(int offset, string str) { return put(offset, str ?? "null"); }
		public virtual StringBuffer insert(int offset, object obj) { return put(offset, obj == null ? "null" : obj.ToString()); }
		/// <summary>
		/// A null array inserts nothing here; Java throws NullPointerException.
		/// </summary>
		public virtual StringBuffer insert(int offset, char[] str) { return put(offset, new string(str)); }
		public virtual StringBuffer insert(int offset, bool b) { return put(offset, b ? "true" : "false"); }
		public virtual StringBuffer insert(int offset, char c) { return put(offset, c.ToString()); }
		public virtual StringBuffer insert(int offset, int i) { return put(offset, Integer.toString(i)); }
		public virtual StringBuffer insert(int offset, long l) { return put(offset, Long.toString(l)); }
		public virtual StringBuffer insert(int offset, float f) { return put(offset, Float.toString(f)); }
		public virtual StringBuffer insert(int offset, double d) { return put(offset, Double.toString(d)); }

		/// <summary>Removes the characters from start up to (not including) end, end clamped to the length.</summary>
		public virtual StringBuffer delete(int start, int end)
		{
			lock (sb)
			{
				if (end > sb.Length)
					end = sb.Length;
				if (start < 0 || start > end)
					throw new StringIndexOutOfBoundsException(start);
				sb.Remove(start, end - start);
			}
			return this;
		}

		public virtual string substring(int start)
		{
			lock (sb) return substring(start, sb.Length);
		}

		public virtual string substring(int start, int end)
		{
			lock (sb)
			{
				if (start < 0 || end > sb.Length || start > end)
					throw new StringIndexOutOfBoundsException(start);
				return sb.ToString(start, end - start);
			}
		}

		public virtual StringBuffer reverse()
		{
			lock (sb)
			{
				char[] chars = sb.ToString().ToCharArray();
				global::System.Array.Reverse(chars);
				sb.Length = 0;
				sb.Append(chars);
			}
			return this;
		}

		public override string ToString()
		{
			lock (sb) return sb.ToString();
		}
	}
}
