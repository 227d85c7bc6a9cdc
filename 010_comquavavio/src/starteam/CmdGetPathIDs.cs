/*
 * Resolves a list of path names to IDs on the server. push writes the name count, then each name,
 * then the case-sensitivity flag. pop reads back an int array, which getPathIDs returns, or null
 * before a reply.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdGetPathIDs : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private string[] m_PathNames;
		private int[] m_PathIDs;
		private bool m_caseSensitive;

		public CmdGetPathIDs(string[] pathNames, bool caseSensitive)
		{
			InitBlock();
			m_PathNames = pathNames;
			m_caseSensitive = caseSensitive;
		}

		public virtual int[] getPathIDs()
		{
			return m_PathIDs;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			// pathNames must not be null, because its length is read before anything is written.
			int count = m_PathNames.Length;
			cmd.writeInt(count);

			for (int i = 0; i < count; i++)
			{
				cmd.writeString(m_PathNames[i]);
			}
			cmd.writeBoolean(m_caseSensitive);
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			m_PathIDs = cmd.readIntArray();
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[JavaFlags(0x8002), EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			this.m_PathNames = null;
			this.m_PathIDs = null;
			// Case-sensitive matching is the default until the constructor sets the caller's
			// choice.
			this.m_caseSensitive = true;
		}
	}
}
