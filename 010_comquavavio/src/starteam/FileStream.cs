/*
 * Builds the byte streams used to send file content and to compute MD5 hashes of it, with optional
 * end-of-line conversion and keyword expansion. streamToSend is the shared step: binary content
 * passes through as-is, while text is decoded into a chain of readers and encoded back into an
 * InputStream. computeCompareMD5 hashes that converted stream, and computeSyncMD5 hashes the raw
 * file. The Sender classes wrap either a file or a caller-supplied stream and build the converted
 * stream lazily, once per attempt; FileSender can start over for a retry by reopening the file,
 * and StreamSender can start over only until its source has been handed out.
 */
using System;

using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>Provides static Stream-related services for files.</summary>
	public class FileStream
	{
		[Obsolete()]
		public FileStream()
		{
		}

		/// <summary>Compute the MD5 of a streamed file without conversion</summary>
		/// <param name="file">a <see cref="com.quavavio.starteam.File">File</see></param>
		/// <param name="md5">MD5 objective</param>
		/// <returns>number of bytes read</returns>
		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		public static int computeSyncMD5(java.io.File file, MD5 md5)
		{
			// Hashes the file bytes exactly as stored, with no conversion.
			return md5.computeFileMD5(file);
		}

		/// <summary>Compute the MD5 of a streamed file with conversion</summary>
		/// <param name="file">a <see cref="com.quavavio.starteam.File">File</see></param>
		/// <param name="bUsesKeywords">use keywords</param>
		/// <param name="bConvertEOL">convert EOL</param>
		/// <param name="md5">MD5 objective</param>
		/// <returns>number of bytes read</returns>
		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		public static int computeCompareMD5(java.io.File file, bool bUsesKeywords, bool bConvertEOL, MD5 md5)
		{
			java.io.InputStream localStream = null;
			int length = 0;
			try
			{
				localStream = streamForCompareMD5(file, bUsesKeywords, bConvertEOL);
				// The stream is closed in the finally block even if hashing throws. The count
				// comes from eatStream.
				length = StreamUtils.eatStream(localStream, 1024, md5);
			}
			finally
			{
				if (localStream != null)
				{
					localStream.close();
				}
			}
			return length;
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>
		internal static java.io.InputStream streamForCompareMD5(java.io.File file, bool bUsesKeywords, bool bConvertEOL )
		{
			// Binary detection is made on the file itself and overrides both conversion flags
			// inside streamToSend.
			bool bIsBinary = BaseFileUtils.isBinary(file);
			java.io.InputStream source = null;
			java.io.InputStream resultStream = null;
			try
			{
				source = new java.io.FileInputStream(file);
				resultStream = streamToSend(source, bIsBinary, bUsesKeywords, bConvertEOL );
			}
			catch (java.io.IOException e)
			{
				// On failure, closes whatever was opened before rethrowing. On success the caller
				// owns the returned stream and must close it.
				if (resultStream != null)
				{
					resultStream.close();
				}
				if (source != null)
				{
					source.close();
				}
				throw e;
			}
			return resultStream;
		}

		internal static Sender getSender(java.io.File file, bool bIsBinary, bool bUsesKeywords, bool bConvertEOL)
		{
			java.io.File theFile = file;

			return
				new FileSender(
				bIsBinary,
				bUsesKeywords,
				bConvertEOL,
				theFile
				);
		}

		internal static Sender getSender(java.io.InputStream source, bool bIsBinary, bool bUsesKeywords, bool bConvertEOL)
		{
			java.io.InputStream theSource = source;

			return
				new StreamSender(
				bIsBinary,
				bUsesKeywords,
				bConvertEOL,
				theSource
				);
		}

		/// <exception cref="java.io.IOException">java.io.IOException</exception>

		private static java.io.InputStream streamToSend( java.io.InputStream @in, bool bIsBinary, bool bUsesKeywords , bool bConvertEOL)
		{
			if (bIsBinary)
			{
				// Binary content is never converted, whatever the caller asked for.
				bUsesKeywords = false;
				bConvertEOL = false;
			}
			if ((!bConvertEOL) && (!bUsesKeywords))
			{
				// With no conversion the input stream itself is returned, not a wrapper.
				return @in;
			}
			java.io.Reader localReader = new IdentityReader(@in);
			if (bConvertEOL)
			{
				// Order matters: line endings become "\r\n" first, then keywords are expanded over
				// the converted lines. With both flags set the chain is IdentityReader,
				// LineReader, EOLReader, LineReader, KeywordReader, then TextInputStream.
				localReader = new EOLReader(new LineReader(localReader), "\r\n");
			}
			if (bUsesKeywords )
			{
				localReader = new KeywordReader(new LineReader(localReader), new BaseKeywords().getKeywords(), false);
			}
			return new TextInputStream(localReader);
		}

		internal abstract class Sender
		{
			private bool m_bIsBinary;
			private bool m_bUsesKeywords;
			private bool m_bConvertEOL;
			/// <summary>
			/// The converted stream for the current attempt; null until getStream builds it, and
			/// reset by FileSender.close.
			/// </summary>
			protected internal java.io.InputStream m_stream = null;

			public abstract bool isRetrySupported();
			/// <summary> 
			/// <p>Audience: internal  </p>
			/// </summary>
			public abstract void prepareForRetry();
			/// <exception cref="java.io.IOException">java.io.IOException</exception>
			protected internal abstract java.io.InputStream getSource();
			/// <summary> 
			/// <p>Audience: internal  </p>
			/// </summary>
			public abstract void close();

			public Sender(bool bIsBinary, bool bUsesKeywords, bool bConvertEOL)
			{
				m_bIsBinary = bIsBinary;
				m_bUsesKeywords = bUsesKeywords;
				m_bConvertEOL = bConvertEOL;
			}
			/// <summary> 
			/// <p>Audience: internal  </p>
			/// </summary>
			/// <exception cref="java.io.IOException">java.io.IOException</exception>
			public virtual java.io.InputStream getStream()
			{
				// Builds the stream only once per attempt, so repeated calls return the same
				// stream and its position.
				if (m_stream == null)
				{
					java.io.InputStream source = getSource();
					m_stream = FileStream.streamToSend( source, m_bIsBinary, m_bUsesKeywords , m_bConvertEOL);
				}
				return m_stream;
			}
		}

		internal class FileSender : Sender
		{
			internal java.io.File theFile;

			public override bool isRetrySupported()
			{
				// A retry is always possible because getSource opens a fresh stream on the file.
				return true;
			}
			public override void prepareForRetry()
			{
				// Closing also clears the cached stream, so the next getStream reopens the file
				// from the start.
				close();
			}
			protected internal override java.io.InputStream getSource()
			{
				return new java.io.FileInputStream(theFile);
			}
			public override void close()
			{
				if (this.m_stream != null)
				{
					try
					{
						this.m_stream.close();
					}
					catch (java.io.IOException e)
					{
						// Just ignore - will already be closed if we finished streaming.
					}
					// Cleared even when close threw, so a retry still starts fresh.
					this.m_stream = null;
				}
			}
			public FileSender(bool bIsBinary, bool bUsesKeywords, bool bConvertEOL, java.io.File theFile)
				: base(bIsBinary, bUsesKeywords, bConvertEOL)
			{
				this.theFile = theFile;
			}
		}

		internal class StreamSender : FileStream.Sender
		{
			private bool m_bStarted;
			internal java.io.InputStream theSource;

			public override bool isRetrySupported()
			{
				// Only before getSource has run; after that the same source object would be handed
				// out again for a retry.
				return !m_bStarted;
			}
			public override void prepareForRetry()
			{
			}
			protected internal override java.io.InputStream getSource()
			{
				m_bStarted = true;
				return theSource;
			}
			/// <summary>
			/// Leaves the supplied stream open; closing it is left to whoever supplied it.
			/// </summary>
			public override void close()
			{
			}

			public StreamSender(bool bIsBinary, bool bUsesKeywords, bool bConvertEOL, java.io.InputStream theSource)
				: base(bIsBinary, bUsesKeywords, bConvertEOL)
			{
				this.theSource = theSource;
				m_bStarted = false;
			}
		}
	}
}
