/*
 * Bridges the wrapper-side and library FileSyncInfo interfaces in the same way as
 * FileDigestAdapter, but read-only. One side is the constructor argument and the other is a
 * forwarding class around it, so both interfaces read the same digest and revision identifier.
 */
namespace Elrevia.StarTeam
{
public class FileSyncInfoAdapter : FileSyncInfo, global::com.quavavio.starteam.FileSyncInfo
{
	public FileSyncInfoAdapter(global::com.quavavio.starteam.FileSyncInfo arg)
	{
		m_in = arg;
		m_out = new Wrapper(arg);
	}

	public FileSyncInfoAdapter(FileSyncInfo arg)
	{
		m_in = new Unwrapper(arg);
		m_out = arg;
	}


	private class Wrapper : FileSyncInfo
	{
		private global::com.quavavio.starteam.FileSyncInfo m_arg = null;
		public Wrapper(global::com.quavavio.starteam.FileSyncInfo arg) { m_arg = arg; }

		public FileDigest FileDigest
		{
			get
			{
				// Both FileDigest types are interfaces, so this cast is a runtime reference
				// conversion. The library object must also implement the wrapper interface, as
				// FileDigestAdapter does, or an InvalidCastException is thrown; null passes
				// through as null.
				return (FileDigest)m_arg.getFileDigest();
			}
		}

		public RevisionIdentifier RevisionIdentifier
		{
			get
			{
				return (RevisionIdentifier)m_arg.getRevisionIdentifier();
			}
		}
	} // Wrapper

	private class Unwrapper : global::com.quavavio.starteam.FileSyncInfo
	{
		private FileSyncInfo m_arg = null;
		public Unwrapper(FileSyncInfo arg) { m_arg = arg; }

		public global::com.quavavio.starteam.FileDigest getFileDigest()
		{
			// The same rule applies in reverse: the wrapper-side digest must also implement the
			// library FileDigest interface.
			return (global::com.quavavio.starteam.FileDigest)m_arg.FileDigest;
		}

		public global::com.quavavio.starteam.RevisionIdentifier getRevisionIdentifier()
		{
			return (global::com.quavavio.starteam.RevisionIdentifier)m_arg.RevisionIdentifier;
		}
	} // Unwrapper
	
	FileDigest FileSyncInfo.FileDigest
	{
		get { return this.m_out.FileDigest; }
	}

	RevisionIdentifier FileSyncInfo.RevisionIdentifier
	{
		get { return this.m_out.RevisionIdentifier; }
	}

	global::com.quavavio.starteam.FileDigest global::com.quavavio.starteam.FileSyncInfo.getFileDigest()
	{
		return this.m_in.getFileDigest();
	}

	global::com.quavavio.starteam.RevisionIdentifier global::com.quavavio.starteam.FileSyncInfo.getRevisionIdentifier()
	{
		return this.m_in.getRevisionIdentifier();
	}


	private com.quavavio.starteam.FileSyncInfo m_in = null;
	private FileSyncInfo m_out = null;
}
}
