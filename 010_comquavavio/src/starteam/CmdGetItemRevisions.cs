/*
 * Fetches the revision history of one item, with each revision held as a set of property values.
 * The static getItemRevisions builds the command from the item's server, view, revision Type and
 * ID, executes it and returns the array that pop produced. push sends the item ID followed by the
 * view configuration. pop reads a revision count and, for each revision, a count of property ID
 * and Variant pairs.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetItemRevisions.
/// </summary>
[JavaFlags(32)]
internal partial class CmdGetItemRevisions : CmdMacroProjectSpecificCommand
{
	private ItemRevision[] m_itemRevisions;
	private Type m_type;
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			m_config = null;
			m_type = null;
			m_itemRevisions = null;
		}

	[JavaFlags(26)]
	private static CommandRoute m_route;
	private int m_itemID;
	private ViewConfiguration m_config;
	[JavaFlags(8)]
	internal static ItemRevision[] getItemRevisions(Item item)
	{
		// The revision Type is looked up by name on the server, so each ItemRevision built in pop
		// is created with that type.
		Type type = item.getServer().typeForName(item.getTypeNames().ITEM_REVISION);
		CmdGetItemRevisions cmdgetitemrevisions = new CmdGetItemRevisions(item.getServer(), item.getView(), type, item.getItemID());
		cmdgetitemrevisions.execute();
		return cmdgetitemrevisions.getItemRevisions();
	}

	[JavaFlags(0)]
	internal CmdGetItemRevisions(Server server, View view, Type type, int itemID) : base(server, view)
	{
		initFields();
		m_itemID = itemID;
		// view must not be null here, since its configuration is read at construction time; push
		// later serializes that stored configuration.
		m_config = view.getConfiguration();
		m_type = type;
	}

	[JavaFlags(0)]
	internal virtual ItemRevision[] getItemRevisions()
	{
		return m_itemRevisions;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command cmd)
	{
		cmd.writeInt(m_itemID);
		m_config.writeGuts(cmd);
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		 Vector vector = new Vector();
		// Counting down with i-- > 0 runs exactly i times, so a count of 0 yields an empty array,
		// not null. Revisions keep the order in which the reply lists them.
		for (int i = cmd.readInt(); i-- > 0;)
		{
			ItemRevision itemrevision = new ItemRevision(m_type);
			// Each revision carries its own pair count; for j = 2 the reply holds a property ID, a
			// Variant, a property ID and a Variant.
			for (int j = cmd.readInt(); j-- > 0;)
			{
				int k = cmd.readInt();
				com.quavavio.starteam.vts.pickle.Variant variant = com.quavavio.starteam.vts.pickle.Variant.read(cmd);
				itemrevision.putByPropertyID(k, variant.getData());
			}
			
			vector.addElement(itemrevision);
		}
		
		m_itemRevisions = new ItemRevision[vector.size()];
		// The Vector is copied into a typed array sized to the number of revisions read.
		vector.copyInto((System.Object[])m_itemRevisions);
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
