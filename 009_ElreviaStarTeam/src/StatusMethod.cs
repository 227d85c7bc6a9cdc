namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Elrevia.StarTeam.Util;
	
	/// <summary>
	/// How file status is kept on the workstation: in a central status directory, in a folder
	/// beside each working folder, or as the default says. There are just the three library
	/// instances, so wrappers compare by the instance they wrap.
	/// </summary>
	public class StatusMethod : IWrapper
	{
		static StatusMethod()
		{
			SDKWrapper.Init();
		}
		object IWrapper.Unwrap()
		{
			return m_impl;
		}
		public override String ToString()
		{
			return m_impl.ToString();
		}
		public override bool Equals(object obj)
		{
			StatusMethod wrapper = (obj as StatusMethod);
			return ((wrapper != null) && m_impl.Equals((com.quavavio.starteam.StatusMethod)wrapper));
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.StatusMethod(StatusMethod arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}
		private com.quavavio.starteam.StatusMethod m_impl = null;
		public StatusMethod(com.quavavio.starteam.StatusMethod impl)
		{
			m_impl = impl;
		}
		public static StatusMethod Wrap(com.quavavio.starteam.StatusMethod impl)
		{
			return ((impl != null) ? new StatusMethod(impl) : null);
		}
		public static StatusMethod DEFAULT
		{
			get { return Wrap(com.quavavio.starteam.StatusMethod.DEFAULT); }
		}
		public static StatusMethod PER_FOLDER
		{
			get { return Wrap(com.quavavio.starteam.StatusMethod.PER_FOLDER); }
		}
		public static StatusMethod CENTRAL
		{
			get { return Wrap(com.quavavio.starteam.StatusMethod.CENTRAL); }
		}
		/// <summary>The value that stands for this method in the client options file.</summary>
		public string INIFileValue
		{
			get
			{
				try
				{
					return m_impl.getINIFileValue();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static StatusMethod FromINIFileValue(string value)
		{
			try
			{
				return Wrap(com.quavavio.starteam.StatusMethod.fromINIFileValue(value));
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>The method used where a view names none (never DEFAULT itself).</summary>
		public static StatusMethod DefaultStatusMethod
		{
			get
			{
				try
				{
					return Wrap(com.quavavio.starteam.StatusMethod.getDefaultStatusMethod());
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					com.quavavio.starteam.StatusMethod.setDefaultStatusMethod(value);
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static string CentralStatusDirectory
		{
			get
			{
				try
				{
					return com.quavavio.starteam.StatusMethod.getCentralStatusDirectory();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					com.quavavio.starteam.StatusMethod.setCentralStatusDirectory(value);
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
