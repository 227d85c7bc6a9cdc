/*
 * Sends locally changed objects to the server. put walks a vector in order, methodFor picks a
 * shared PutMethod by runtime type, and its execute issues server commands with the session ID,
 * the view-session ID and a class or component ID. Links, tasks and promotion models can take
 * several round trips. Links are created and then reread, task dependencies are added, updated and
 * deleted after the task itself, and promotion models are refreshed after their update. Project
 * and view objects trigger an internal error.
 */
using System;
using com.ms.win32;
using com.ms.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class PutMethods
	{
		[JavaInterface, JavaFlags(1546)]
		private interface PutMethod
		{
			void execute(Server server, object @object);
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class ItemPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				Item i = ((Item) @object);
				View view = i.getView();
				// The comment is taken off the item before the dirty check, so it is used up
				// either way. When no properties are dirty, only the revision comment is updated.
				string comment = i.unsetDirtyComment();
				if (i.isDirty())
				{
					// Only the dirty properties are sent, and the class ID is looked up by the
					// item's type name.
					CmdPutItemData cmd = new CmdPutItemData(i, i.getDirtyProperties(), comment, new TypedResource_Marshaler());
					cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), server.getClassID(i.getType().getName()));
				}
				else
				{
					i.updateRevisionComment(comment);
				}
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class FolderPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				Folder f = ((Folder) @object);
				if (f.isNew())
				{
					string defaultFragment = f.getDefaultPathFragment();
					// A new folder with a null or empty default path fragment takes its name as
					// the fragment; for example, a folder named "Docs" gets "Docs" before
					// CmdAddFolders runs.
					if (defaultFragment == null || defaultFragment.Length == 0)
					{
						f.setDefaultPathFragment(f.getName());
					}
					CmdAddFolders cmd = new CmdAddFolders(f);
					cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(f.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
				}
				else
				{
					// An existing folder sends only its dirty properties.
					CmdPutFolderData cmd = new CmdPutFolderData(f, f.getDirtyProperties(), new TypedResource_Marshaler());
					cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(f.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
				}
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class LinkPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				Link link = (Link) @object;
				// An ID of -1 marks a link that is not yet on the server. A revision level of 83
				// or higher selects the CmdPutLink2 path, called here with updateExistingLink
				// false.
				if (link.getID() == - 1)
				{
					PutMethods.createNewLink(link, server.getRevisionLevel() >= 83, false);
				}
				else
				{
					PutMethods.updateLink(link);
				}
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class PromotionModelPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				PromotionModel p = ((PromotionModel) @object);
				// The update is followed by a separate refresh command on the same view session,
				// and both commands use the PROJECT component ID.
				CmdUpdatePromotionModel cmd = new CmdUpdatePromotionModel(p);
				cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(p.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
				CmdRefreshPromotionModel cmd2 = new CmdRefreshPromotionModel(p);
				cmd2.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(p.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class ProjectPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				// A project cannot be put this way, so reaching this line is an internal error;
				// ViewPutMethod does the same for views.
				Assert.internalError("PutMethods.PROJECT.execute()");
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class TaskPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				Task t = ((Task) @object);
				View view = t.getView();
				string comment = t.unsetDirtyComment();
				if (t.isDirty())
				{
					CmdUpdateTask cmd = new CmdUpdateTask(t, t.getDirtyProperties(), comment, new TypedResource_Marshaler());
					cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), server.getClassID(t.getType().getName()));
				}
				else
				{
					t.updateRevisionComment(comment);
				}
				// Dependency changes are sent after the task itself, in the order add, update,
				// delete, all under the TASK component ID.
				TaskDependency[] predLinks = t.getNewPredecessorLinks();
				int numPreds = predLinks.Length;
				if (numPreds > 0)
				{
					for (int j = 0; j < numPreds; j++)
					{
						TaskDependency pl = predLinks[j];
						CmdAddTaskDependency cmd = new CmdAddTaskDependency(pl);
						cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), server.getComponentID(ServerComponentInfo.TASK));
						((SimpleTypedResource) pl).cacheValue(server.getPropertyNames().OBJECT_ID, new java.lang.Integer(cmd.getID()));
					}
				}
				predLinks = t.getModifiedDependencies();
				numPreds = predLinks.Length;
				if (numPreds > 0)
				{
					for (int j = 0; j < numPreds; j++)
					{
						TaskDependency pl = predLinks[j];
						CmdUpdateTaskDependency cmd = new CmdUpdateTaskDependency(pl);
						cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), server.getComponentID(ServerComponentInfo.TASK));
					}
				}
				predLinks = t.getDeletedPredecessorLinks();
				numPreds = predLinks.Length;
				if (numPreds > 0)
				{
					for (int j = 0; j < numPreds; j++)
					{
						TaskDependency pl = predLinks[j];
						// Deleting needs the dependency's object ID, read from its cached
						// OBJECT_ID value, which must be a java.lang.Integer.
						int id = ((java.lang.Integer) ((SimpleTypedResource) pl).get(server.getPropertyNames().OBJECT_ID)).intValue();
						CmdDeleteTaskDependency cmd = new CmdDeleteTaskDependency(id);
						cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), server.getComponentID(ServerComponentInfo.TASK));
					}
				}
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(32), JavaInterfaces(("1;com/quavavio/starteam/PutMethods+PutMethod;")), Inner]
		internal class ViewPutMethod : PutMethod
		{
			public virtual void execute(Server server, object @object)
			{
				Assert.internalError("PutMethods.VIEW.execute()");
			}
			[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		[JavaFlags(26)]
		private static readonly PutMethod ITEM = new PutMethods.ItemPutMethod();
		[JavaFlags(26)]
		private static readonly PutMethod FOLDER = new PutMethods.FolderPutMethod();
		[JavaFlags(26)]
		private static readonly PutMethod LINK = new PutMethods.LinkPutMethod();
		[JavaFlags(26)]
		private static readonly PutMethod PROMOTIONMODEL = new PutMethods.PromotionModelPutMethod();
		[JavaFlags(26)]
		private static readonly PutMethod PROJECT = new PutMethods.ProjectPutMethod();
		[JavaFlags(26)]
		private static readonly PutMethod TASK = new PutMethods.TaskPutMethod();
		[JavaFlags(26)]
		private static readonly PutMethod VIEW = new PutMethods.ViewPutMethod();
		[JavaFlags(8)]
		internal static void  createNewLink(Link link, bool bUseNewCreate, bool updateExistingLink)
		{
			// The server, and later the view session, both come from the link's child item.
			Server server = link.m_childItem.getServer();
			if (bUseNewCreate)
			{
				CmdPutLink2 cmd = new CmdPutLink2(link, updateExistingLink);
				cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(link.m_childItem.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
			}
			else
			{
				// The older command returns no ID. The link's comment is therefore swapped for a
				// freshly created GUID string so the new link can be found among the parent's
				// links afterwards.
				string comment = link.getComment();
				GUID guid = new GUID();
				guid.create();
				string uniqueString = guid.byteString();
				link.setComment(uniqueString);
				CmdPutLink cmd = new CmdPutLink(link);
				cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(link.m_childItem.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
				Link[] links = link.getServer().findLinks(link.m_parentItem);
				for (int i = 0; i < links.Length; i++)
				{
					// The link whose comment equals the GUID string takes its ID, gets its
					// original comment back, and has its comment and pins sent by updateLink. If
					// no link matches, the local link keeps its ID and still carries the GUID
					// string as its comment.
					if (links[i].getComment().Equals((System.Object) uniqueString))
					{
						link.setID(links[i].getID());
						link.setComment(comment);
						PutMethods.updateLink(link);
						break;
					}
				}
			}
		}
		private static void  updateLink(Link link)
		{
			// The comment and the pins are sent only when flagged, and each helper clears its own
			// flags after its command.
			if (link.m_bUpdateComment)
			{
				PutMethods.updateLinkComment(link);
			}
			if (link.m_bUpdateParentPin || link.m_bUpdateChildPin)
			{
				PutMethods.updateLinkPins(link);
			}
			// Rereads the parent's links to copy the server's endpoints, comment, creator and
			// creation time into the local link; if no ID matches, the local link is left
			// unchanged.
			Link[] links = link.getServer().findLinks(link.m_parentItem);
			for (int i = 0; i < links.Length; i++)
			{
				if (links[i].getID() == link.getID())
				{
					link.setParentEndpoint(links[i].getParentEndpoint());
					link.setChildEndpoint(links[i].getChildEndpoint());
					link.setComment(links[i].getComment());
					link.m_createdUserID = links[i].m_createdUserID;
					link.m_createdTime = links[i].m_createdTime;
					link.m_bUpdateComment = false;
					break;
				}
			}
		}
		private static void  updateLinkComment(Link link)
		{
			CmdUpdateLinkProperties cmd = new CmdUpdateLinkProperties(link, link.getParentEndpoint().getItemID(), link.getChildEndpoint().getItemID(), link.getComment());
			cmd.execute(link.getServer().useConnection(), link.getServer().getSession().getID(), link.getServer().getViewSession(link.getView()).getID(), link.getServer().getComponentID(ServerComponentInfo.PROJECT));
			link.m_bUpdateComment = false;
		}
		private static void  updateLinkPins(Link link)
		{
			// Each end is identified by object ID and revision number, and the two flags tell the
			// command which end to pin.
			RevisionID parentRevID = new RevisionID(link.getParentEndpoint().getObjectID(), link.getParentEndpoint().getRevisionNumber());
			RevisionID childRevID = new RevisionID(link.getChildEndpoint().getObjectID(), link.getChildEndpoint().getRevisionNumber());
			CmdUpdateLinkPins cmd = new CmdUpdateLinkPins(link, parentRevID, link.m_bUpdateParentPin, childRevID, link.m_bUpdateChildPin);
			cmd.execute(link.getServer().useConnection(), link.getServer().getSession().getID(), link.getServer().getViewSession(link.getView()).getID(), link.getServer().getComponentID(ServerComponentInfo.PROJECT));
			link.m_bUpdateParentPin = false;
			link.m_bUpdateChildPin = false;
		}
		[JavaFlags(12)]
		protected internal static void  put(Server server, java.util.Vector objects)
		{
			// Objects are sent one at a time in vector order; if a command throws, the objects
			// after it are not sent.
			for (java.util.Enumeration e = objects.elements(); e.hasMoreElements(); )
			{
				PutMethods.put(server, e.nextElement());
			}
		}
		private static void  put(Server server, object object_Renamed)
		{
			PutMethod method = PutMethods.methodFor(object_Renamed);
			method.execute(server, object_Renamed);
		}
		private static PutMethod methodFor(object object_Renamed)
		{
			if (object_Renamed == null)
			{
				Assert.internalError("PutMethods.methodFor(), object=null");
			}
			PutMethod result = null;
			// Folder, Link, Project, Task and View are tested before Item, so if any of them
			// derives from Item it gets its own method rather than ITEM.
			if (object_Renamed is Folder)
			{
				result = PutMethods.FOLDER;
			}
			else if (object_Renamed is Link)
			{
				result = PutMethods.LINK;
			}
			else if (object_Renamed is Project)
			{
				result = PutMethods.PROJECT;
			}
			else if (object_Renamed is Task)
			{
				result = PutMethods.TASK;
			}
			else if (object_Renamed is View)
			{
				result = PutMethods.VIEW;
			}
			else if (object_Renamed is Item)
			{
				result = PutMethods.ITEM;
			}
			else if (object_Renamed is PromotionModel)
			{
				result = PutMethods.PROMOTIONMODEL;
			}
			// A type matching none of the checks leaves result null and reports an internal error.
			if (result == null)
			{
				Assert.internalError("PutMethods.methodFor(), method=null");
			}
			return result;
		}
		[JavaFlags(0)]
		internal PutMethods()
		{
		}
		[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
