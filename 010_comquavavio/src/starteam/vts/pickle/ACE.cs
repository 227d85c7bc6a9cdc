/*
 * Holds one access-control entry as three ints (id, rights, flags) and moves lists of them over a
 * Command stream. readACL reads a count and then that many entries through readACE. writeACL
 * writes the array length and then calls each entry's write. Both therefore share one layout: a
 * count, then id, rights and flags for each entry. InitBlock zeroes the fields before the
 * constructor assigns them.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam.vts.pickle
{
	/// <summary>Access control entry. (http://support.microsoft.com/support/NT/content/whitepapers/w2298ent.asp)</summary>
	/// <remarks>Access control entry. (http://support.microsoft.com/support/NT/content/whitepapers/w2298ent.asp)</remarks>
	internal class ACE
	{
		public ACE(int id, int rights, int flags)
		{
			ACE _this = this;
			_this.InitBlock();
			m_id = id;
			m_rights = rights;
			m_flags = flags;
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static ACE readACE(Command cmd)
		{
			// The order here (id, then rights, then flags) must match write. All three are plain
			// ints, so swapping any pair would silently mix the values.
			int id = cmd.readInt();
			int rights = cmd.readInt();
			int flags = cmd.readInt();
			return new ACE(id, rights, flags);
		}

		//
		// Constants.
		//
		public const int ACCESS_DENIED = unchecked((int)(0x1));

		/// <summary>
		/// The access and audit constants are distinct single bits (0x1, 0x2, 0x10, 0x20, 0x40,
		/// 0x100), so they can be combined with OR and tested with AND.
		/// </summary>
		public const int ACCESS_GRANTED = unchecked((int)(0x2));

		//
		// Construction
		//
		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static ACE[] readACL(Command cmd)
		{
			int n = cmd.readInt();
			// A negative count raises an IOException before any entry is read. A count of zero
			// yields an empty array, not null.
			if (n < 0)
			{
				throw new java.io.IOException("ACE.readACL(), n=" + n);
			}
			System.Collections.Generic.List<ACE> list = new System.Collections.Generic.List<ACE>();
			for (int i = 0; i < n; i++)
			{
				list.Add(readACE(cmd));
			}
			return list.ToArray();
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void writeACL(ACE[] list, Command cmd)
		{
			int n = list.Length;
			cmd.writeInt(n);
			for (int i = 0; i < n; i++)
			{
				list[i].write(cmd);
			}
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void write(Command cmd)
		{
			cmd.writeInt(m_id);
			cmd.writeInt(m_rights);
			cmd.writeInt(m_flags);
		}

		public int m_id;

		public int m_rights;

		public const int AUDIT_ALL = unchecked((int)(0x10));

		public const int AUDIT_SUCCESS = unchecked((int)(0x20));

		public const int AUDIT_FAILURE = unchecked((int)(0x40));

		public const int ALARM_FAILURE = unchecked((int)(0x100));

		public int m_flags;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void InitBlock()
		{
			m_id = 0;
			m_rights = 0;
			m_flags = 0;
		}

		//
		// Misc
		//
		/// <summary>Returns a string representation of this object.</summary>
		/// <remarks>Returns a string representation of this object.</remarks>
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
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
