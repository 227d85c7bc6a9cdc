/*
 * Reads and sets file write times, the read-only attribute and an executable check through
 * System.IO. Times are exchanged as milliseconds since the Unix epoch in UTC and converted to and
 * from DateTime ticks. setIsExecutable has no effect.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;
using System.IO;
using com.ms.vjsharp.lang;
namespace com.quavavio.util
{
	#pragma warning disable 108
	
	
	
	internal class NativeFileAccess : FileAccess
	{
		/// <summary>
		/// The Unix epoch in DateTime ticks, which are 100-nanosecond units.
		/// </summary>
		private static long UNIX_TICKS_OFFSET = unchecked(new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc).ToUniversalTime().Ticks);

		/// <summary>
		/// 10,000 DateTime ticks make one millisecond.
		/// </summary>
		private static long DATETIME_TICKS_PER_UNIX_TICK = TimeSpan.TicksPerMillisecond;

		//--------------------------------------------------------------------------
		public NativeFileAccess()
		{
		}

		//--------------------------------------------------------------------------
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override long getLastModified(String file)
		{
			DateTime dt = File.GetLastWriteTime(file);
			// The local write time is moved to UTC before the epoch offset is subtracted, so the
			// result does not depend on the time zone.
			dt = dt.ToUniversalTime();
			return DateTimeTicksToUnixTicks(dt.Ticks);
		}

		//--------------------------------------------------------------------------
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  setLastModified(String file, long time)
		{
			long uticks = UnixTicksToDateTimeTicks(time);
			// The new DateTime has an unspecified kind, so ToLocalTime treats it as UTC, which
			// matches the UTC ticks from the conversion.
			DateTime dt = new DateTime(uticks);
			dt = dt.ToLocalTime();
			File.SetLastWriteTime(file, dt);
		}

		//--------------------------------------------------------------------------
		private static long DateTimeTicksToUnixTicks(long ticks)
		{
			// For example, one second after the epoch gives (offset + 10,000,000 - offset) /
			// 10,000 = 1000. Any sub-millisecond remainder is dropped by integer division.
			return (ticks - UNIX_TICKS_OFFSET) / DATETIME_TICKS_PER_UNIX_TICK;
		}
		
		//--------------------------------------------------------------------------
		private static long UnixTicksToDateTimeTicks(long uticks)
		{
			return uticks * DATETIME_TICKS_PER_UNIX_TICK + UNIX_TICKS_OFFSET;
		}
		

		//--------------------------------------------------------------------------
		public override bool getCanWrite(String file)
		{
			// Bit value 1 is FileAttributes.ReadOnly, so a file counts as writable only when that
			// bit is clear.
			int attrs = (int)File.GetAttributes(file);
			return ((attrs & 1) == 0) ? true : false;
			
		}

		//--------------------------------------------------------------------------
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  setCanWrite(String file, bool value)
		{
			// 1 ^ -1 equals ~1, which clears the read-only bit, while OR sets it. oldAttrs holds
			// the new value, and the attributes are written only when it differs.
			long attrs = (long)File.GetAttributes(file), oldAttrs;
			if(value)
				oldAttrs = (attrs & (1 ^-1));
			else
				oldAttrs = (attrs | 1);
			if(attrs != oldAttrs)
				File.SetAttributes(file, (FileAttributes)(int)oldAttrs);
		}

		//--------------------------------------------------------------------------
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override bool getIsExecutable(String file)
		{
			// The text after the last dot is lowercased and compared with the listed suffixes. For
			// example, "Run.BAT" gives "bat" and returns true, while a name with no dot returns
			// false.
			int nDot = file.LastIndexOf(".");
			if(nDot >= 0)
			{
				String[] suffixes = new String[]{"exe", "com", "bat", "cmd"};
				String sExt = file.Substring(nDot + 1, (file.Length) - (nDot + 1)).ToLower();
				for(System.Int32 k = 0; k < suffixes.Length; k++)
				{
					if(sExt.Equals(suffixes[k]))
						return true;
				}
			} // ENDIF
			return false;
		} // END: boolean getIsExecutable(String file)

		//--------------------------------------------------------------------------
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  setIsExecutable(String file, bool executable)
		{
		}
	}
}
