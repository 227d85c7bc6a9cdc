/*
 * Records one change to an item: its ID, revision, comment ID, user ID, a time as a double, path
 * revision, view ID and a dot-notation string. Values come either from a constructor or from read,
 * which builds an instance with the no-argument constructor and fills it through readGuts.
 * writeGuts emits the same eight fields in the same order, so a written record reads back field
 * for field. Only the constructors and readGuts assign fields; the getters just return them.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam.vts.pickle
{
	/// <remarks>This class is effectively immutable once it has been created.</remarks>
	internal class ChangeInfo
	{
		public ChangeInfo(int dwID, int nRevision, int dwCommentID, int dwUserID, double fTime)
		{
			ChangeInfo _this = this;
			_this.InitBlock();
			m_dwID = dwID;
			m_nRevision = nRevision;
			m_dwCommentID = dwCommentID;
			m_dwUserID = dwUserID;
			m_fTime = fTime;
			// The five-argument form has no path revision, view or dot notation, so it sets them
			// to -1, -1 and the empty string. This differs from InitBlock, which leaves path
			// revision at 0 and dot notation null.
			m_dwPathRevision = -1;
			m_dwViewID = -1;
			m_DotNotation = "";
		}

		public ChangeInfo(int dwID, int nRevision, int dwCommentID, int dwUserID, double fTime, int dwPathRevision, int dwViewID, string dotNotation)
		{
			ChangeInfo _this = this;
			_this.InitBlock();
			m_dwID = dwID;
			m_nRevision = nRevision;
			m_dwCommentID = dwCommentID;
			m_dwUserID = dwUserID;
			m_fTime = fTime;
			m_dwPathRevision = dwPathRevision;
			m_dwViewID = dwViewID;
			m_DotNotation = dotNotation;
		}

		/// <summary>
		/// Leaves every field at its InitBlock value, so dot notation is null here. read relies on
		/// this constructor and then has readGuts overwrite all eight fields.
		/// </summary>
		public ChangeInfo()
		{
			ChangeInfo _this = this;
			_this.InitBlock();
		}

		public virtual int getID()
		{
			return m_dwID;
		}

		public virtual int getRevision()
		{
			return m_nRevision;
		}

		public virtual int getCommentID()
		{
			return m_dwCommentID;
		}

		public virtual int getUserID()
		{
			return m_dwUserID;
		}

		public virtual double getTime()
		{
			return m_fTime;
		}

		public virtual int getPathRevision()
		{
			return m_dwPathRevision;
		}

		public virtual int getViewID()
		{
			return m_dwViewID;
		}

		public virtual string getDotNotation()
		{
			return m_DotNotation;
		}

		public override string ToString()
		{
			// Each field goes on its own line, using the platform line separator, after the
			// default object string.
			string NL = java.lang.System.getProperty("line.separator");
			java.lang.StringBuffer sb = new java.lang.StringBuffer(100);
			sb.append(ObjectImpl.jloToString(this) + NL);
			sb.append(" ID: " + m_dwID + NL);
			sb.append(" Revision: " + m_nRevision + NL);
			sb.append(" CommentID: " + m_dwCommentID + NL);
			sb.append(" UserID: " + m_dwUserID + NL);
			sb.append(" Time: " + m_fTime + NL);
			sb.append(" PathRevision: " + m_dwPathRevision + NL);
			sb.append(" ViewID: " + m_dwViewID + NL);
			sb.append(" DotNotation: " + m_DotNotation + NL);
			return sb.ToString();
		}

		//
		// Reading and writing.
		//
		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static ChangeInfo read(Command store)
		{
			ChangeInfo info = new ChangeInfo();
			info.readGuts(store);
			return info;
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readGuts(Command store)
		{
			m_dwID = store.readInt();
			m_nRevision = store.readInt();
			m_dwCommentID = store.readInt();
			m_dwUserID = store.readInt();
			// Time is carried with readTime and writeTime rather than as an int. The order of
			// these eight reads must stay identical to writeGuts.
			m_fTime = store.readTime();
			m_dwPathRevision = store.readInt();
			m_dwViewID = store.readInt();
			m_DotNotation = store.readString();
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeGuts(Command store)
		{
			store.writeInt(m_dwID);
			store.writeInt(m_nRevision);
			store.writeInt(m_dwCommentID);
			store.writeInt(m_dwUserID);
			store.writeTime(m_fTime);
			store.writeInt(m_dwPathRevision);
			store.writeInt(m_dwViewID);
			store.writeString(m_DotNotation);
		}

		[JavaFlags(26)]
		private static string EMPTY;

		//
		// Instance variables
		//
		private int m_dwID;

		private int m_nRevision;

		private int m_dwCommentID;

		private int m_dwUserID;

		private double m_fTime;

		private int m_dwViewID;

		private int m_dwPathRevision;

		private string m_DotNotation;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void InitBlock()
		{
			// Unset IDs use -1, the same value as CommonDBDefs.UNKNOWN_ID.
			m_dwID = -1;
			m_nRevision = 0;
			m_dwCommentID = -1;
			m_dwUserID = -1;
			m_fTime = 0d;
			m_dwViewID = -1;
			m_dwPathRevision = 0;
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
