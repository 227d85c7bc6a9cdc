/*
 * Bridges two FileDigest interfaces, the wrapper-side one with properties and the library one with
 * get and set methods, so one object can be passed to either side. Each constructor keeps its
 * argument as the view for its own side and wraps it in a forwarding class for the other side. The
 * property members answer through m_out and the method members through m_in, so reads and writes
 * through either interface reach the same underlying digest. The MD5 value is converted between
 * its two types on every access.
 */
namespace Elrevia.StarTeam
{
public class FileDigestAdapter : FileDigest, global::com.quavavio.starteam.FileDigest
{
	public FileDigestAdapter(global::com.quavavio.starteam.FileDigest arg)
	{
		m_in = arg;
		m_out = new Wrapper(arg);
	}

	public FileDigestAdapter(FileDigest arg)
	{
		m_in = new Unwrapper(arg);
		m_out = arg;
	}


	/// <summary>
	/// Presents a library digest through the property interface. Each FileMD5 read builds a new MD5
	/// wrapper around the library value, so two reads give distinct objects.
	/// </summary>
	private class Wrapper : FileDigest
	{
		private global::com.quavavio.starteam.FileDigest m_arg = null;
		public Wrapper(global::com.quavavio.starteam.FileDigest arg) { m_arg = arg; }

		public Elrevia.StarTeam.Util.MD5 FileMD5
		{
			get
			{
				return new Elrevia.StarTeam.Util.MD5(m_arg.getFileMD5());
			}

			set
			{
				m_arg.setFileMD5((global::com.quavavio.util.MD5)value);
			}
		}

		public double FileTime
		{
			get
			{
				return (double)m_arg.getFileTime();
			}

			set
			{
				m_arg.setFileTime(value);
			}
		}

		public long FileSize
		{
			get
			{
				return m_arg.getFileSize();
			}

			set
			{
				m_arg.setFileSize(value);
			}
		}
	} // Wrapper

	/// <summary>
	/// Presents a wrapper-side digest through the library methods, converting the MD5 in the
	/// direction opposite to Wrapper.
	/// </summary>
	private class Unwrapper : global::com.quavavio.starteam.FileDigest
	{
		private FileDigest m_arg = null;
		public Unwrapper(FileDigest arg) { m_arg = arg; }

		public global::com.quavavio.util.MD5 getFileMD5()
		{
			return (global::com.quavavio.util.MD5)m_arg.FileMD5;
		}

		public void setFileMD5(global::com.quavavio.util.MD5 value)
		{
			m_arg.FileMD5 = new Elrevia.StarTeam.Util.MD5(value);
		}

		public double getFileTime()
		{
			return m_arg.FileTime;
		}

		public void setFileTime(double value)
		{
			m_arg.FileTime = value;
		}

		public long getFileSize()
		{
			return m_arg.FileSize;
		}

		public void setFileSize(long value)
		{
			m_arg.FileSize = value;
		}
	} // Unwrapper
	
	/// <summary>
	/// These are explicit implementations, so the members are reachable only through the matching
	/// interface and never clash by name on the adapter itself.
	/// </summary>
	Elrevia.StarTeam.Util.MD5 FileDigest.FileMD5
	{
		get { return this.m_out.FileMD5; }
		set { this.m_out.FileMD5 = value; }
	}

	double FileDigest.FileTime
	{
		get { return this.m_out.FileTime; }
		set { this.m_out.FileTime = value; }
	}

	long FileDigest.FileSize
	{
		get { return this.m_out.FileSize; }
		set { this.m_out.FileSize = value; }
	}

	global::com.quavavio.util.MD5 global::com.quavavio.starteam.FileDigest.getFileMD5()
	{
		return this.m_in.getFileMD5();
	}

	void global::com.quavavio.starteam.FileDigest.setFileMD5(global::com.quavavio.util.MD5 value)
	{
		this.m_in.setFileMD5(value);
	}

	double global::com.quavavio.starteam.FileDigest.getFileTime()
	{
		return this.m_in.getFileTime();
	}

	void global::com.quavavio.starteam.FileDigest.setFileTime(double value)
	{
		this.m_in.setFileTime(value);
	}

	long global::com.quavavio.starteam.FileDigest.getFileSize()
	{
		return this.m_in.getFileSize();
	}

	void global::com.quavavio.starteam.FileDigest.setFileSize(long value)
	{
		this.m_in.setFileSize(value);
	}


	private com.quavavio.starteam.FileDigest m_in = null;
	private FileDigest m_out = null;
}
}
