/*
 * Lists the links of the item that a LinkReader is attached to. push sends that item's ID and a
 * zero time. pop reads a count and then asks the reader to parse each link in turn, collecting the
 * links in a Vector.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using java.util;


namespace com.quavavio.starteam
{
	internal class CmdGetLinks : CommandMacro
	{
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private Vector m_links;
		private LinkReader m_reader;

		public CmdGetLinks(LinkReader m)
		{
			InitBlock();
			m_reader = m;
		}

		public virtual Vector getLinks()
		{
			return m_links;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
			// The list is reset in push, not in pop, so each push starts an empty list; pop needs
			// push to have run first, or m_links is still null.
			m_links = new Vector();
			cmd.writeInt(m_reader.getItem().getItemID());
			cmd.writeTime(0.0);
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			int count = cmd.readInt();

			for (int i = 0; i < count; i++)
			{
				m_links.addElement((object) m_reader.readLink(cmd));
			}
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void InitBlock()
		{
			this.m_links = null;
			this.m_reader = null;
		}
	}
}
