/*
 * Reads a file delta from either a vault stream or a Command wire stream. A delta is a FileInfo,
 * an array of DiffChange records and a modified-lines byte payload. readFromVault expects the
 * FileInfo, a marker int, a count-prefixed list of changes, the same marker again, and then the
 * mod-lines bytes, whose framing readModLines picks by revision level. readFromWire reads the
 * FileInfo and the counted changes, then consumes the trailing blob without keeping it, so
 * m_modlines stays null on that path. Both readers build the instance through the protected
 * constructor.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam.vts.pickle
{
	internal partial class Delta
	{
		[JavaFlags(4)]
		protected internal Delta()
		{
		}

		public FileInfo m_fileinfo;

		public DiffChange[] m_changes;

		public sbyte[] m_modlines;

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static Delta readFromVault(java.io.InputStream @in, int revlevel)
		{
			// The same marker is checked before and after the change list. A mismatch on either
			// side goes to Assert.internalError, tagged m1 or m2 to tell the two checks apart.
			int magic1 = unchecked((int)(0xABCDDCBA));
			Delta delta = new Delta();
			delta.m_fileinfo = FileInfo.readFromVault(@in, revlevel);
			// Prints the FileInfo, and later each change, to standard output as it is read.
			java.lang.System.@out.println((object)delta.m_fileinfo);
			int m = readInt(@in);
			if (m != magic1)
			{
				Assert.internalError("Delta.readFromVault(), m1");
			}
			int n = readInt(@in);
			// A negative count raises an IOException before any change is read. A count of zero
			// gives an empty array.
			if (n < 0)
			{
				throw new java.io.IOException("Delta.readFromVault(), n=" + n);
			}
			System.Collections.Generic.List<DiffChange> changes = new System.Collections.Generic.List<DiffChange>();
			for (int i = 0; i < n; i++)
			{
				DiffChange change = DiffChange.readFromVault(@in, revlevel);
				changes.Add(change);
				java.lang.System.@out.println((object)change);
			}
			delta.m_changes = changes.ToArray();
			m = readInt(@in);
			if (m != magic1)
			{
				Assert.internalError("Delta.readFromVault(), m2");
			}
			delta.m_modlines = readModLines(@in, revlevel);
			return delta;
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private static sbyte[] readBytes(java.io.InputStream @in)
		{
			// The layout is an int length followed by that many raw bytes.
			int n = readInt(@in);
			if (n < 0)
			{
				throw new java.io.IOException("Delta.readBytes(), n=" + n);
			}
			System.Collections.Generic.List<sbyte> buf = new System.Collections.Generic.List<sbyte>();
			for (int i = 0; i < n; i++)
			{
				// InputStream.read returns 0 to 255, or -1 at end of stream. The mask and cast
				// then store a value such as 200 as -56 in the sbyte array.
				int v = @in.read();
				if (v == -1)
				{
					Assert.internalError("Delta.readBytes(), v=-1");
				}
				buf.Add((sbyte)(v & unchecked((int)(0xFF))));
			}
			return buf.ToArray();
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private static sbyte[] readCompBytes(java.io.InputStream @in)
		{
			// The first int is read and discarded; the second is the byte count.
			readInt(@in);
			int n = readInt(@in);
			if (n < 0)
			{
				throw new java.io.IOException("Delta.readCompBytes(), n=" + n);
			}
			System.Collections.Generic.List<sbyte> buf = new System.Collections.Generic.List<sbyte>();
			for (int i = 0; i < n; i++)
			{
				int v = @in.read();
				if (v == -1)
				{
					Assert.internalError("Delta.readCompBytes(), v=-1");
				}
				buf.Add((sbyte)(v & unchecked((int)(0xFF))));
			}
			Assert.internalError("Delta.readCompBytes()");
			return buf.ToArray();
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private static sbyte[] readModLines(java.io.InputStream @in, int revlevel)
		{
			sbyte[] result = null;
			int cmp;
			// Revision 1 carries raw bytes only. Revision 2 adds a leading int, where 0 means raw
			// bytes and 1 means the compressed form. Any other value goes to Assert.internalError,
			// and if that returns, control reaches the final return of null.
			switch (revlevel)
			{
				case 1:
				{
					// no compression
					return readBytes(@in);
				}

				case 2:
				{
					cmp = readInt(@in);
					switch (cmp)
					{
						case 0:
						{
							// no compression
							return readBytes(@in);
						}

						case 1:
						{
							return readCompBytes(@in);
						}

						default:
						{
							Assert.internalError("Delta.readModLines(), cmp=" + cmp);
							break;
						}
					}
					Assert.internalError("Delta.readModLines(), rev=" + revlevel);
					break;
				}

				default:
				{
					Assert.internalError("Delta.readModLines(), rev=" + revlevel);
					break;
				}
			}
			return result;
		}

		//-------------------------------------------------
		// Wire readers
		//-------------------------------------------------
		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static Delta readFromWire(Command @in)
		{
			Delta delta = new Delta();
			delta.m_fileinfo = FileInfo.readFromWire(@in);
			// Same count rule as the vault reader: a negative count raises IOException and zero
			// gives an empty array.
			int n = @in.readInt();
			if (n < 0)
			{
				throw new java.io.IOException("Delta.readFromWire(), n=" + n);
			}
			System.Collections.Generic.List<DiffChange> changes = new System.Collections.Generic.List<DiffChange>();
			for (int i = 0; i < n; i++)
			{
				changes.Add(DiffChange.readFromWire(@in));
			}
			delta.m_changes = changes.ToArray();
			// The blob is read only to advance past it. Its contents are dropped and m_modlines is
			// left unset.
			@in.readBlob();
			return delta;
		}

		/// <summary>Returns a string representation of this object.</summary>
		/// <remarks>Returns a string representation of this object.</remarks>
		public override string ToString()
		{
			string NL = java.lang.System.getProperty("line.separator");
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			buf.append(ObjectImpl.jloToString(this) + NL);
			buf.append(" FileInfo: " + m_fileinfo + NL);
			for (int i = 0; i < m_changes.Length; i++)
			{
				buf.append(" Changes[" + i + "]: " + m_changes[i] + NL);
			}
			return buf.ToString();
		}

		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
