/*
 * Models links between items, a log-line formatter and small value holders. A Link owns two
 * LinkEndpoint objects, one for the parent item and one for the child. Pinning or unpinning
 * replaces an endpoint and raises an update flag. update and delete hand the link to the Server as
 * a one-element Vector. LinkReader builds a Link from a Command stream, reading fields in a fixed
 * order and attaching both endpoints at the end. LogLine.format sets its column widths, builds a
 * padded header, then word-wraps the header plus the comment through commentString, insertWord and
 * split, which share position state through one-element arrays.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	[JavaFlags(0x20)]internal partial class Label_Repository
	{
		private bool m_bIncludeDeleted;

		/// <summary>
		/// initMembers runs first so the assignments below override its defaults.
		/// </summary>
		public Label_Repository(View view, bool bIncludeDeleted)
		{
			initMembers();
			m_view = view;
			m_bIncludeDeleted = bIncludeDeleted;
		}

		public virtual com.quavavio.starteam.View getView()
		{
			return m_view;
		}

		public virtual bool includeDeleted()
		{
			return m_bIncludeDeleted;
		}

		/// <summary>
		/// Sets field defaults. Constructors call it before anything else, so any value a
		/// constructor assigns afterwards wins.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]private void initMembers()
		{
			m_view = null;
			m_bIncludeDeleted = false;
		}

		/// <summary>
		/// Calls ObjectImpl.clone(this) for Java clone behaviour, then returns the shallow copy
		/// from the base MemberwiseClone, so reference fields are shared with the original.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Delegates to ObjectImpl.jloToString to produce the Java-style default object string.
		/// </summary>
		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}

	/// <summary>
	/// Holds two byte arrays passed to the internal constructor. The getters return the same array
	/// references, so a caller that changes an array changes this object's contents.
	/// </summary>
	public class LicenseUsage
	{
		private sbyte[] m_formatted;
		private sbyte[] m_encrypted;
		[JavaFlags(0)]internal LicenseUsage(sbyte[] formatted, sbyte[] encrypted)
		{
			m_formatted = formatted;
			m_encrypted = encrypted;
		}

		public virtual sbyte[] getFormattedReport()
		{
			return m_formatted;
		}

		public virtual sbyte[] getEncryptedReport()
		{
			return m_encrypted;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}

	public partial class Link
	{
		[JavaFlags(26)]private static string EMPTY;
		/// <summary>
		/// Revisions given at construction, or -1 from initMembers when none was given (the
		/// two-item constructor passes -1).
		/// </summary>
		[JavaFlags(0)]internal int m_nFirstParentRevision;
		[JavaFlags(0)]internal int m_nFirstChildRevision;
		/// <summary>
		/// setComment sets this only when the comment actually changes. The two pin flags are set
		/// by every pin or unpin call.
		/// </summary>
		[JavaFlags(0)]internal bool m_bUpdateComment;
		[JavaFlags(0)]internal bool m_bUpdateParentPin;
		[JavaFlags(0)]internal bool m_bUpdateChildPin;
		[JavaFlags(0)]internal int m_createdUserID;
		/// <summary>
		/// Set directly by LinkReader.readLink from the stream; links built through the public
		/// constructors keep the initMembers defaults.
		/// </summary>
		[JavaFlags(0)]internal com.quavavio.util.OLEDate m_createdTime;
		[JavaFlags(0)]internal string m_comment;
		/// <summary>
		/// -1 unless readLink finds the command supports the extra field; returned by
		/// getParentFolderItemID.
		/// </summary>
		[JavaFlags(0)]internal int m_folderItemID;
		private Server m_server;
		private int m_ID;
		private LinkEndpoint m_parent;
		private LinkEndpoint m_child;
		/// <summary>
		/// Used by LinkReader: m_parent and m_child stay null here until setParentEndpoint and
		/// setChildEndpoint are called, as readLink does at its end.
		/// </summary>
		[JavaFlags(0)]internal Link(com.quavavio.starteam.Item item, com.quavavio.starteam.Server server, com.quavavio.starteam.View view)
		{
			initMembers();
			m_parentItem = item;
			m_server = server;
			m_view = view;
		}

		/// <summary>
		/// Passes -1 for both revisions, so neither endpoint gets an object ID and both start
		/// unpinned.
		/// </summary>
		public Link(com.quavavio.starteam.Item parent, com.quavavio.starteam.Item child) : this(parent, -1, child, -1)
		{
		}

		/// <summary>
		/// Builds both endpoints from the items. Each endpoint gets revision number -1 and an empty
		/// dot notation, so it is unpinned even when a revision is given. The revision only decides
		/// whether the item's object ID is kept. Example: parentRevision 3 stores
		/// parent.getObjectID() and m_nFirstParentRevision = 3, yet isPinned() on the parent
		/// endpoint returns false.
		/// </summary>
		public Link(com.quavavio.starteam.Item parent, int parentRevision, com.quavavio.starteam.Item child, int childRevision)
		{
			initMembers();
			// m_server must be set before the endpoints are built, because getParentFolderID reads
			// property names from it.
			m_server = parent.getServer();
			m_view = parent.getView();
			m_parentItem = parent;
			m_childItem = child;
			m_nFirstParentRevision = parentRevision;
			m_nFirstChildRevision = childRevision;
			int parentObjectID = parentRevision != -1 ? parent.getObjectID() : -1;
			string parentDotNotation = "";
			m_parent = new LinkEndpoint(this, parent.getType(), parent.getItemID(), parentObjectID, -1, parentDotNotation, parent.getView().getViewID(), getParentFolderID(parent));
			int childObjectID = childRevision != -1 ? child.getObjectID() : -1;
			string childDotNotation = "";
			m_child = new LinkEndpoint(this, child.getType(), child.getItemID(), childObjectID, -1, childDotNotation, child.getView().getViewID(), getParentFolderID(child));
		}

		/// <summary>
		/// Starts unpinned through the delegated constructor. It then applies a non-empty comment
		/// and pins each requested end to the same item, taking that item's current object ID,
		/// revision number and dot notation.
		/// </summary>
		[Obsolete] public Link(com.quavavio.starteam.Item parent, bool bPinParent, com.quavavio.starteam.Item child, bool bPinChild, string comment) : this(parent, -1, child, -1)
		{
			// An empty comment is skipped, so m_comment keeps its "" default and the comment flag
			// stays false.
			if (!com.ms.vjsharp.lang.StringImpl.equals(comment, ""))
			{
				this.setComment(comment);
			}

			if (bPinParent)
			{
				this.pinParent(parent);
			}

			if (bPinChild)
			{
				this.pinChild(child);
			}
		}

		public virtual com.quavavio.starteam.LinkEndpoint getParentEndpoint()
		{
			return m_parent;
		}

		/// <summary>
		/// Replaces the endpoint without touching the pin update flags, unlike pinParent and
		/// unpinParent.
		/// </summary>
		[JavaFlags(0)]internal virtual void setParentEndpoint(com.quavavio.starteam.LinkEndpoint parent)
		{
			m_parent = parent;
		}

		public virtual com.quavavio.starteam.LinkEndpoint getChildEndpoint()
		{
			return m_child;
		}

		[JavaFlags(0)]internal virtual void setChildEndpoint(com.quavavio.starteam.LinkEndpoint child)
		{
			m_child = child;
		}

		public virtual int getID()
		{
			return m_ID;
		}

		[JavaFlags(0)]internal virtual void setID(int id)
		{
			m_ID = id;
		}

		public virtual int getParentFolderItemID()
		{
			return m_folderItemID;
		}

		public virtual com.quavavio.util.OLEDate getCreatedTime()
		{
			return m_createdTime;
		}

		public virtual int getCreatedUserID()
		{
			return m_createdUserID;
		}

		public virtual com.quavavio.starteam.View getView()
		{
			return m_view;
		}

		public virtual com.quavavio.starteam.Server getServer()
		{
			return m_server;
		}

		public virtual string getComment()
		{
			return m_comment;
		}

		/// <summary>
		/// Compares by value through StringImpl.equals, so setting the same text again leaves
		/// m_bUpdateComment unchanged.
		/// </summary>
		public virtual void setComment(string comment)
		{
			if (!com.ms.vjsharp.lang.StringImpl.equals(m_comment, comment))
			{
				m_comment = comment;
				m_bUpdateComment = true;
			}
		}

		/// <summary>
		/// Resolves against this link's view. An unpinned endpoint gives the view's disembodied
		/// item; a pinned one searches history and may return null.
		/// </summary>
		public virtual com.quavavio.starteam.Item resolveParent()
		{
			return this.getParentEndpoint().resolve(this.getView());
		}

		public virtual com.quavavio.starteam.Item resolveChild()
		{
			return this.getChildEndpoint().resolve(this.getView());
		}

		/// <summary>
		/// Returns -1 for a disembodied item or one with no parent folder. Otherwise it reads the
		/// folder's OBJECT_ID property, using the server's property names, and unboxes it from
		/// java.lang.Integer.
		/// </summary>
		[JavaFlags(0)]internal virtual int getParentFolderID(com.quavavio.starteam.Item i)
		{
			if (i.isDisembodied())
			{
				return -1;
			}

			return i.getParentFolder() != null ? ((java.lang.Integer)i.getParentFolder().@get(m_server.getPropertyNames().OBJECT_ID)).intValue() : -1;
		}

		/// <summary>
		/// The endpoint is replaced, not edited. Type, item ID, view ID and folder object ID carry
		/// over from the old endpoint, while object ID, revision number and dot notation come from
		/// newParent. As a result, isPinned follows newParent's revision number.
		/// </summary>
		public virtual void pinParent(com.quavavio.starteam.Item newParent)
		{
			m_bUpdateParentPin = true;
			m_parent = new LinkEndpoint(this, m_parent.getType(), m_parent.getItemID(), newParent.getObjectID(), newParent.getRevisionNumber(), newParent.getDotNotation(), m_parent.getViewID(), m_parent.getFolderObjectID());
		}

		/// <summary>
		/// Revision -1 and an empty dot notation make isPinned false, so resolve returns the
		/// disembodied item instead of searching history.
		/// </summary>
		public virtual void unpinParent()
		{
			m_bUpdateParentPin = true;
			m_parent = new LinkEndpoint(this, m_parent.getType(), m_parent.getItemID(), -1, -1, "", m_parent.getViewID(), m_parent.getFolderObjectID());
		}

		/// <summary>
		/// Same as pinParent for the child end; it sets m_bUpdateChildPin.
		/// </summary>
		public virtual void pinChild(com.quavavio.starteam.Item newChild)
		{
			m_bUpdateChildPin = true;
			m_child = new LinkEndpoint(this, m_child.getType(), m_child.getItemID(), newChild.getObjectID(), newChild.getRevisionNumber(), newChild.getDotNotation(), m_child.getViewID(), m_child.getFolderObjectID());
		}

		/// <summary>
		/// Same as unpinParent for the child end.
		/// </summary>
		public virtual void unpinChild()
		{
			m_bUpdateChildPin = true;
			m_child = new LinkEndpoint(this, m_child.getType(), m_child.getItemID(), -1, -1, "", m_child.getViewID(), m_child.getFolderObjectID());
		}

		/// <summary>
		/// Wraps this link in a one-element Vector because Server.deleteItems takes a collection.
		/// </summary>
		public virtual void delete()
		{
			java.util.Vector items = new java.util.Vector();
			items.addElement(this);
			m_server.deleteItems(items);
		}

		/// <summary>
		/// Sends this link to the server through putItems as a one-element Vector, the same way
		/// delete does.
		/// </summary>
		public virtual void update()
		{
			java.util.Vector items = new java.util.Vector();
			items.addElement(this);
			m_server.putItems(items);
		}

		/// <summary>
		/// Creates or refreshes a link with both ends pinned to the given items. At server revision
		/// level 83 or above, creation goes through PutMethods.createNewLink, which is passed
		/// updateExistingLink. Below that level, it optionally reuses a link found on the parent
		/// and then pins and updates it locally.
		/// </summary>
		public static com.quavavio.starteam.Link linkAndPin(com.quavavio.starteam.Item parent, com.quavavio.starteam.Item child, string comment, bool updateExistingLink)
		{
			com.quavavio.starteam.Link link = null;
			// The obsolete constructor pins both ends to parent and child and sets a non-empty
			// comment before the link is handed on.
			if (parent.getServer().getRevisionLevel() >= 83)
			{
				link = new com.quavavio.starteam.Link(parent, true, child, true, comment);
				PutMethods.createNewLink(link, true, updateExistingLink);
			}
			else
			{
				if (updateExistingLink)
				{
					int childItemID = child.getItemID();
					com.quavavio.starteam.Link[] links = parent.getServer().findLinks(parent);
					// Takes the first match in the order findLinks returns; later links with the
					// same child item ID are ignored.
					for (int index = 0; index < links.Length; index++)
					{
						// An existing link counts as a match when the child's item ID appears at
						// its child end, so each endpoint is pinned to the item it holds.
						if (childItemID == links[index].getChildEndpoint().getItemID())
						{
							link = links[index];
							break;
						}
					}

				}

				// Reached when updateExistingLink is false or no link matched, so a fresh unpinned
				// link is built.
				if (link == null)
				{
					link = new com.quavavio.starteam.Link(parent, child);
				}

				// Pinning replaces each endpoint from the given item. The end state is therefore
				// both ends pinned to parent and child with both pin flags set, whether the link
				// was reused or new.
				link.unpinParent();
				link.unpinChild();
				link.pinParent(parent);
				link.pinChild(child);
				// For a reused link the comment flag is raised only if the new comment differs
				// from the stored one.
				link.setComment(comment);
				link.update();
			}

			return link;
		}

		/// <summary>
		/// Writes one "name: value" line per field, using the platform line separator. The line
		/// labelled m_itemStore prints m_server. The endpoint dumps are nested with one tab, and no
		/// separator follows the child block.
		/// </summary>
		public virtual string toDebugString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer(200);
			string eol = java.lang.System.getProperty("line.separator");
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_ID: ").append(m_ID).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_view: ").append(m_view).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_createdUserID: ").append(m_createdUserID).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_createdTime: ").append(m_createdTime).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_itemStore: ").append(m_server).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_comment: ").append(m_comment).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_parent: ").append(eol).ToString()).append(com.quavavio.util.Indent.withTabs(m_parent.toDebugString(), 1)).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_child: ").append(eol).ToString()).append(com.quavavio.util.Indent.withTabs(m_child.toDebugString(), 1)).ToString());
			return buffer.ToString();
		}

		/// <summary>
		/// A value of -1 marks unset IDs and revisions. The comment starts as "", so setComment("")
		/// does not raise the update flag.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]private void initMembers()
		{
			m_nFirstParentRevision = -1;
			m_nFirstChildRevision = -1;
			m_bUpdateComment = false;
			m_bUpdateParentPin = false;
			m_bUpdateChildPin = false;
			m_comment = "";
			m_folderItemID = -1;
			m_ID = -1;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}

	public partial class LinkEndpoint
	{
		/// <summary>
		/// Owning link; getItem uses that link's view.
		/// </summary>
		private Link m_parentLink;
		private int m_VMID;
		private int m_objectID;
		/// <summary>
		/// -1 means unpinned, since isPinned checks only this field.
		/// </summary>
		private int m_revisionNumber;
		private string m_dotNotation;
		private int m_viewID;
		private int m_folderObjectID;
		/// <summary>
		/// Reports through Assert.internalError a null link, type or dot notation, or an item or
		/// view ID of -1. Object ID, revision and folder object ID may be -1. Every field is
		/// assigned after the checks.
		/// </summary>
		[JavaFlags(0)]internal LinkEndpoint(Link parentLink, Type type, int vmid, int objectID, int revisionNumber, string dotNotation, int viewID, int folderObjectID)
		{
			initMembers();
			if (parentLink == null)
			{
				com.quavavio.util.Assert.internalError("LinkEndpoint.LinkEndpoint(), parentLink=null");
			}

			if (type == null)
			{
				com.quavavio.util.Assert.internalError("LinkEndpoint.LinkEndpoint(), type=null");
			}

			if (vmid == -1)
			{
				com.quavavio.util.Assert.internalError("LinkEndpoint.LinkEndpoint(), vmid=-1");
			}

			if (dotNotation == null)
			{
				com.quavavio.util.Assert.internalError("LinkEndpoint.LinkEndpoint(), dotNotation=null");
			}

			if (viewID == -1)
			{
				com.quavavio.util.Assert.internalError("LinkEndpoint.LinkEndpoint(), viewID=-1");
			}

			m_parentLink = parentLink;
			m_type = type;
			m_VMID = vmid;
			m_objectID = objectID;
			m_revisionNumber = revisionNumber;
			m_dotNotation = dotNotation;
			m_viewID = viewID;
			m_folderObjectID = folderObjectID;
		}

		public virtual com.quavavio.starteam.Type getType()
		{
			return m_type;
		}

		public virtual int getItemID()
		{
			return m_VMID;
		}

		public virtual int getObjectID()
		{
			return m_objectID;
		}

		public virtual int getRevisionNumber()
		{
			return m_revisionNumber;
		}

		public virtual string getDotNotation()
		{
			return m_dotNotation;
		}

		public virtual int getViewID()
		{
			return m_viewID;
		}

		public virtual int getFolderObjectID()
		{
			return m_folderObjectID;
		}

		/// <summary>
		/// Depends on the revision number alone; object ID and dot notation are not consulted.
		/// </summary>
		public virtual bool isPinned()
		{
			return this.getRevisionNumber() != -1;
		}

		/// <summary>
		/// Looks up the item through the owning link's view rather than m_viewID, and returns the
		/// disembodied item whether or not the endpoint is pinned.
		/// </summary>
		public virtual com.quavavio.starteam.Item getItem()
		{
			return m_parentLink.getView().getDisembodiedItem(m_VMID, m_type);
		}

		/// <summary>
		/// Unpinned: returns v's disembodied item. Pinned: scans v's history for this item ID and
		/// type and returns the first entry whose dot notation equals the stored one, or null if
		/// none match. Example: a stored "1.3" returns the history item whose getDotNotation() is
		/// "1.3".
		/// </summary>
		[JavaFlags(0)]internal virtual com.quavavio.starteam.Item resolve(com.quavavio.starteam.View v)
		{
			int itemID = this.getItemID();
			com.quavavio.starteam.Type type = this.getType();
			if (!this.isPinned())
			{
				return v.getDisembodiedItem(itemID, type);
			}

			com.quavavio.starteam.Item result = null;
			string dotNotation = this.getDotNotation();
			com.quavavio.starteam.Item[] history = v.getHistoryForItemID(itemID, type);
			for (int count = history.Length, index = 0; index < count; index++)
			{
				com.quavavio.starteam.Item item = history[index];
				if (com.ms.vjsharp.lang.StringImpl.equals(dotNotation, item.getDotNotation()))
				{
					result = item;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// m_isPinned is computed by isPinned() rather than read from a field.
		/// </summary>
		public virtual string toDebugString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer(200);
			string eol = java.lang.System.getProperty("line.separator");
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_isPinned: ").append(this.isPinned()).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_type: ").append(m_type).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_VMID: ").append(m_VMID).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_objectID: ").append(m_objectID).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_revisionNumber: ").append(m_revisionNumber).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_dotNotation: ").append(m_dotNotation).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_viewID: ").append(m_viewID).ToString()).append(eol).ToString());
			buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("m_folderObjectID: ").append(m_folderObjectID).ToString()).append(eol).ToString());
			return buffer.ToString();
		}

		/// <summary>
		/// Both defaults are overwritten by the constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]private void initMembers()
		{
			m_viewID = -1;
			m_folderObjectID = -1;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}

	[JavaFlags(0x20)]internal partial class LinkReader
	{
		/// <summary>
		/// The item given here becomes the parent end of each link read, and also supplies the
		/// link's server and view.
		/// </summary>
		public LinkReader(com.quavavio.starteam.Item item)
		{
			initMembers();
			m_item = item;
		}

		public virtual com.quavavio.starteam.Item getItem()
		{
			return m_item;
		}

		/// <summary>
		/// Reads the link in a fixed stream order: ID, creating user, time, then the parent's
		/// object ID, revision and dot notation. Next come the child's view ID, an optional folder
		/// item ID, folder object ID, item ID, class ID, object ID, revision, two skipped strings
		/// and dot notation, and finally the comment. Moving or dropping any read shifts every
		/// later field.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]public virtual com.quavavio.starteam.Link readLink(com.quavavio.starteam.vts.comm.Command cmd)
		{
			com.quavavio.starteam.Link link = new com.quavavio.starteam.Link(m_item, m_item.getServer(), m_item.getView());
			link.setID(cmd.readInt());
			link.m_createdUserID = cmd.readInt();
			link.m_createdTime = new com.quavavio.util.OLEDate(cmd.readTime());
			int objectID = cmd.readInt();
			int revisionNumber = cmd.readInt();
			string dotNotation = cmd.readString();
			// The parent end's folder comes from the local item, not the stream; it is -1 when the
			// item has no parent folder.
			com.quavavio.starteam.Folder parentFolder = m_item.getParentFolder();
			int folderObjectID = parentFolder == null ? -1 : parentFolder.getInt(m_item.getPropertyNames().OBJECT_ID);
			com.quavavio.starteam.LinkEndpoint parentEndpoint = new com.quavavio.starteam.LinkEndpoint(link, m_item.getType(), m_item.getItemID(), objectID, revisionNumber, dotNotation, m_item.getView().getViewID(), folderObjectID);
			int childViewID = cmd.readInt();
			// The folder item ID is in the stream only when the command supports (short)100 at
			// "1.16"; skipping the read otherwise keeps later fields aligned.
			if (cmd.supports((short)100, "1.16"))
			{
				link.m_folderItemID = cmd.readInt();
			}

			// The variable is reused: from here it holds the child end's folder object ID.
			folderObjectID = cmd.readInt();
			int childItemID = cmd.readInt();
			com.quavavio.starteam.Type childType = m_item.getServer().typeForClassID(cmd.readInt());
			objectID = cmd.readInt();
			revisionNumber = cmd.readInt();
			// Both strings are read only to advance past them.
			cmd.readString();
			cmd.readString();
			dotNotation = cmd.readString();
			com.quavavio.starteam.LinkEndpoint childEndpoint = new com.quavavio.starteam.LinkEndpoint(link, childType, childItemID, objectID, revisionNumber, dotNotation, childViewID, folderObjectID);
			// Assigned directly rather than through setComment, so a freshly read link has no
			// pending comment update.
			link.m_comment = cmd.readString();
			// Endpoints are attached last; until here the link built by the internal constructor
			// has null endpoints.
			link.setParentEndpoint(parentEndpoint);
			link.setChildEndpoint(childEndpoint);
			return link;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]private void initMembers()
		{
			m_item = null;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}

	public class LogLine
	{
		[JavaFlags(26)]private static string EMPTY_STRING;
		[JavaFlags(26)]private static string TAB;
		[JavaFlags(26)]private static string SPACE;
		[JavaFlags(26)]private static string CR;
		[JavaFlags(26)]private static string LF;
		[JavaFlags(26)]private static string WHITE;
		private int m_Version;
		private string m_ViewName;
		private string m_Dot;
		private com.quavavio.util.OLEDate m_Date;
		private string m_Author;
		private string m_Comment;
		/// <summary>
		/// Defaults from initMembers: 80 total, with columns of 5, 10, 12 and 15. format picks the
		/// date width (21 for UTC, 23 for local) and derives the two comment widths on each call.
		/// </summary>
		private int m_nMaxColumnWidth;
		private int m_nVersionWidth;
		private int m_nViewWidth;
		private int m_nDotWidth;
		private int m_nDateWidth;
		private int UTC_DATE_WIDTH;
		private int LOCAL_DATE_WIDTH;
		private int m_nAuthorWidth;
		private int m_firstCommentWidth;
		private int m_restCommentWidth;
		public LogLine(int version, string viewName, string dotNotation, com.quavavio.util.OLEDate date, string author, string comment)
		{
			initMembers();
			m_Version = version;
			m_ViewName = viewName;
			m_Dot = dotNotation;
			m_Date = date;
			m_Author = author;
			m_Comment = comment;
		}

		/// <summary>
		/// Continuation lines start this many spaces after the prefix: 1 + 5 = 6 with the defaults.
		/// </summary>
		private int commentIndent()
		{
			return 1 + m_nVersionWidth;
		}

		private int allWidths()
		{
			return 1 + m_nVersionWidth + m_nViewWidth + m_nDotWidth + m_nDateWidth + m_nAuthorWidth;
		}

		/// <summary>
		/// Overwrites the per-call widths, then joins the prefix, a space, the wrapped
		/// header-plus-comment text and eol. Example: prefix "//" gives a first-line width of 80 -
		/// 3 = 77 and later widths of 80 - (1 + 2 + 6) = 71. A prefix long enough to make either
		/// width negative clamps it to 0.
		/// </summary>
		[JavaFlags(0)]internal virtual string format(string prefix, string eol, bool utcDates)
		{
			m_nDateWidth = !utcDates ? LOCAL_DATE_WIDTH : UTC_DATE_WIDTH;
			m_firstCommentWidth = m_nMaxColumnWidth - (com.ms.vjsharp.lang.StringImpl.length(prefix) + 1);
			if (m_firstCommentWidth < 0)
			{
				m_firstCommentWidth = 0;
			}

			m_restCommentWidth = m_nMaxColumnWidth - (1 + com.ms.vjsharp.lang.StringImpl.length(prefix) + this.commentIndent());
			if (m_restCommentWidth < 0)
			{
				m_restCommentWidth = 0;
			}

			int prefixLength = com.ms.vjsharp.lang.StringImpl.length(prefix);
			java.lang.StringBuffer header = new java.lang.StringBuffer(m_nMaxColumnWidth);
			// pad only adds spaces, so a value longer than its column pushes later columns right
			// instead of being cut.
			header.append(this.pad(java.lang.Integer.toString(m_Version), m_nVersionWidth));
			header.append(this.pad(m_ViewName, m_nViewWidth));
			header.append(this.pad(m_Dot, m_nDotWidth));
			header.append(this.dateString(utcDates));
			header.append(this.pad(m_Author, m_nAuthorWidth));
			header.append(" ");
			java.lang.StringBuffer line = new java.lang.StringBuffer(m_nMaxColumnWidth);
			line.append(prefix);
			line.append(" ");
			line.append(this.commentString(header.ToString(), prefixLength, prefix, eol));
			line.append(eol);
			return line.ToString();
		}

		/// <summary>
		/// Depends on m_nDateWidth, so it must run after format has set that width.
		/// </summary>
		private string dateString(bool utcDates)
		{
			string date = com.quavavio.starteam.BaseKeywords.formatDate(m_Date, utcDates);
			return this.pad(date, m_nDateWidth);
		}

		/// <summary>
		/// True only for a one-character string that is CR or LF; a longer string containing one
		/// gives false.
		/// </summary>
		private bool isCR(string str)
		{
			string chars = "\r\n";
			if (com.ms.vjsharp.lang.StringImpl.length(str) == 1 && com.ms.vjsharp.lang.StringImpl.indexOf(chars, com.ms.vjsharp.lang.StringImpl.charAt(str, 0)) != -1)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Trims trailing spaces, then starts a new line with the prefix and blankWidth spaces.
		/// Unlike the first line, no separate space follows the prefix.
		/// </summary>
		private void addEOL(java.lang.StringBuffer buff, int blankWidth, string prefix, string eol)
		{
			this.trim(buff);
			buff.append(eol);
			buff.append(prefix);
			for (int i = 0; i < blankWidth; i++)
			{
				buff.append(" ");
			}
		}

		/// <summary>
		/// Removes trailing spaces only; tabs and other whitespace stay.
		/// </summary>
		private void trim(java.lang.StringBuffer buff)
		{
			char space = ' ';
			while (buff.charAt(buff.length() - 1) == space)
			{
				buff.setLength(buff.length() - 1);
			}
		}

		private bool isWhite(string str)
		{
			string chars = " \t\r\n";
			if (com.ms.vjsharp.lang.StringImpl.length(str) == 1 && com.ms.vjsharp.lang.StringImpl.indexOf(chars, com.ms.vjsharp.lang.StringImpl.charAt(str, 0)) != -1)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The tokenizer returns the delimiter characters as tokens too, so each whitespace
		/// character arrives on its own, and last tracks the previous token for CR-LF handling.
		/// Position and width are one-element arrays so insertWord can update them across calls.
		/// The first line uses m_firstCommentWidth until the first break.
		/// </summary>
		private string commentString(string header, int prefixlen, string prefix, string eol)
		{
			string fullText = new java.lang.StringBuffer().append(header).append(m_Comment).ToString();
			java.util.StringTokenizer tokens = new java.util.StringTokenizer(fullText, WHITE, true);
			java.lang.StringBuffer buffer = new java.lang.StringBuffer(com.ms.vjsharp.lang.StringImpl.length(fullText));
			int indent = this.commentIndent();
			int[] maxWidth = new int[1];
			maxWidth[0] = m_firstCommentWidth;
			int[] position = new int[1];
			position[0] = 0;
			string last = null;
			string next = null;
			while (tokens.hasMoreTokens())
			{
				last = next;
				next = tokens.nextToken();
				this.insertWord(buffer, next, last, prefix, indent, eol, position, maxWidth);
			}

			return buffer.ToString();
		}

		/// <summary>
		/// CR always breaks the line; LF breaks unless the previous token was CR, so CR-LF yields
		/// one break. Tabs become spaces, and a space at the start of a line (position 0) is
		/// dropped. After any break the width becomes m_restCommentWidth.
		/// </summary>
		private void insertWord(java.lang.StringBuffer buff, string next, string last, string prefix, int blankwidth, string eol, int[] position, int[] maxWidth)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals(next, "\r"))
			{
				this.addEOL(buff, blankwidth, prefix, eol);
				maxWidth[0] = m_restCommentWidth;
				position[0] = 0;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals(next, "\n"))
			{
				if (!com.ms.vjsharp.lang.StringImpl.equals("\r", last))
				{
					this.addEOL(buff, blankwidth, prefix, eol);
					maxWidth[0] = m_restCommentWidth;
					position[0] = 0;
				}

			}
			else
			{
				if (com.ms.vjsharp.lang.StringImpl.equals("\t", next))
				{
					next = " ";
				}

				if (position[0] != 0 || !com.ms.vjsharp.lang.StringImpl.equals(" ", next))
				{
					string remaining = next;
					string part = "";
					string[] parts = new string[2];
					int available;
					// Example: width 77, position 70, word of length 10 gives available 7. split
					// returns an empty part, so the word moves whole to a new line at position 10.
					// A 100-character word with available 7 instead puts 6 characters here and
					// continues on new lines of width 71.
					while (com.ms.vjsharp.lang.StringImpl.length(remaining) > 0)
					{
						available = maxWidth[0] - position[0];
						if (available < 0)
						{
							available = 0;
						}

						this.split(remaining, available, maxWidth[0], parts);
						part = parts[0];
						remaining = parts[1];
						if (com.ms.vjsharp.lang.StringImpl.length(part) > 0)
						{
							buff.append(part);
							position[0] = position[0] + com.ms.vjsharp.lang.StringImpl.length(part);
							if (com.ms.vjsharp.lang.StringImpl.length(remaining) > 0)
							{
								this.addEOL(buff, blankwidth, prefix, eol);
								maxWidth[0] = m_restCommentWidth;
								position[0] = 0;
							}

						}
						else
						{
							this.addEOL(buff, blankwidth, prefix, eol);
							maxWidth[0] = m_restCommentWidth;
							buff.append(remaining);
							position[0] = com.ms.vjsharp.lang.StringImpl.length(remaining);
							remaining = "";
						}

					}
				}

			}
		}

		/// <summary>
		/// A word fits only if its length is strictly less than available, so one exactly filling
		/// the space moves on. A word is cut only when it exceeds max, or its leftover after
		/// cutting would, and available is non-zero. The cut keeps available - 1 characters;
		/// otherwise the whole text goes to the next line.
		/// </summary>
		private void split(string text, int available, int max, string[] values)
		{
			int length = com.ms.vjsharp.lang.StringImpl.length(text);
			if (length < available)
			{
				values[0] = text;
				values[1] = "";
			}
			else if (available != 0 && (length - available > max || length > max))
			{
				values[0] = com.ms.vjsharp.lang.StringImpl.substring(text, 0, available - 1);
				values[1] = com.ms.vjsharp.lang.StringImpl.substring(text, available - 1);
			}
			else
			{
				values[0] = "";
				values[1] = text;
			}
		}

		/// <summary>
		/// Appends spaces up to max and never truncates; a string already at or beyond max is
		/// returned unchanged.
		/// </summary>
		private string pad(string str, int max)
		{
			int length = com.ms.vjsharp.lang.StringImpl.length(str);
			java.lang.StringBuffer buffer = new java.lang.StringBuffer(str);
			for (int i = 0; i < max - length; i++)
			{
				buffer.append(" ");
			}

			return buffer.ToString();
		}

		/// <summary>
		/// Writes the fields in a fixed element order with "\n" line ends and an eight-space
		/// indent, whatever the platform separator. Text values go through XMLUtils.writeEscaped,
		/// and the date is written as ISO 8601. No newline follows the closing tag.
		/// </summary>
		public virtual string toXMLString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			string eol = "\n";
			string indent = "        ";
			buffer.append(new java.lang.StringBuffer().append("<logline>").append(eol).ToString());
			buffer.append(indent);
			buffer.append("<version>");
			buffer.append(java.lang.Integer.toString(m_Version));
			buffer.append(new java.lang.StringBuffer().append("</version>").append(eol).ToString());
			buffer.append(indent);
			buffer.append("<view>");
			com.quavavio.util.XMLUtils.writeEscaped(m_ViewName, buffer);
			buffer.append(new java.lang.StringBuffer().append("</view>").append(eol).ToString());
			buffer.append(indent);
			buffer.append("<dotnotation>");
			com.quavavio.util.XMLUtils.writeEscaped(m_Dot, buffer);
			buffer.append(new java.lang.StringBuffer().append("</dotnotation>").append(eol).ToString());
			buffer.append(indent);
			buffer.append("<date>");
			com.quavavio.util.XMLUtils.writeEscaped(m_Date.toISO8601String(), buffer);
			buffer.append(new java.lang.StringBuffer().append("</date>").append(eol).ToString());
			buffer.append(indent);
			buffer.append("<author>");
			com.quavavio.util.XMLUtils.writeEscaped(m_Author, buffer);
			buffer.append(new java.lang.StringBuffer().append("</author>").append(eol).ToString());
			buffer.append(indent);
			buffer.append("<comment>");
			com.quavavio.util.XMLUtils.writeEscaped(m_Comment, buffer);
			buffer.append(new java.lang.StringBuffer().append("</comment>").append(eol).ToString());
			buffer.append("</logline>");
			return buffer.ToString();
		}

		/// <summary>
		/// Date widths are stored here but applied only when format chooses one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]private void initMembers()
		{
			m_nMaxColumnWidth = 80;
			m_nVersionWidth = 5;
			m_nViewWidth = 10;
			m_nDotWidth = 12;
			UTC_DATE_WIDTH = 21;
			LOCAL_DATE_WIDTH = 23;
			m_nAuthorWidth = 15;
			m_firstCommentWidth = 0;
			m_restCommentWidth = 0;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}

	/// <summary>
	/// Holds the index, permissions and effective entry passed to the internal constructor. They
	/// are assigned only there and exposed through getters.
	/// </summary>
	public class MatchedACE
	{
		[JavaFlags(18)]private int m_index;
		[JavaFlags(18)]private int m_permissions;
		[JavaFlags(18)]private com.quavavio.starteam.EffectiveACE m_ace;
		[JavaFlags(0)]internal MatchedACE(int index, int permissions, com.quavavio.starteam.EffectiveACE ace)
		{
			m_index = index;
			m_permissions = permissions;
			m_ace = ace;
		}

		public virtual int getPermissions()
		{
			return m_permissions;
		}

		public virtual com.quavavio.starteam.EffectiveACE getEffectiveACE()
		{
			return m_ace;
		}

		public virtual int getIndexInACL()
		{
			return m_index;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
