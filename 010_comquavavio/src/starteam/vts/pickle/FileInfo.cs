/*
 * Holds a file's flags and end-of-line setting, filled by one of two static factories.
 * readFromVault reads from a raw input stream and also takes a reserved short after the other two
 * fields. readFromWire reads only flags and end-of-line from a Command and sets the reserved value
 * to zero.
 */
using System;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal class FileInfo
	{
		protected internal FileInfo()
		{
			// empty
		}//FileInfo()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal FileInfo readFromVault(java.io.InputStream @in, int revlevel)
		{
			FileInfo that = new FileInfo();
			
			// Reads run in stream order: an int of flags, then a short end-of-line value, then a
			// short reserved value. The revlevel argument does not change this layout.
			that.m_flags	= Util.readInt(@in);
			that.m_eol		= Util.readShort(@in);
			that.m_reserved	= Util.readShort(@in);
			return that;
		}//readFromVault()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal FileInfo readFromWire(Command @in)
		{
			FileInfo that = new FileInfo();
			
			that.m_flags = @in.readInt();
			that.m_eol = @in.readShort();
			that.m_reserved = 0;
			return that;
		}//readFromWire()
		
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this) + "[" + "flags=" + java.lang.Integer.toHexString(m_flags) + ", eol=" + m_eol + "]";
		}//toString()

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()


		int m_flags;
		short m_eol;
		short m_reserved;
	}//FileInfo
}//namespace
