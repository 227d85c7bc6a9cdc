/*
 * Presents a Java InputStream as a read-only, forward-only .NET Stream that pulls data through a
 * 4096-byte buffer; Read and ReadByte both take bytes from the buffer and call Fill to refill it
 * when it runs dry.
 */
using System;
using java.io;
using java.lang;
namespace com.elrevia.starteam.xml
{
	
	internal class InputStreamAdapter : System.IO.Stream
	{
		private void  InitBlock()
		{
			m_impl = null;
		}
		private InputStream m_impl;
		private const int BUFFER_LENGTH = 4096;
		/// <summary>
		/// The bytes from m_current up to m_end have been read from the Java stream but not yet
		/// handed out; the buffer is empty when m_current reaches m_end.
		/// </summary>
		private sbyte[] m_buffer;
		private int m_current;
		private int m_end;
		
		public InputStreamAdapter(InputStream impl)
		{
			InitBlock();
			m_impl = impl;
			m_buffer = new sbyte[BUFFER_LENGTH];
			m_current = 0;
			m_end = 0;
		}
		
		public override bool CanRead
		{
			get
			{
				return true;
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
				return false;
			}
			
		}
		
		
		public override void  Close()
		{
			try
			{
				m_impl.close();
				m_current = 0;
				m_end = 0;
			}
			catch (java.io.IOException e)
			{
				throw new System.IO.IOException(e.getMessage(), e);
			}
		}
		
		
		public override void  Flush()
		{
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
			InputStreamAdapter self = this;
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
			int total = 0;
			// Each pass copies as much as is buffered, up to count; with 4096 bytes buffered and
			// count 10000, the passes copy 4096, 4096 and then 1808, refilling between them.
			while (count > 0)
			{
				if (!self.Fill())
				{
					// End of stream stops the loop, so a short or zero total is returned instead
					// of an error.
					break;
				}
				int l = m_end - m_current;
				if (l > count)
				{
					l = count;
				}
				count -= l;
				total += l;
				while (l-- > 0)
				{
					buffer[offset++] = (byte) m_buffer[m_current++];
				}
			}
			return total;
		}
		
		
		public override int ReadByte()
		{
			InputStreamAdapter self = this;
			if (self.Fill())
			{
				// The cast to byte turns a stored sbyte of -1 into 255, so a data byte is never
				// confused with the -1 end-of-stream result.
				return (byte) m_buffer[m_current++];
			}
			return -1;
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
			throw new System.NotSupportedException();
		}
		
		/*---> PRIVATE METHODS <---------------------------------------------*/
		
		private bool Fill()
		{
			if (m_end > m_current)
			{
				return true;
			}
			try
			{
				m_current = 0;
				// A non-positive count from the Java read ends this call; the next call reads
				// again, because m_end then does not exceed m_current.
				m_end = m_impl.read(m_buffer, 0, m_buffer.Length);
				return m_end > 0;
			}
			catch (java.io.IOException e)
			{
				throw new System.IO.IOException(e.Message);
			}
		}
	}
}
