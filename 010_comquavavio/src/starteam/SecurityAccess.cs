/*
 * Static wrappers that run one server command per security call. They cover access tests, getting
 * and setting ACLs (server, object, item, container, container-level and component), and reading
 * or acquiring ownership. Each method builds a command, executes it, and reads its result fields.
 * Commands built from bare IDs run with the server's connection, its session ID and, for
 * view-scoped calls, the view's session ID (0 otherwise); commands built with the Server itself
 * take no execute arguments. Component calls first resolve the type's component GUID from the
 * server.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class SecurityAccess
	{
	[JavaFlags(8)]
	internal static bool accessTest(Server server, int permissions)
	{
	// The permissions mask is sent as given; m_granted is read after execute returns.
	CmdAccessTest sendMe = new CmdAccessTest(permissions);
	sendMe.execute(server.useConnection(), server.getSession().getID(), 0, 0);
	return sendMe.m_granted;
	}
	[JavaFlags(8)]
	internal static bool containerAccessTest(Server server, View view, int containerType, int folderID, System.String typeName, int permissions)
	{
	// The type name is turned into its class ID before sending, and the test is scoped to the
	// view's session.
	int classID = server.typeForName(typeName).getClassID();
	CmdContainerAccessTest sendMe = new CmdContainerAccessTest(containerType, folderID, classID, permissions);
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	return sendMe.m_granted;
	}
	[JavaFlags(8)]
	internal static bool itemAccessTest(Server server, View view, int itemID, int permissions)
	{
	CmdItemAccessTest sendMe = new CmdItemAccessTest(itemID, permissions);
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	return sendMe.m_granted;
	}
	[JavaFlags(8)]
	internal static bool objectAccessTest(Server server, View view, int classID, int objectID, int permissions)
	{
	// This command carries the server and view itself, so execute takes no arguments.
	CmdObjectAccessTest sendMe = new CmdObjectAccessTest(server, view, classID, objectID, permissions);
	sendMe.execute();
	return sendMe.m_granted;
	}
	[JavaFlags(8)]
	internal static AclEntry[] getServerACL(Server server)
	{
	CmdGetServerACL sendMe = new CmdGetServerACL();
	sendMe.execute(server.useConnection(), server.getSession().getID(), 0, 0);
	// Null means the command reported no ACL (m_exists false); otherwise the raw entries are
	// converted with AclEntry.fromRaw.
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setServerACL(Server server, AclEntry[] acl)
	{
	// A null ACL drops the server ACL with its own command instead of sending entries.
	if (acl == null)
	{
	CmdDropServerACL sendMe = new CmdDropServerACL();
	sendMe.execute(server.useConnection(), server.getSession().getID(), 0, 0);
	}
	else
	{
	CmdSetServerACL sendMe = new CmdSetServerACL(AclEntry.toRaw(acl));
	sendMe.execute(server.useConnection(), server.getSession().getID(), 0, 0);
	}
	}
	[JavaFlags(8)]
	internal static AclEntry[] getObjectACL(Server server, View view, int objectID, int classID)
	{
	CmdGetObjectACL sendMe = new CmdGetObjectACL(objectID, classID);
	// Object ACLs are addressed by object and class ID within the view's session.
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setObjectACL(Server server, View view, int objectID, int classID, AclEntry[] acl)
	{
	// Unlike setServerACL, acl goes straight to AclEntry.toRaw with no null branch.
	CmdSetObjectACL sendMe = new CmdSetObjectACL(objectID, classID, AclEntry.toRaw(acl));
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	}
	[JavaFlags(8)]
	internal static AclEntry[] getItemACL(Server server, View view, int itemID)
	{
	CmdGetItemACL sendMe = new CmdGetItemACL(itemID);
	// Item ACLs need only the item ID within the view's session.
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setItemACL(Server server, View view, int itemID, AclEntry[] acl)
	{
	CmdSetItemACL sendMe = new CmdSetItemACL(itemID, AclEntry.toRaw(acl));
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	}
	[JavaFlags(8)]
	internal static AclEntry[] getContainerACL(Server server, View view, int containerType, int itemID)
	{
	CmdGetContainerACL sendMe = new CmdGetContainerACL(containerType, itemID);
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setContainerACL(Server server, View view, int containerType, int itemID, AclEntry[] acl)
	{
	CmdSetContainerACL sendMe = new CmdSetContainerACL(containerType, itemID, AclEntry.toRaw(acl));
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	}
	[JavaFlags(8)]
	internal static AclEntry[] getContainerLevelACL(Server server, View view, int containerType, int itemID, System.String typeName)
	{
	int classID = - 1;
	// Folder and view type names, compared case-insensitively, map to the fixed class IDs -4 and
	// -3; any other name uses its server type's class ID. The starting -1 is replaced on every
	// branch.
	if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(typeName, server.getTypeNames().FOLDER))
	classID = - 4;
	else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(typeName, server.getTypeNames().VIEW))
	classID = - 3;
	else
	{
	Type type = server.typeForName(typeName);
	classID = type.getClassID();
	}
	CmdGetContainerLevelACL sendMe = new CmdGetContainerLevelACL(containerType, itemID, classID);
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setContainerLevelACL(Server server, View view, int containerType, int itemID, System.String typeName, AclEntry[] acl)
	{
	int classID = - 1;
	// Same type-name to class ID mapping as getContainerLevelACL.
	if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(typeName, server.getTypeNames().FOLDER))
	classID = - 4;
	else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(typeName, server.getTypeNames().VIEW))
	classID = - 3;
	else
	{
	Type type = server.typeForName(typeName);
	classID = type.getClassID();
	}
	CmdSetContainerLevelACL sendMe = new CmdSetContainerLevelACL(containerType, itemID, classID, AclEntry.toRaw(acl));
	sendMe.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(view).getID(), 0);
	}
	[JavaFlags(8)]
	internal static AclEntry[] getComponentACL(Type type)
	{
	Server server = type.getServer();
	// Each component call resolves this type's GUID first, then runs the command against that
	// component.
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	CmdGetComponentACL sendMe = new CmdGetComponentACL(server, componentGUID);
	sendMe.execute();
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setComponentACL(Type type, bool bSaveEmptyACL, AclEntry[] acl)
	{
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	// bSaveEmptyACL is sent along with the converted entries.
	CmdSetComponentACL sendMe = new CmdSetComponentACL(server, componentGUID, bSaveEmptyACL, AclEntry.toRaw(acl));
	sendMe.execute();
	}
	[JavaFlags(8)]
	internal static AclEntry[] getComponentLevelACL(Type type, int classID)
	{
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	CmdGetComponentLevelACL sendMe = new CmdGetComponentLevelACL(server, componentGUID, classID);
	sendMe.execute();
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setComponentLevelACL(Type type, int classID, bool bSaveEmptyACL, AclEntry[] acl)
	{
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	CmdSetComponentLevelACL sendMe = new CmdSetComponentLevelACL(server, componentGUID, classID, bSaveEmptyACL, AclEntry.toRaw(acl));
	sendMe.execute();
	}
	[JavaFlags(8)]
	internal static AclEntry[] getComponentObjectACL(Type type, int classID, int objectID)
	{
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	// An object inside the component is addressed by class and object ID.
	CmdGetComponentObjectACL sendMe = new CmdGetComponentObjectACL(server, componentGUID, classID, objectID);
	sendMe.execute();
	return (sendMe.m_exists)?AclEntry.fromRaw(sendMe.m_acl):null;
	}
	[JavaFlags(8)]
	internal static void setComponentObjectACL(Type type, int classID, int objectID, bool bSaveEmptyACL, AclEntry[] acl)
	{
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	CmdSetComponentObjectACL sendMe = new CmdSetComponentObjectACL(server, componentGUID, classID, objectID, bSaveEmptyACL, AclEntry.toRaw(acl));
	sendMe.execute();
	}
	[JavaFlags(8)]
	internal static bool componentObjectAccessTest(Type type, int classID, int objectID, int permissions)
	{
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	CmdTestComponentObjectAccess sendMe = new CmdTestComponentObjectAccess(server, componentGUID, classID, objectID, permissions);
	sendMe.execute();
	return sendMe.m_granted;
	}
	[JavaFlags(8)]
	internal static bool componentLevelAccessTest(Type type, int permissions)
	{
	// Only item types are accepted; for any other type Assert.internalError is called with the
	// type's name before any command is built.
	if (!type.isItemType()) com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("SecurityAccess.componentLevelAccessTest(), type=\"").Append(type.getName()).ToString()).Append("\"").ToString());
	Server server = type.getServer();
	com.quavavio.util.GUID componentGUID = server.getComponentGUID(type);
	CmdTestComponentLevelAccess sendMe = new CmdTestComponentLevelAccess(server, componentGUID, permissions);
	sendMe.execute();
	return sendMe.m_granted;
	}
	[JavaFlags(8)]
	internal static int getItemOwner(Server server, View view, int nItemID)
	{
	CmdGetItemOwner sendMe = new CmdGetItemOwner(server, view, nItemID);
	sendMe.execute();
	// The owner comes back as an int from getOwnerID.
	return sendMe.getOwnerID();
	}
	[JavaFlags(8)]
	internal static void acquireItemOwnership(Server server, View view, int nItemID)
	{
	// Sends the acquire command for the item; nothing is returned.
	CmdAcquireItemOwnership sendMe = new CmdAcquireItemOwnership(server, view, nItemID);
	sendMe.execute();
	}
	[JavaFlags(8)]
	internal static int getObjectOwner(Server server, View view, int nClassID, int nObjectID)
	{
	// Same pattern as getItemOwner, addressed by class and object ID instead of item ID.
	CmdGetObjectOwner sendMe = new CmdGetObjectOwner(server, view, nClassID, nObjectID);
	sendMe.execute();
	return sendMe.getOwnerID();
	}
	[JavaFlags(8)]
	internal static void acquireObjectOwnership(Server server, View view, int nClassID, int nObjectID)
	{
	CmdAcquireObjectOwnership sendMe = new CmdAcquireObjectOwnership(server, view, nClassID, nObjectID);
	sendMe.execute();
	}
		
		/// <summary>
		/// Internal constructor; every other member is static.
		/// </summary>
		[JavaFlags(0)]
		internal SecurityAccess() : base()
		{
		}
	}
}
