/*
 * Keeps workstation options in a properties file located by ConfigFiles.getNonWindowsConfig. The
 * first getOption or setOption loads it under a lock. If the file is missing, a default file is
 * written first, at most once per instance. Loaded values stay in m_props and are never re-read
 * from disk. setOption changes the in-memory copy and then rewrites the whole file. Read failures
 * surface as WorkStationException and write failures as SDKRuntimeException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using java.io;

namespace com.quavavio.util
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/util/WorkStationOptions;")]
	internal class FileBasedOptions : com.quavavio.util.WorkStationOptions
	{
		
		private java.util.Properties m_props;
		
		private bool m_firstTime;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		private java.io.File getFile()
		{
			// An IOException from locating the file becomes a WorkStationException that keeps only
			// the message.
			try
			{
				return com.quavavio.starteam.ConfigFiles.getNonWindowsConfig();
			}
			catch (java.io.IOException e)
			{
				throw new com.quavavio.util.WorkStationException(e.getMessage());
			}
		}
		
		private void  createFile()
		{
			// The defaults are a freshly created GUID in byteString form as the workstation ID,
			// command templates with $time and $file placeholders, and casesensitive set to
			// "true".
			java.util.Properties props = new java.util.Properties();
			com.quavavio.util.GUID wsid = new com.quavavio.util.GUID();
			wsid.create();
			((java.util.Hashtable) props).put("workstationid", (System.Object) wsid.byteString());
			((java.util.Hashtable) props).put("touch", (System.Object) "touch -t $time $file");
			((java.util.Hashtable) props).put("readonly", (System.Object) "chmod -w $file");
			((java.util.Hashtable) props).put("writable", (System.Object) "chmod +w $file");
			((java.util.Hashtable) props).put("executable", (System.Object) "chmod +x $file");
			((java.util.Hashtable) props).put("casesensitive", (System.Object) "true");
			// If writing fails, saveProps throws SDKRuntimeException, which leaves the load path
			// through createFile.
			saveProps(props);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		private void  load()
		{
			java.io.File file;
            object __monitor_incoming_object = this;
            // The lock on this makes concurrent first calls load once, not race on m_props.
            lock (__monitor_incoming_object)
            {
				// Once m_props is set, later calls skip loading entirely, so edits made to the
				// file afterwards are not seen.
				if (m_props == null)
				{
					file = getFile();
					// m_firstTime limits creation to one attempt per instance. If a later load
					// still finds no file, readFrom throws rather than creating it again.
					if (!file.exists() && m_firstTime)
					{
						m_firstTime = false;
						createFile();
					}
					// The file is read whether or not it was just created, so defaults go through
					// the same parsing as a user's file.
					readFrom();
				}
            }
		}
		
		public virtual string locationMsg()
		{
			// locationMsg only resolves the path and does not load or create the file.
			java.io.File props = getFile();
			return Res.formatKey(ResIDs.USING_OPTION_FILE_FMT, new object[]{props.getPath()});
		}
		
		public FileBasedOptions()
		{
			this.initFields();
		}
		
		private void  saveProps(java.util.Properties props)
		{
			java.io.File file = getFile();
			try
			{
				java.io.FileOutputStream stream = new java.io.FileOutputStream(file);
				// The second argument is written as a header comment at the top of the file.
				props.save(stream, "StarTeam SDK Options");
				stream.close();
			}
			catch (java.io.IOException e)
			{
				throw new com.quavavio.starteam.SDKRuntimeException(Res.formatKey(ResIDs.CANNOT_WRITE_TO_OPTIONS_FILE_FMT, new object[]{file.getPath()}), e);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		private void  readFrom()
		{
			// m_props is cleared first, so a failed read leaves nothing loaded and the next call
			// tries again.
			m_props = null;
			java.io.File file = getFile();
			try
			{
				java.io.FileInputStream stream = new java.io.FileInputStream(file);
				java.util.Properties props = new java.util.Properties();
				props.load(stream);
				stream.close();
				m_props = props;
			}
			catch (java.io.IOException)
			{
				// The File object itself is the format argument and is rendered through its string
				// form.
				throw new com.quavavio.util.WorkStationException(Res.formatKey(ResIDs.CANNOT_READ_OPTIONS_FILE_FMT, new object[]{file}));
			}
		}
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
        public virtual string getOption(string option)
        {
            load();
			string value;
			// m_props is non-null here, because load either sets it or throws.
			value = m_props.getProperty(option);
			// A missing option throws, naming the option and the file's absolute path.
			// WintelOptions returns null in that case.
			if (value == null)
			{
				throw new com.quavavio.util.WorkStationException(Res.formatKey(ResIDs.OPTION_NOT_DEFINED_IN_FILE_FMT, new object[]{option, getFile().getAbsolutePath()}));
			}
			return value;
        }
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
        public virtual void  setOption(string option, string value)
        {
            load();
            ((java.util.Hashtable) m_props).put(option, (System.Object) value);
			// The whole property set is rewritten. If the save fails, the new value still stays in
			// memory.
			saveProps(m_props);
        }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			m_props = null;
			// true allows load to create a missing file on its first attempt.
			m_firstTime = true;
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
