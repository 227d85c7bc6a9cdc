// Stand-in for the `vjslib` runtime's java.util.zip.Inflater: an incremental inflate (RFC 1951) with the zlib wrapper (RFC 1950).
using System.Collections.Generic;

namespace java.util.zip
{
	/// <summary>
	/// Decompresses data handed in piece by piece. Input given to setInput is taken in by inflate;
	/// decoding stops at any point where the input runs out and resumes when more is given.
	/// With nowrap the data is raw deflate, else it has the zlib header and Adler-32 trailer.
	/// </summary>
	public class Inflater
	{
		private static readonly int[] lengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
		private static readonly int[] lengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };
		private static readonly int[] distBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
		private static readonly int[] distExtra = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };
		private static readonly int[] codeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

		private enum State { Header, BlockHeader, Stored, Huffman, Trailer, Done }

		/// <summary>Thrown inside a decoding step when the input runs out; the step is then undone.</summary>
		private sealed class NeedInput : global::System.Exception { }

		private static readonly NeedInput needInput = new NeedInput();

		private readonly bool nowrap;

		// The caller's input not yet taken in.
		private sbyte[] userBuf;
		private int userOff, userLen;

		// Input taken in but not yet decoded, and the bit reader over it.
		private byte[] inBuf = new byte[0];
		private int inPos, inEnd;
		private int bitBuf, bitCount;

		// Decoded output not yet handed out, and the 32 KiB history for back references.
		private byte[] outQueue = new byte[0];
		private int outHead, outTail;
		private readonly byte[] window = new byte[32768];
		private int windowPos;

		private State state;
		private bool lastBlock;
		private int storedLeft;
		private Huffman litLen, dist;
		private long totalIn, totalOut;
		private uint adler = 1;
		private bool ended;

		public Inflater() : this(false)
		{
		}

		public Inflater(bool nowrap)
		{
			this.nowrap = nowrap;
			reset();
		}

		public virtual void reset()
		{
			lock (this)
			{
				userBuf = null;
				userOff = userLen = 0;
				inPos = inEnd = 0;
				bitBuf = bitCount = 0;
				outHead = outTail = 0;
				windowPos = 0;
				state = nowrap ? State.BlockHeader : State.Header;
				lastBlock = false;
				storedLeft = 0;
				litLen = dist = null;
				totalIn = totalOut = 0;
				adler = 1;
			}
		}

		public virtual void end()
		{
			lock (this)
			{
				ended = true;
				userBuf = null;
				inBuf = new byte[0];
				outQueue = new byte[0];
			}
		}

		/// <summary>The next input; the array is read by later inflate calls, as Java's is.</summary>
		public virtual void setInput(sbyte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off > b.Length - len)
				throw new java.lang.ArrayIndexOutOfBoundsException();
			lock (this)
			{
				userBuf = b;
				userOff = off;
				userLen = len;
			}
		}

		/// <summary>True when no decoded byte waits and the input given so far cannot be decoded any further.</summary>
		public virtual bool needsInput()
		{
			lock (this)
			{
				if (userLen > 0 || ended)
					return false;
				// Decode ahead until a byte of output waits, the end is reached, or the input runs out.
				try
				{
					while (outHead == outTail && state != State.Done)
					{
						if (!tryStep(1))
							return true;
					}
				}
				catch (DataFormatException)
				{
					// Left for inflate to report.
				}
				return false;
			}
		}

		/// <summary>One decoding step, undone if the input runs out in it; whether it was made.</summary>
		private bool tryStep(int wanted)
		{
			int savedPos = inPos, savedBits = bitBuf, savedCount = bitCount;
			try
			{
				step(wanted);
				return true;
			}
			catch (NeedInput)
			{
				inPos = savedPos;
				bitBuf = savedBits;
				bitCount = savedCount;
				return false;
			}
			catch (DataFormatException)
			{
				inPos = savedPos;
				bitBuf = savedBits;
				bitCount = savedCount;
				throw;
			}
		}

		/// <summary>True once the end of the compressed data is reached and all output handed out.</summary>
		public virtual bool finished()
		{
			lock (this) return state == State.Done && outHead == outTail;
		}

		public virtual int getTotalIn()
		{
			lock (this) return (int)(totalIn - (state == State.Done ? inEnd - inPos + bitCount / 8 : 0));
		}

		/// <summary>Decompresses into b; the count written, 0 if more input (or nothing) is needed.</summary>
		public virtual int inflate(sbyte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || off > b.Length - len)
				throw new java.lang.ArrayIndexOutOfBoundsException();
			lock (this)
			{
				if (ended)
					throw new java.lang.NullPointerException("Inflater has been closed");
				takeInput();
				// Decode until enough output waits or the input is used up.
				while (state != State.Done && outTail - outHead < len)
				{
					if (!tryStep(len - (outTail - outHead)))
						break;
				}
				int n = global::System.Math.Min(len, outTail - outHead);
				global::System.Buffer.BlockCopy(outQueue, outHead, b, off, n);
				outHead += n;
				if (outHead == outTail)
					outHead = outTail = 0;
				totalOut += n;
				return n;
			}
		}

		private void takeInput()
		{
			if (userLen <= 0)
				return;
			int keep = inEnd - inPos;
			if (inBuf.Length < keep + userLen)
			{
				byte[] grown = new byte[global::System.Math.Max(keep + userLen, inBuf.Length * 2)];
				global::System.Buffer.BlockCopy(inBuf, inPos, grown, 0, keep);
				inBuf = grown;
			}
			else
				global::System.Buffer.BlockCopy(inBuf, inPos, inBuf, 0, keep);
			global::System.Buffer.BlockCopy(userBuf, userOff, inBuf, keep, userLen);
			inPos = 0;
			inEnd = keep + userLen;
			totalIn += userLen;
			userOff += userLen;
			userLen = 0;
		}

		private int bits(int n)
		{
			while (bitCount < n)
			{
				if (inPos >= inEnd)
					throw needInput;
				bitBuf |= inBuf[inPos++] << bitCount;
				bitCount += 8;
			}
			int v = bitBuf & ((1 << n) - 1);
			bitBuf = (int)((uint)bitBuf >> n);
			bitCount -= n;
			return v;
		}

		private void alignToByte()
		{
			int drop = bitCount & 7;
			bitBuf = (int)((uint)bitBuf >> drop);
			bitCount -= drop;
		}

		private int byteAligned()
		{
			if (bitCount >= 8)
			{
				int v = bitBuf & 0xff;
				bitBuf = (int)((uint)bitBuf >> 8);
				bitCount -= 8;
				return v;
			}
			if (inPos >= inEnd)
				throw needInput;
			return inBuf[inPos++];
		}

		private void emit(byte value)
		{
			if (outTail == outQueue.Length)
			{
				if (outHead > 0)
				{
					global::System.Buffer.BlockCopy(outQueue, outHead, outQueue, 0, outTail - outHead);
					outTail -= outHead;
					outHead = 0;
				}
				if (outTail == outQueue.Length)
				{
					byte[] grown = new byte[global::System.Math.Max(1024, outQueue.Length * 2)];
					global::System.Buffer.BlockCopy(outQueue, 0, grown, 0, outTail);
					outQueue = grown;
				}
			}
			outQueue[outTail++] = value;
			window[windowPos] = value;
			windowPos = (windowPos + 1) & 32767;
			if (!nowrap)
				updateAdler(value);
		}

		private uint s1 = 1, s2;

		private void updateAdler(byte value)
		{
			s1 = (s1 + value) % 65521;
			s2 = (s2 + s1) % 65521;
			adler = (s2 << 16) | s1;
		}

		/// <summary>One atomic piece of decoding: a header, a run of stored bytes, or one Huffman symbol.</summary>
		private void step(int wanted)
		{
			switch (state)
			{
				case State.Header:
					{
						int cmf = byteAligned();
						int flg = byteAligned();
						if ((cmf & 0x0f) != 8 || ((cmf << 8) | flg) % 31 != 0)
							throw new DataFormatException("incorrect header check");
						if ((cmf >> 4) > 7)
							throw new DataFormatException("invalid window size");
						if ((flg & 0x20) != 0)
							throw new DataFormatException("preset dictionary not supported");
						s1 = 1;
						s2 = 0;
						adler = 1;
						state = State.BlockHeader;
						return;
					}
				case State.BlockHeader:
					{
						if (lastBlock)
						{
							state = nowrap ? State.Done : State.Trailer;
							if (nowrap)
								alignToByte();
							return;
						}
						bool last = bits(1) == 1;
						int type = bits(2);
						if (type == 0)
						{
							alignToByte();
							int lenLo = byteAligned() | (byteAligned() << 8);
							int nlen = byteAligned() | (byteAligned() << 8);
							if ((lenLo ^ 0xffff) != nlen)
								throw new DataFormatException("invalid stored block lengths");
							storedLeft = lenLo;
							state = State.Stored;
						}
						else if (type == 1)
						{
							buildFixed();
							state = State.Huffman;
						}
						else if (type == 2)
						{
							readDynamic();
							state = State.Huffman;
						}
						else
							throw new DataFormatException("invalid block type");
						lastBlock = last;
						return;
					}
				case State.Stored:
					{
						int n = 0;
						while (storedLeft > 0 && n < wanted)
						{
							int v;
							if (bitCount >= 8)
								v = byteAligned();
							else if (inPos < inEnd)
								v = inBuf[inPos++];
							else
								break;
							emit((byte)v);
							storedLeft--;
							n++;
						}
						if (storedLeft == 0)
							state = State.BlockHeader;
						else if (n == 0)
							throw needInput;
						return;
					}
				case State.Huffman:
					{
						int sym = litLen.decode(this);
						if (sym < 256)
						{
							emit((byte)sym);
							return;
						}
						if (sym == 256)
						{
							state = State.BlockHeader;
							return;
						}
						sym -= 257;
						if (sym >= 29)
							throw new DataFormatException("invalid literal/length code");
						int length = lengthBase[sym] + bits(lengthExtra[sym]);
						int dsym = dist.decode(this);
						if (dsym >= 30)
							throw new DataFormatException("invalid distance code");
						int distance = distBase[dsym] + bits(distExtra[dsym]);
						if (distance > totalOut + (outTail - outHead))
							throw new DataFormatException("invalid distance too far back");
						for (int i = 0; i < length; i++)
							emit(window[(windowPos - distance) & 32767]);
						return;
					}
				case State.Trailer:
					{
						alignToByte();
						uint check = 0;
						for (int i = 0; i < 4; i++)
							check = (check << 8) | (uint)byteAligned();
						if (check != adler)
							throw new DataFormatException("incorrect data check");
						state = State.Done;
						return;
					}
			}
		}

		private void buildFixed()
		{
			int[] lengths = new int[288];
			for (int i = 0; i < 144; i++) lengths[i] = 8;
			for (int i = 144; i < 256; i++) lengths[i] = 9;
			for (int i = 256; i < 280; i++) lengths[i] = 7;
			for (int i = 280; i < 288; i++) lengths[i] = 8;
			litLen = new Huffman(lengths, 288);
			int[] d = new int[30];
			for (int i = 0; i < 30; i++) d[i] = 5;
			dist = new Huffman(d, 30);
		}

		private void readDynamic()
		{
			int hlit = bits(5) + 257;
			int hdist = bits(5) + 1;
			int hclen = bits(4) + 4;
			if (hlit > 286 || hdist > 30)
				throw new DataFormatException("too many length or distance symbols");
			int[] clens = new int[19];
			for (int i = 0; i < hclen; i++)
				clens[codeLengthOrder[i]] = bits(3);
			Huffman clh = new Huffman(clens, 19);
			int[] lengths = new int[hlit + hdist];
			int n = 0;
			while (n < hlit + hdist)
			{
				int sym = clh.decode(this);
				if (sym < 16)
					lengths[n++] = sym;
				else
				{
					int repeat, value = 0;
					if (sym == 16)
					{
						if (n == 0)
							throw new DataFormatException("invalid bit length repeat");
						value = lengths[n - 1];
						repeat = 3 + bits(2);
					}
					else if (sym == 17)
						repeat = 3 + bits(3);
					else
						repeat = 11 + bits(7);
					if (n + repeat > hlit + hdist)
						throw new DataFormatException("invalid bit length repeat");
					while (repeat-- > 0)
						lengths[n++] = value;
				}
			}
			if (lengths[256] == 0)
				throw new DataFormatException("invalid code -- missing end-of-block");
			int[] ll = new int[hlit], dl = new int[hdist];
			global::System.Array.Copy(lengths, ll, hlit);
			global::System.Array.Copy(lengths, hlit, dl, 0, hdist);
			litLen = new Huffman(ll, hlit);
			dist = new Huffman(dl, hdist);
		}

		/// <summary>A canonical Huffman code, decoded bit by bit (counts and symbols per length).</summary>
		private sealed class Huffman
		{
			private readonly int[] counts = new int[16];
			private readonly int[] symbols;

			internal Huffman(int[] lengths, int n)
			{
				symbols = new int[n];
				for (int i = 0; i < n; i++)
					counts[lengths[i]]++;
				counts[0] = 0;
				int[] offs = new int[16];
				for (int len = 1; len < 16; len++)
					offs[len] = offs[len - 1] + counts[len - 1];
				for (int i = 0; i < n; i++)
					if (lengths[i] != 0)
						symbols[offs[lengths[i]]++] = i;
			}

			internal int decode(Inflater z)
			{
				int code = 0, first = 0, index = 0;
				for (int len = 1; len < 16; len++)
				{
					code |= z.bits(1);
					int count = counts[len];
					if (code - count < first)
						return symbols[index + (code - first)];
					index += count;
					first += count;
					first <<= 1;
					code <<= 1;
				}
				throw new DataFormatException("invalid Huffman code");
			}
		}
	}
}
