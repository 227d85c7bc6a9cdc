#nullable disable
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using com.quavavio.util;
using java.lang;

namespace com.elrevia.starteam.gui.model
{
  public class SDKTypeUtils
  {
    /// <summary>
    /// Property name shared with SDKTreeItemUtils, which writes the same string literal when
    /// reading and setting requirement parents.
    /// </summary>
    public const string REQ_PARENT_OBJECT_ID = "ParentRequirementID";
    public const string REQ_NAME = "Name";
    public const string REQ_NUMBER = "RequirementNumber";
    private const string REQ_GUID = "3f650429-d29a-4c7e-b086-4a60d853678d";
    /// <summary>
    /// Requirement types are identified by this component GUID, set once in the static constructor.
    /// </summary>
    private static readonly GUID m_requirementsGUID;

    /// <summary>
    /// Determines if a Type object represents a File Type.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type.  True if the Type
    /// object represents a File Type.
    /// </returns>
    public static bool isFile(Type t)
    {
      if (t == null)
        return false;
      return StringImpl.equals(t.getName(), t.getServer().getTypeNames().FILE);
    }

    /// <summary>
    /// Determines if a Type object represents an Audit Type.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type.  True if the Type
    /// object represents an Audit Type.
    /// </returns>
    public static bool isAudit(Type t)
    {
      if (t == null)
        return false;
      return StringImpl.equals(t.getName(), t.getServer().getTypeNames().AUDIT);
    }

    /// <summary>
    /// Determines if a Type object represents a Folder Type.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type.  True if the Type
    /// object represents a Folder Type.
    /// </returns>
    public static bool isFolder(Type t)
    {
      if (t == null)
        return false;
      return StringImpl.equals(t.getName(), t.getServer().getTypeNames().FOLDER);
    }

    /// <summary>
    /// Determines if a Type object represents a ChangeRequest Type.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type.  True if the Type
    /// object represents a ChangeRequest Type.
    /// </returns>
    public static bool isChangeRequest(Type t)
    {
      if (t == null)
        return false;
      return StringImpl.equals(t.getName(), t.getServer().getTypeNames().CHANGEREQUEST);
    }

    /// <summary>Determines if a Type object represents a Topic Type.</summary>
    /// <returns>
    /// False if the object represents another Type.  True if the Type
    /// object represents a Topic Type.
    /// </returns>
    public static bool isTopic(Type t)
    {
      if (t == null)
        return false;
      return StringImpl.equals(t.getName(), t.getServer().getTypeNames().TOPIC);
    }

    /// <summary>Determines if a Type object represents a Task Type.</summary>
    /// <returns>
    /// False if the object represents another Type.  True if the Type
    /// object represents a Task Type.
    /// </returns>
    public static bool isTask(Type t)
    {
      if (t == null)
        return false;
      return StringImpl.equals(t.getName(), t.getServer().getTypeNames().TASK);
    }

    public static bool isRequirement(Type t)
    {
      if (t == null)
        return false;
      // Compares component GUIDs, so a requirement type is recognised whatever name it has.
      return SDKTypeUtils.m_requirementsGUID.Equals(t.getComponentGUID());
    }

    /// <summary>
    /// Determines if a Type object has a flag that can be get and set.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type that does not have
    /// a gettable flag.  True if the Type object represents a Type that has
    /// a gettable flag (i.e. ChangeRequest Type or a Task Type).
    /// </returns>
    public static bool hasFlagProperty(Type type)
    {
      if (type == null)
        return false;
      return type.hasPropertyForName(type.getServer().getPropertyNames().FLAG);
    }

    /// <summary>
    /// Determines if a Type object has properties that have receive data about whether
    /// the user of that particular item has read it or not.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type that does not have
    /// read status.  True if the Type object represents a Type that has
    /// read status (i.e. ChangeRequest Type or a Task Type).
    /// </returns>
    public static bool hasReadProperty(Type type)
    {
      if (type == null)
        return false;
      return type.hasPropertyForName(type.getServer().getPropertyNames().READ_STATUS);
    }

    /// <summary>
    /// Determines if a Type object has a pair of properties, one that lets a user
    /// know if the item of that type is locked, and one that lets the user know
    /// who has locked it.  This is used when checking in files.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type that does not have
    /// Exclusive Lock properties.  True if the Type object represents a Type
    /// that has Exclusive Lock properties (i.e. File Type).
    /// </returns>
    public static bool hasLock(Type type)
    {
      if (type == null)
        return false;
      return type.hasPropertyForName(type.getServer().getPropertyNames().EXCLUSIVE_LOCKER);
    }

    /// <summary>
    /// Determines if a Type object is displayed in the UI in a tree structure.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type that is not display in
    /// a tree structure.  True if the Type object represents a Type that is displayed
    /// in a tree structure (i.e. Topic Type or a Task Type).
    /// </returns>
    public static bool isTreeType(Type type)
    {
      // Requirements count as tree types as well, although the summary lists only topics and
      // tasks.
      if (type == null)
        return false;
      if (SDKTypeUtils.isTopic(type))
        return true;
      if (SDKTypeUtils.isTask(type))
        return true;
      if (SDKTypeUtils.isRequirement(type))
        return true;
      return false;
    }

    /// <summary>
    /// Determines if a Type object is displayed in the UI as a process item.
    /// </summary>
    /// <returns>
    /// False if the object represents another Type that is not display as
    /// a process item.  True if the Type object represents a Type that is displayed
    /// as a process item (i.e. Task Type or a ChangeRequest type).
    /// </returns>
    public static bool isProcessItemType(Type type)
    {
      if (type == null)
        return false;
      if (SDKTypeUtils.isChangeRequest(type))
        return true;
      if (SDKTypeUtils.isTask(type))
        return true;
      // Requirements count as process items as well, although the summary lists only tasks and
      // change requests.
      return SDKTypeUtils.isRequirement(type);
    }

    /// <summary>
    /// Returns null when either argument is null or when the item cannot be created.
    /// </summary>
    public static Item createNewItem(Folder parent, Type type)
    {
      if (parent == null || type == null)
        return null;
      Item newItem = Item.createItem(type.getName(), parent);
      if (newItem == null)
        return null;
      if (SDKTypeUtils.isTask(type))
      {
        // New tasks get an estimated start and finish set to the same freshly created date.
        OLEDate oleDate = new OLEDate();
        newItem.put(newItem.getPropertyNames().TASK_ESTIMATED_START, oleDate);
        newItem.put(newItem.getPropertyNames().TASK_ESTIMATED_FINISH, oleDate);
      }
      return newItem;
    }

    /// <summary>
    /// Returns null for a null item and for any type other than task, topic or requirement.
    /// </summary>
    public static Item createNewChildItem(Item it)
    {
      if (it == null)
        return null;
      Item child = null;
      Type type = it.getType();
      if (SDKTypeUtils.isTask(type))
      {
        // Tasks and topics are built through the child constructor that takes the parent item.
        child = new Task((Task) it);
        OLEDate oleDate = new OLEDate();
        child.put(child.getPropertyNames().TASK_ESTIMATED_START, oleDate);
        child.put(child.getPropertyNames().TASK_ESTIMATED_FINISH, oleDate);
      }
      else if (SDKTypeUtils.isTopic(type))
      {
        child = new Topic((Topic) it);
        // A child topic copies every recipient of its parent.
        int[] recipients = ((Topic) it).getRecipients();
        for (int index = 0; index < recipients.Length; ++index)
          ((Topic) child).addRecipient(recipients[index]);
      }
      else if (SDKTypeUtils.isRequirement(type))
      {
        // Requirements have no child constructor, so the item is created in the parent's folder
        // and the link is stored in the parent property.
        Item requirement = Item.createItem(type.getName(), it.getParentFolder());
        // The link is written as the parent's item ID, while SDKTreeItemUtils.isParent compares it
        // with the object ID.
        requirement.put("ParentRequirementID", new java.lang.Integer(it.getItemID()));
        child = requirement;
      }
      return child;
    }

    static SDKTypeUtils()
    {
      SDKTypeUtils.m_requirementsGUID = new GUID("3f650429-d29a-4c7e-b086-4a60d853678d");
    }
  }
}
