/*
 * Answers workstation option queries from static state filled once by init. That state is the path
 * of the file from ConfigFiles.getConnectionManagerINI and a workstation ID read from it by
 * readWSID, or a new GUID when none is found. Only "casesensitive" and "workstationid" have
 * answers. Other names give null, and setOption rejects everything. Because the fields are static,
 * every instance sees the same location and ID.
 */
using System;

namespace com.quavavio.util
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/util/WorkStationOptions;")]
	internal partial class WintelOptions : com.quavavio.util.WorkStationOptions
	{
		
		
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static string WORKSTATIONIDPROP;
		
		/// <summary>
		/// A null m_location means init has not run yet. Once set, it stops any further
		/// initialisation.
		/// </summary>
		private static string m_location;
		
		private static string m_wsid;
		
		public virtual string locationMsg()
		{
			init();
			return Res.formatKey(ResIDs.USING_INI_FILE_FMT, new object[]{m_location});
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void  init()
		{
			if (m_location == null)
			{
				// The path is recorded even if the file does not exist, so locationMsg can still
				// name it.
				java.io.File iniFile = com.quavavio.starteam.ConfigFiles.getConnectionManagerINI();
				m_location = iniFile.getPath();
				if (iniFile.exists())
				{
					m_wsid = readWSID(iniFile);
				}
				// Covers both a missing file and a file without an ID. The fresh GUID is kept only
				// in this static field.
				if (m_wsid == null)
				{
					com.quavavio.util.GUID wsid = new com.quavavio.util.GUID();
					wsid.create();
					m_wsid = wsid.ToString();
				}
			}
		}
		
		public WintelOptions()
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		public virtual string getOption(string option)
		{
			init();
			// Always "false", whatever the file contains.
			if (com.ms.vjsharp.lang.StringImpl.equals(option, "casesensitive"))
			{
				return "false";
			}
			if (com.ms.vjsharp.lang.StringImpl.equals(option, "workstationid"))
			{
				return m_wsid;
			}
			// Any other option name gives null rather than an exception.
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		public virtual void  setOption(string option, string value)
		{
			// Every option is rejected, including the two that getOption answers.
			throw new com.quavavio.util.WorkStationException(Res.formatKey(ResIDs.OPTION_NOT_SETTABLE_FMT, new object[]{option}));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
