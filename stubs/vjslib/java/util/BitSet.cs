// Stand-in for the `vjslib` runtime's java.util.BitSet: a growable vector of bits in 64-bit words.
using System.Text;

namespace java.util
{
	public class BitSet : java.lang.Cloneable
	{
		private long[] bits;

		public BitSet() : this(64)
		{
		}

		public BitSet(int nbits)
		{
			if (nbits < 0)
				throw new java.lang.NegativeArraySizeException(nbits.ToString());
			bits = new long[(nbits + 63) >> 6];
		}

		private void ensure(int words)
		{
			if (bits.Length < words)
			{
				long[] grown = new long[global::System.Math.Max(words, bits.Length * 2)];
				global::System.Array.Copy(bits, grown, bits.Length);
				bits = grown;
			}
		}

		private static void check(int bitIndex)
		{
			if (bitIndex < 0)
				throw new java.lang.IndexOutOfBoundsException(bitIndex.ToString());
		}

		public virtual void set(int bitIndex)
		{
			check(bitIndex);
			ensure((bitIndex >> 6) + 1);
			bits[bitIndex >> 6] |= 1L << (bitIndex & 63);
		}

		public virtual void set(int bitIndex, bool value)
		{
			if (value)
				set(bitIndex);
			else
				clear(bitIndex);
		}

		public virtual void clear(int bitIndex)
		{
			check(bitIndex);
			if ((bitIndex >> 6) < bits.Length)
				bits[bitIndex >> 6] &= ~(1L << (bitIndex & 63));
		}

		public virtual bool get(int bitIndex)
		{
			check(bitIndex);
			int word = bitIndex >> 6;
			return word < bits.Length && (bits[word] & (1L << (bitIndex & 63))) != 0;
		}

		public virtual void and(BitSet set)
		{
			for (int i = 0; i < bits.Length; i++)
				bits[i] &= i < set.bits.Length ? set.bits[i] : 0;
		}

		public virtual void or(BitSet set)
		{
			ensure(set.bits.Length);
			for (int i = 0; i < set.bits.Length; i++)
				bits[i] |= set.bits[i];
		}

		public virtual void xor(BitSet set)
		{
			ensure(set.bits.Length);
			for (int i = 0; i < set.bits.Length; i++)
				bits[i] ^= set.bits[i];
		}

		/// <summary>The number of bits of space in use.</summary>
		public virtual int size()
		{
			return bits.Length << 6;
		}

		/// <summary>The index of the highest set bit plus one.</summary>
		public virtual int length()
		{
			for (int w = bits.Length - 1; w >= 0; w--)
				if (bits[w] != 0)
					for (int b = 63; b >= 0; b--)
						if ((bits[w] & (1L << b)) != 0)
							return (w << 6) + b + 1;
			return 0;
		}

		public virtual bool isEmpty()
		{
			foreach (long w in bits)
				if (w != 0)
					return false;
			return true;
		}

		public virtual object clone()
		{
			BitSet copy = (BitSet)base.MemberwiseClone();
			copy.bits = (long[])bits.Clone();
			return copy;
		}

		/// <summary>What code that copies a bit set through MemberwiseClone gets: clone().</summary>
		public new object MemberwiseClone()
		{
			return clone();
		}

		public override bool Equals(object obj)
		{
			BitSet other = obj as BitSet;
			if (other == null)
				return false;
			int n = global::System.Math.Max(bits.Length, other.bits.Length);
			for (int i = 0; i < n; i++)
				if ((i < bits.Length ? bits[i] : 0) != (i < other.bits.Length ? other.bits[i] : 0))
					return false;
			return true;
		}

		/// <summary>Java's BitSet hash over the words in use.</summary>
		public override int GetHashCode()
		{
			long h = 1234;
			for (int i = bits.Length; --i >= 0;)
				h ^= bits[i] * (i + 1);
			return unchecked((int)((h >> 32) ^ h));
		}

		/// <summary>"{1, 5, 9}".</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			bool first = true;
			for (int i = 0; i < bits.Length << 6; i++)
			{
				if ((bits[i >> 6] & (1L << (i & 63))) == 0)
					continue;
				if (!first)
					sb.Append(", ");
				first = false;
				sb.Append(i);
			}
			return sb.Append('}').ToString();
		}
	}
}
