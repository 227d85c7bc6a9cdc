/*
 * Changes file attributes on non-Win32 systems by running command lines taken from the workstation
 * options. Each command template is split on spaces and tabs. In each token, $file is replaced
 * ignoring case, and for touch $time is replaced as well. The resulting argument array goes to
 * runCommand with a short operation label. Two answers are given locally: last-modified comes from
 * java.io.File, and the executable test always returns false.
 */
using System;
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	
	internal partial class UnixFileAccess:FileAccess
	{
		
		private System.String[] expandCmdArray(System.String cmd, System.String file, System.String time)
		{
			UnixFileAccess me = this;
			java.util.Vector v = new java.util.Vector();
			
			// Splitting happens before substitution, so a file name containing spaces still ends
			// up as a single argument.
			java.util.StringTokenizer st = new java.util.StringTokenizer(cmd, " \t");
			while (st.hasMoreTokens())
			{
				// Replace $file key with actual file name
				System.String tok = st.nextToken();
				System.String newtok = me.replaceFileTime(tok, file, time);
				v.addElement(newtok);
			}
			System.String[] cmdarray = new System.String[v.size()];
			v.copyInto(cmdarray);
			return cmdarray;
		}
		
		private System.String[] expandCmdArray(System.String cmd, System.String file)
		{
			UnixFileAccess me = this;
			java.util.Vector v = new java.util.Vector();
			
			java.util.StringTokenizer st = new java.util.StringTokenizer(cmd, " \t");
			while (st.hasMoreTokens())
			{
				// Replace $file key with actual file name
				System.String tok = st.nextToken();
				System.String newtok = me.replaceFile(tok, file);
				v.addElement(newtok);
			}
			System.String[] cmdarray = new System.String[v.size()];
			v.copyInto(cmdarray);
			return cmdarray;
		}
		
		private System.String replaceFileTime(System.String str, System.String file, System.String time)
		{
			UnixFileAccess me = this;
			return me.replaceAll(me.replaceAll(str, "file", file), "time", time);
		}

		private System.String replaceFile(System.String str, System.String file)
		{
			UnixFileAccess me = this;
			return me.replaceAll(str, "file", file);
		}
		
		/// <summary>
		/// Finds each dollar sign. If the text right after it matches pattern, ignoring case, it
		/// writes value in place of the dollar sign and pattern; any other dollar sign is copied as
		/// is. With pattern file, $FILE becomes the value and $x stays $x.
		/// </summary>
		private System.String replaceAll(System.String source, System.String pattern, System.String value)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(com.ms.vjsharp.lang.StringImpl.length(source));
			int found = 0;
			int lastMatch = 0;
			int sourceLen = com.ms.vjsharp.lang.StringImpl.length(source);
			int patLen = com.ms.vjsharp.lang.StringImpl.length(pattern);
			do 
			{
				found = com.ms.vjsharp.lang.StringImpl.indexOf(source, 36, lastMatch);
				if (found != - 1)
				{
					sb.Append(com.ms.vjsharp.lang.StringImpl.substring(source, lastMatch, found));
					// When too little text remains, the dollar sign is kept literally.
					// regionMatches also returns false if the region would run past the end of
					// source.
					if (sourceLen - lastMatch > patLen)
					{
						if (com.ms.vjsharp.lang.StringImpl.regionMatches(source, true, found + 1, pattern, 0, patLen))
						{
							sb.Append(value);
							// Skips the dollar sign and the pattern, so $filename gives the value
							// followed by name.
							lastMatch = found + patLen + 1;
						}
						else
						{
							sb.Append('$');
							lastMatch = found + 1;
						}
					}
					else
					{
						sb.Append('$');
						lastMatch = found + 1;
					}
				}
			}
			while (found != - 1 && lastMatch < sourceLen);
			// Copies the text after the last handled dollar sign; without this, the tail of each
			// token would be lost.
			if (lastMatch < sourceLen)
				sb.Append(com.ms.vjsharp.lang.StringImpl.substring(source, lastMatch));
			return sb.ToString();
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override long getLastModified(System.String file)
		{
			return new java.io.File(file).lastModified();
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  setLastModified(System.String file, long time)
		{
			UnixFileAccess me = this;
			// Times outside the open interval between these two bounds are ignored: no command
			// runs and no error is raised.
			long timeBound1900 = - 2145755648000L;
			long timeBound2038 = 2145772799000L;
			if (time > timeBound1900 && time < timeBound2038)
			{
				java.util.Date date = new java.util.Date(time);
				// The calendar uses the default time zone, so the stamp is in local time.
				java.util.GregorianCalendar gc = new java.util.GregorianCalendar();
				gc.setTime(date);
				System.String timeArg = "";
				// Builds year, month, day, hour and minute, then a dot and the seconds, each
				// padded with zeros. Calendar months start at zero, hence the plus one.
				timeArg = timeArg + padLeft(gc.@get(1), 4) + padLeft(gc.@get(2) + 1, 2) + padLeft(gc.@get(5), 2) + padLeft(gc.@get(11), 2) + padLeft(gc.@get(12), 2) + "." + padLeft(gc.@get(13), 2) + "";
				System.String[] cmd;
				cmd = me.expandCmdArray(Platform.getTouchCmd(), file, timeArg);
				me.runCommand(cmd, "touch");
			}
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override bool getIsExecutable(System.String file)
		{
			return false;
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  setIsExecutable(System.String file, bool executable)
		{
			UnixFileAccess me = this;
			System.String[] cmd;
			System.String e = null;
			try
			{
				// A WorkStationException from the lookup is treated like an unset option.
				e = Platform.getWSOptions().getOption("executable");
			}
			catch (com.quavavio.util.WorkStationException)
			{
				e = null;
			}
			// Only making a file executable runs a command; a false request does nothing.
			if (e != null && executable)
			{
				cmd = me.expandCmdArray(e, file);
				me.runCommand(cmd, "executable");
			}
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  setCanWrite(System.String file, bool value)
		{
			UnixFileAccess me = this;
			System.String[] cmd;
			System.String desc = "";
			if (value)
			{
				cmd = me.expandCmdArray(Platform.getSetWritableCmd(), file);
				desc = "writable";
			}
			else
			{
				cmd = me.expandCmdArray(Platform.getSetReadOnlyCmd(), file);
				desc = "readonly";
			}
			me.runCommand(cmd, desc);
		}
		
		/// <summary>
		/// Joins the arguments with a space after each one and formats them, with the operation
		/// label, through the COMMAND_DESCRIPTION_FMT resource.
		/// </summary>
		private System.String opString(System.String[] cmd, System.String operation)
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder(256);
			int i;
			for (i = 0; i < cmd.Length; i++)
			{
				buf.Append(cmd[i]);
				buf.Append(" ");
			}
			return Res.formatKey(ResIDs.COMMAND_DESCRIPTION_FMT, new System.Object[]{operation, buf.ToString()});
		}
		
		/// <summary>
		/// Adds leading zeros until the decimal form reaches width, and returns longer values
		/// whole. For example, 5 with width 2 gives 05, and 12345 with width 4 gives 12345.
		/// </summary>
		private static System.String padLeft(int val, int width)
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder("" + val);
			for (int i = com.ms.vjsharp.lang.StringImpl.length(new System.Text.StringBuilder().Append("").Append(val).ToString()); i < width; i++)
			{
				buf.Insert(0, "0");
			}
			return buf.ToString();
		}
	}
}
