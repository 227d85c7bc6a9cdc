/*
 * Copies or drains an input stream in fixed-size chunks and can compute an MD5 of every byte read.
 * All public overloads lead into the four-argument bufferedTransfer. There, a null output discards
 * the data and a null MD5 skips hashing. The count returned is the total number of bytes read, and
 * neither stream is closed.
 */
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	public sealed class StreamUtils
	{
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static int bufferedTransfer(java.io.InputStream from, java.io.OutputStream to, int buffSize)
		{
			return com.quavavio.util.StreamUtils.bufferedTransfer(from, to, buffSize, null);
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static int eatStream(java.io.InputStream from, int buffSize)
		{
			return com.quavavio.util.StreamUtils.bufferedTransfer(from, null, buffSize, null);
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static int eatStream(java.io.InputStream from, int buffSize, com.quavavio.util.MD5 aMD5)
		{
			return com.quavavio.util.StreamUtils.bufferedTransfer(from, null, buffSize, aMD5);
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static int bufferedTransfer(java.io.InputStream from, java.io.OutputStream to, int buffSize, com.quavavio.util.MD5 aMD5)
		{
			MD5Impl md5 = null;
			
			if (aMD5 != null)
				md5 = new MD5Impl();
			
			int xfer = 0;
			// A size of zero or less falls back to 2048 bytes, used for both buffered wrappers and
			// the chunk array.
			int bufSize = (buffSize > 0) ? buffSize : 2048;
			java.io.BufferedInputStream bis = new java.io.BufferedInputStream(from, bufSize);
			java.io.BufferedOutputStream bos = null;
			
			if (to != null)
				bos = new java.io.BufferedOutputStream(to, bufSize);
			
			sbyte[] buf = new sbyte[bufSize];
			int bytesRead;
			
			if (md5 != null)
				md5.reset();
			
			while ((bytesRead = bis.read(buf, 0, bufSize)) != - 1)
			{
				xfer += bytesRead;
				if (bos != null)
					bos.write(buf, 0, bytesRead);
				if (md5 != null)
					md5.update(buf, 0, bytesRead);
			}
			
			if (bos != null)
				bos.flush();
			
			// The digest is computed in a private MD5Impl, and only its result is handed to the
			// caller's MD5 object.
			if (aMD5 != null)
				aMD5.setData(md5.digest());
			
			return xfer;
		}
	}
}
