/*
 * Compresses data with deflate through a C1 ZLib stream that owns fixed internal input and output
 * arrays. A caller gives input through setInput when isInputNeeded is true and calls zip to pull
 * compressed bytes into its own signed array. It calls finish to switch the flush mode and keeps
 * calling zip until isFinished is true. Signed and unsigned bytes are copied at the same indices
 * in both directions. reset starts a new stream on the same buffers.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using C1.C1Zip;
using com.ms.vjsharp.lang;
using com.quavavio.util;
namespace com.quavavio.starteam.vts.comm
{
	#pragma warning disable 108
	
	
	
	
	[JavaFlags(32)]
	internal class Zipper
	{
		/// <summary>
		/// Default size of both internal buffers, and the smallest size getRoundLength returns.
		/// </summary>
		private const int DEFAULT_BUFFER_LEN = 4096;
		/// <summary>
		/// The return and flush codes below match zlib's standard values, and level 6 is zlib's
		/// usual default compression level.
		/// </summary>
		private const int DEFAULT_COMPRESSION_LEVEL = 6;
		private const int Z_OK = 0;
		private const int Z_STREAM_END = 1;
		private const int Z_FINISH = 4;

		[JavaFlags(16+2)]
		private C1.C1Zip.ZLib.ZStream m_ZStream;

		/// <summary>
		/// Flush argument passed to every deflate call. It is 0 (no flush) until finish sets
		/// Z_FINISH.
		/// </summary>
		private int m_deflateArg;
		private bool m_bFinished;

		//--------------------------------------------------------------------------
		public Zipper()
		{
		this.initFields();
			m_ZStream = new C1.C1Zip.ZLib.ZStream(false);
			m_ZStream.next_in = new byte[DEFAULT_BUFFER_LEN];
			m_ZStream.next_out = new byte[DEFAULT_BUFFER_LEN];
			init();
		}
		
		//--------------------------------------------------------------------------
		private void init()
		{
			// Empties the input and points output at the start of the internal buffer before
			// deflateInit, so a reset drops any input that is left.
			m_ZStream.avail_in = 0;
			m_ZStream.next_in_index = 0;
			m_ZStream.avail_out = m_ZStream.next_out.Length;
			m_ZStream.next_out_index = 0;
			
			int err = m_ZStream.deflateInit(DEFAULT_COMPRESSION_LEVEL);
			if(err != Z_OK)
				Assert.internalError("Zipper.init(), err="+err);
				
			m_deflateArg = 0;
			m_bFinished = false;
		}

		//--------------------------------------------------------------------------
		public virtual void reset()
		{
		this.init();
		}

		//--------------------------------------------------------------------------
		public virtual void finish()
		{
			m_deflateArg = Z_FINISH;
		}

		//--------------------------------------------------------------------------
		/**
		 * @return boolean
		 */
		public virtual bool isInputNeeded()
		{
			// True only once deflate has used up all the input given by the last setInput.
			return (m_ZStream.avail_in == 0) ? true : false;
		}
		
		//--------------------------------------------------------------------------
		/**
		 * @return boolean
		 */
		public virtual bool isFinished()
		{
			return m_bFinished;
		}
		
		//--------------------------------------------------------------------------
		/**
		 * @return int
		 */
		public virtual int getTotalBytesIn()
		{
			// total_in is checked against int.MaxValue before being narrowed to int.
			if(m_ZStream.total_in > int.MaxValue)
				Assert.internalError("Zipper.getTotalBytesIn() = "+m_ZStream.total_in);
			return (int)m_ZStream.total_in;
		}
		
		//--------------------------------------------------------------------------
		/**
		 * @param bytes sbyte[]
		 * @param start int
		 * @param len int
		 */
		public virtual void setInput(sbyte[] bytes, int start, int len)
		{
			// New input is accepted only after the previous input is fully used.
			if(m_ZStream.avail_in != 0)
				Assert.internalError("Zipper.setInput()");
				
			//the input buffer must be as big as (or bigger than) the given buffer:
			if(bytes.Length > m_ZStream.next_in.Length)
				m_ZStream.next_in = new byte[getRoundLength(bytes.Length)];
			// Bytes are copied to the same indices they have in the caller's array, which is why
			// next_in_index is set to start. The buffer is replaced only when it is shorter; for
			// example, a 5000-byte array makes a 8192-byte buffer.
			for(int i=start; i < start + len; ++i)
				m_ZStream.next_in[i] = (byte)bytes[i];

			m_ZStream.next_in_index = start;
			m_ZStream.avail_in = len;
		}

		//--------------------------------------------------------------------------
		/**
		 * @param bytes sbyte[]
		 * @param start int
		 * @param len int
		 * @return int
		 */
		public virtual int zip(sbyte[] bytes, int start, int len)
		{
			if(m_bFinished)
				Assert.internalError("Zipper.zip(), bFinished=true");

			//the output buffer must be as big as (or bigger than) the given buffer:
			if(bytes.Length > m_ZStream.next_out.Length)
				m_ZStream.next_out = new byte[getRoundLength(bytes.Length)];
			
			// Output is written into the internal buffer starting at start, and at most len bytes
			// are produced.
			m_ZStream.next_out_index = start;
			m_ZStream.avail_out = len;

			// Z_STREAM_END marks the stream finished, and any other code that is not Z_OK is
			// treated as an internal error.
			int r = m_ZStream.deflate(m_deflateArg);
			if(r != Z_OK)
			{
				if(r == Z_STREAM_END)
					m_bFinished = true;
				else
					Assert.internalError("Zipper.zip(), err="+r);
			}
			
			int next_out_index = m_ZStream.next_out_index;
			// n is the number of bytes deflate wrote; for start 10 and a new index of 110 it is
			// 100.
			int n = (next_out_index - start);
			
			if(n > len)
				Assert.internalError("Zipper.zip(), n="+n+"; len="+len);
				
	
			//copy to byte array:
			for(int i=start; i < next_out_index; ++i)
				bytes[i] = (sbyte)m_ZStream.next_out[i];
			
			return n;
		}
		
		//--------------------------------------------------------------------------
		private static int getRoundLength(int len)
		{
			//make it a multiple of 2 starting with DEFAULT_BUFFER_LEN:
			int l = DEFAULT_BUFFER_LEN;
			// Doubles from 4096 until len fits: 4096 and smaller give 4096, and 10000 gives 16384.
			while(l < len)
				l <<= 1;
			return l;
		}

		//--------------------------------------------------------------------------
		[EditorBrowsable(EditorBrowsableState.Never)][JavaFlags(2+32768)]
		private void initFields()
		{
			// Sets the flags for the constructor; init sets them again after deflateInit.
			m_deflateArg = 0;
			m_bFinished = false;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(4+32768)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(1+32768)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
