/*
 * Presents a Java OutputStream as a write-only, forward-only .NET Stream that collects bytes in a
 * 4096-byte buffer; Transfer passes the buffer on when it fills, or when Flush or Close is called.
 */
using System;
using java.io;
using java.lang;
namespace com.elrevia.starteam.xml
{
	
	internal class OutputStreamAdapter : System.IO.Stream
	{
		private void  InitBlock()
		{
			m_impl = null;
		}
		private OutputStream m_impl;
		private const int BUFFER_LENGTH = 4096;
		private sbyte[] m_buffer;
		/// <summary>
		/// Count of bytes waiting in m_buffer; it stays between 0 and the buffer length.
		/// </summary>
		private int m_current;
		
		public OutputStreamAdapter(OutputStream impl)
		{
			InitBlock();
			m_impl = impl;
			m_buffer = new sbyte[BUFFER_LENGTH];
			m_current = 0;
		}
		
		public override bool CanRead
		{
			get
			{
				return false;
			}
			
		}
		
		public override bool CanSeek
		{
			get
			{
				return false;
			}
			
		}
		
		public override bool CanWrite
		{
			get
			{
				return true;
			}
			
		}
		
		
		public override void  Close()
		{
			// Flushing first hands any buffered bytes to the Java stream; closing without it would
			// lose them.
			Flush();
			try
			{
				m_impl.close();
			}
			catch (java.io.IOException e)
			{
				throw new System.IO.IOException(e.Message);
			}
		}
		
		
		public override void  Flush()
		{
			Transfer(true);
		}
		
		
		public override long Length
		{
			get
			{
				throw new System.NotSupportedException();
			}
			
		}
		
		
		public override long Position
		{
			get
			{
				throw new System.NotSupportedException();
			}
			
			set
			{
				throw new System.NotSupportedException();
			}
			
		}
		
		
		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new System.NotSupportedException();
		}
		
		
		public override int ReadByte()
		{
			throw new System.NotSupportedException();
		}
		
		
		public override long Seek(long offset, System.IO.SeekOrigin origin)
		{
			throw new System.NotSupportedException();
		}
		
		
		public override void  SetLength(long value)
		{
			throw new System.NotSupportedException();
		}
		
		
		public override void  Write(byte[] buffer, int offset, int count)
		{
			OutputStreamAdapter self = this;
			if (buffer == null)
			{
				throw new System.ArgumentNullException();
			}
			if (offset < 0 || count < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			if (offset + count > buffer.Length)
			{
				throw new System.ArgumentException();
			}
			while (count > 0)
			{
				// Transfer(false) empties the buffer only when it is full, so the copy below
				// always has at least one free slot.
				self.Transfer(false);
				// With 4000 bytes buffered and count 200, the first pass copies 96, the full
				// buffer is sent, and the second pass copies the remaining 104.
				int l = m_buffer.Length - m_current;
				if (l > count)
				{
					l = count;
				}
				count -= l;
				while (l-- > 0)
				{
					m_buffer[m_current++] = (sbyte) buffer[offset++];
				}
			}
		}
		
		
		public override void  WriteByte(byte value)
		{
			OutputStreamAdapter self = this;
			// Sending a full buffer first keeps m_current inside the array.
			self.Transfer(false);
			m_buffer[m_current++] = (sbyte) value;
		}
		
		/*---> PRIVATE METHODS <---------------------------------------------*/
		
		private void  Transfer(bool bFlush)
		{
			// A full buffer is written even without a flush; bFlush also flushes the Java stream,
			// even when nothing is buffered.
			if (bFlush || m_current >= m_buffer.Length)
			{
				try
				{
					if (m_current > 0)
					{
						m_impl.write(m_buffer, 0, m_current);
						m_current = 0;
					}
					
					if (bFlush)
					{
						m_impl.flush();
					}
				}
				catch (java.io.IOException e)
				{
					throw new System.IO.IOException(e.Message);
				}
			}
		}
	}
}
