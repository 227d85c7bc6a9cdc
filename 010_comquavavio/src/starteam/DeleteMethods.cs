/*
 * Deletes server objects one at a time. Each object goes to a shared, stateless strategy picked by
 * its runtime type. Each strategy builds a delete command and runs it on the server's connection,
 * passing the session ID and the ID of the view session for the object's view. Items pass the
 * class ID for their type's name; folders and links pass the project component ID.
 */
namespace com.quavavio.starteam
{
	using System;
	using com.quavavio.util;

	internal class DeleteMethods
	{
		private interface DeleteMethod
		{
			void  execute(Server server, System.Object object_Renamed);
		}
		
		internal class ItemDeleteMethod: DeleteMethods.DeleteMethod
		{
			public virtual void  execute(Server server, System.Object object_Renamed)
			{
				// The cast must match the strategy chosen by methodFor.
				Item item = (Item) object_Renamed;
				int itemID = item.getItemID();
				CmdDeleteItem cmd = new CmdDeleteItem(itemID);
				cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(item.getView()).getID(), server.getClassID(item.getType().getName()));
			}
		}
		
		internal class FolderDeleteMethod: DeleteMethods.DeleteMethod
		{
			public virtual void  execute(Server server, System.Object object_Renamed)
			{
				Folder folder = (Folder) object_Renamed;
				int folderID = folder.getItemID();
				// The folder needs a parent folder, because the command carries both the folder ID
				// and the parent's ID.
				int parentFolderID = folder.getParentFolder().getItemID();
				CmdDeleteFolder cmd = new CmdDeleteFolder(folderID, parentFolderID);
				cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(folder.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
			}
		}
		
		internal class LinkDeleteMethod: DeleteMethods.DeleteMethod
		{
			public virtual void  execute(Server server, System.Object object_Renamed)
			{
				Link link = (Link) object_Renamed;
				CmdDeleteLink cmd = new CmdDeleteLink(link);
				cmd.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(link.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
			}
		}
		
		internal static void  delete(Server server, java.util.Vector objects)
		{
			java.util.Enumeration computeTask_enum = objects.elements();
			// Objects are deleted in vector order. An exception from any command propagates and
			// stops the loop, so the remaining objects are not deleted.
			while (computeTask_enum.hasMoreElements())
			{
				delete(server, computeTask_enum.nextElement());
			}
		}
		
		private static void  delete(Server server, System.Object object_Renamed)
		{
			DeleteMethods.DeleteMethod method = methodFor(object_Renamed);
			method.execute(server, object_Renamed);
		}
		
		private static DeleteMethods.DeleteMethod methodFor(System.Object object_Renamed)
		{
			// A null object is reported through Assert.internalError.
			if (object_Renamed == null)
			{
				Assert.internalError("DeleteMethods.methodFor(), object == null");
			}
			DeleteMethods.DeleteMethod method = null;
			// Link is tested first, then Folder, then Item. An object that matches more than one
			// type gets the first matching strategy.
			if (object_Renamed is Link)
			{
				method = LINK;
			}
			else if (object_Renamed is Folder)
			{
				method = FOLDER;
			}
			else if (object_Renamed is Item)
			{
				method = ITEM;
			}
			// An object of no recognised type is also reported through Assert.internalError.
			if (method == null)
			{
				Assert.internalError("DeleteMethods.methodFor(), method == null");
			}
			return method;
		}
		
		private static DeleteMethod ITEM = new DeleteMethods.ItemDeleteMethod();
		private static DeleteMethod FOLDER = new DeleteMethods.FolderDeleteMethod();
		private static DeleteMethod LINK = new DeleteMethods.LinkDeleteMethod();
		
		internal DeleteMethods()
		{
		}
		override public System.String ToString()
		{
			return base.ToString();
		}
		virtual protected internal System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
