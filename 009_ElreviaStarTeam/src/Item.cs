/*
 * Presents an SDK item as a .NET object whose members forward to the SDK instance held in m_impl.
 * Results that are SDK objects are turned back into wrappers through the Wrap methods of the
 * matching types. Dates cross through OLEDateAdapter, and files and streams cross through
 * adapters, so callers pass and receive .NET types. SDK calls sit in try blocks that catch
 * java.lang.Throwable and rethrow what Wrapper.Wrap makes of it. The nested LockType wraps the SDK
 * lock type and publishes fixed integer lock codes.
 */
namespace Elrevia.StarTeam;

using System;
using System.IO;

using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

public class Item : SimpleTypedResource, ISecurableObject, ISecurable
{
  /// <summary>
  /// Lets an Item be passed wherever the SDK type is expected, as the forwarding calls below do
  /// with Item arguments such as GetCommonAncestor's other; a null Item converts to null.
  /// </summary>
  public static implicit operator com.quavavio.starteam.Item(Item? arg)
  {
    if (arg is not null)
    {
      return arg.m_impl;
    }
    return null;
  }

  /// <summary>
  /// Set once by the constructor. Subclasses such as Audit keep their own typed reference to the
  /// same object, so base and derived members act on one SDK instance.
  /// </summary>
  private com.quavavio.starteam.Item? m_impl = null;

  /// <summary>
  /// The explicit cast selects the base constructor that takes the SDK resource type. The base
  /// wrapper and this one then refer to the same SDK object.
  /// </summary>
  public Item(com.quavavio.starteam.Item? impl)
      : base((com.quavavio.starteam.SimpleTypedResource?)impl)
  {
    m_impl = impl;
  }

  /// <summary>
  /// Asks Wrapper.Wrap to choose the wrapper for this SDK object and casts the result. The cast
  /// throws InvalidCastException if what comes back is not an Item. Null in gives null out, without
  /// calling Wrapper.
  /// </summary>
  public static Item? Wrap(com.quavavio.starteam.Item? impl)
  {
    if (impl is not null)
    {
      return (Item?)Wrapper.Wrap(impl);
    }
    return null;
  }

  /// <summary>
  /// Wraps the SDK lock type. The constructor is internal, so outside code gets instances only from
  /// this assembly. Equality and hashing defer to the wrapped value rather than to wrapper
  /// identity.
  /// </summary>
  public class LockType : IWrapper
  {
    /// <summary>
    /// As a static constructor, this runs SDKWrapper.Init once, before the first LockType is
    /// created or any of its static members is read.
    /// </summary>
    static LockType()
    {
      SDKWrapper.Init();
    }

    /// <summary>
    /// Explicit interface implementation: the SDK object is reachable only through an IWrapper
    /// reference, not through a public member.
    /// </summary>
    object IWrapper.Unwrap()
    {
      return m_impl!;
    }

    public override string ToString()
    {
      // Returns the wrapped object's text; the ! only suppresses the nullability warning on the
      // SDK's result.
      return m_impl!.ToString()!;
    }

    /// <summary>
    /// A null or non-LockType argument gives false. Otherwise the argument is converted by the
    /// implicit operator below and compared with the SDK object's own Equals.
    /// </summary>
    public override bool Equals(object? obj)
    {
      LockType? o = obj as LockType;

      if (o is not null)
      {
        return m_impl!.Equals((com.quavavio.starteam.Item.LockType?)o);
      }

      return false;
    }

    public override int GetHashCode()
    {
      // Mirrors Equals by hashing the wrapped SDK object instead of the wrapper.
      return m_impl!.GetHashCode();
    }

    /// <summary>
    /// Same pattern as Item's conversion: a LockType passes as the SDK lock type, and null passes
    /// as null.
    /// </summary>
    public static implicit operator com.quavavio.starteam.Item.LockType(LockType? arg)
    {
      if (arg is not null)
      {
        return arg.m_impl;
      }
      return null;
    }

    private com.quavavio.starteam.Item.LockType? m_impl = null;

    internal LockType(com.quavavio.starteam.Item.LockType impl)
    {
      this.m_impl = impl;
    }

    // UNLOCKED:int
    public static int UNLOCKED
    {
      // Yields 0. This code and the ones that follow are fixed literals, so reading them makes no
      // SDK call.
      get
      {
        try
        {
          return 0;
        }
        catch (java.lang.Throwable e)
        {
          throw Wrapper.Wrap(e);
        }
      }
    }

    // EXCLUSIVE:int
    public static int EXCLUSIVE
    {
      get
      {
        try
        {
          return 1;
        }
        catch (java.lang.Throwable e)
        {
          throw Wrapper.Wrap(e);
        }
      }
    }

    // NONEXCLUSIVE:int
    public static int NONEXCLUSIVE
    {
      get
      {
        try
        {
          return 2;
        }
        catch (java.lang.Throwable e)
        {
          throw Wrapper.Wrap(e);
        }
      }
    }

    // UNCHANGED:int
    public static int UNCHANGED
    {
      get
      {
        try
        {
          return 3;
        }
        catch (java.lang.Throwable e)
        {
          throw Wrapper.Wrap(e);
        }
      }
    }

    // BREAK_FLAG:int
    public static int BREAK_FLAG
    {
      get
      {
        try
        {
          // 16 is a bit of its own, above the values 0 to 3 used by the other codes. OR-ing it
          // with one of them keeps both parts apart: EXCLUSIVE | BREAK_FLAG = 1 | 16 = 17, and 17
          // & 15 gives back 1.
          return 16;
        }
        catch (java.lang.Throwable e)
        {
          throw Wrapper.Wrap(e);
        }
      }
    }
  }

  /// <summary>
  /// The permission int goes to the SDK unchanged; this class defines no permission values of its
  /// own.
  /// </summary>
  public virtual bool HasPermission(int permissions)
  {
    try
    {
      return m_impl!.hasPermission(permissions);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void AcquireOwnership()
  {
    try
    {
      m_impl!.acquireOwnership();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// other is converted to its SDK object by the implicit operator. The SDK's answer is rewrapped
  /// through Wrap, so a null result stays null.
  /// </summary>
  public virtual Item? GetCommonAncestor(Item other)
  {
    try
    {
      return Wrap(m_impl!.getCommonAncestor(other));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public bool IsRefreshRequired
  {
    get
    {
      try
      {
        return m_impl!.isRefreshRequired();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  /// <summary>
  /// The SDK parent is turned into its wrapper by Folder.Wrap before it is returned.
  /// </summary>
  public Folder? ParentFolder
  {
    get
    {
      try
      {
        return Folder.Wrap(m_impl!.getParentFolder());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  /// <summary>
  /// The SDK timestamp is wrapped in OLEDateAdapter and then explicitly converted to DateTime.
  /// GetFromHistoryByDate and CreatedTime use the same adapter.
  /// </summary>
  public DateTime ModifiedTime
  {
    get
    {
      try
      {
        return (DateTime)new OLEDateAdapter(m_impl!.getModifiedTime());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int[]? AttachmentIDs
  {
    get
    {
      try
      {
        return m_impl!.getAttachmentIDs();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public virtual void Refresh()
  {
    try
    {
      m_impl!.refresh();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void Populate()
  {
    try
    {
      m_impl!.populate();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void Discard()
  {
    try
    {
      m_impl!.discard();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// The name array is handed to the SDK as is; nothing here checks it for null or empty entries.
  /// </summary>
  public virtual bool HasValues(string?[]? propertyNames)
  {
    try
    {
      return m_impl!.hasValues(propertyNames);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// Builds a new ISecurableContainerAdapter on every read, even when the SDK returns null. The
  /// result is therefore never null, and two reads give two different adapter objects.
  /// </summary>
  public ISecurableContainer? ParentContainer
  {
    get
    {
      try
      {
        return new ISecurableContainerAdapter(m_impl!.getParentContainer());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  /// <summary>
  /// Casts the SDK value to object and passes it to Wrapper.Wrap, which decides how it appears to
  /// .NET callers. The ! only silences the nullability warning and checks nothing.
  /// </summary>
  public virtual object? GetByProperty(Property property)
  {
    try
    {
      return Wrapper.Wrap((object)m_impl!.getByProperty(property))!;
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// Follows the same path as GetByProperty, but the property is keyed by its numeric ID.
  /// </summary>
  public virtual object? GetByPropertyID(int propertyID)
  {
    try
    {
      return Wrapper.Wrap((object)m_impl!.getByPropertyID(propertyID))!;
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public LabelCollection? AllLabels
  {
    get
    {
      try
      {
        // Each read asks the SDK again and wraps a new collection; AttachedLabels below works the
        // same way.
        return LabelCollection.Wrap(m_impl!.getAllLabels());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public bool IsDisembodied
  {
    get
    {
      try
      {
        return m_impl!.isDisembodied();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public bool IsBranchable
  {
    get
    {
      try
      {
        return m_impl!.isBranchable();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public bool IsNew
  {
    get
    {
      try
      {
        return m_impl!.isNew();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int Owner
  {
    get
    {
      try
      {
        return m_impl!.getOwner();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int ModifiedBy
  {
    get
    {
      try
      {
        return m_impl!.getModifiedBy();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string DebugString
  {
    get
    {
      try
      {
        return m_impl!.toDebugString();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public View View
  {
    get
    {
      try
      {
        // The property type is non-nullable, but the result is whatever View.Wrap returns for the
        // SDK view.
        return View.Wrap(m_impl!.getView());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public MergePointCollection? MergeHistory
  {
    get
    {
      try
      {
        // Read-side counterpart of RecordMergePoint and DeleteMergePoint: the SDK history is
        // rewrapped through MergePointCollection.Wrap.
        return MergePointCollection.Wrap(m_impl!.getMergeHistory());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int RootObjectID
  {
    get
    {
      try
      {
        return m_impl!.getRootObjectID();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public virtual void UpdateRevisionComment(string comment)
  {
    try
    {
      m_impl!.updateRevisionComment(comment);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void SetBranchOnChange(bool bBranchOnChange)
  {
    try
    {
      m_impl!.setBranchOnChange(bBranchOnChange);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void SetFixedConfig(ViewConfiguration config)
  {
    try
    {
      m_impl!.setFixedConfig(config);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void SetFloatingConfig()
  {
    try
    {
      m_impl!.setFloatingConfig();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// The value goes to the SDK, which supplies the display text. GetReadStatusDisplayName follows
  /// the same pattern for read-status values.
  /// </summary>
  public virtual string GetFlagDisplayName(int value)
  {
    try
    {
      return m_impl!.getFlagDisplayName(value);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void ModifyFlagForUser(bool setFlagged)
  {
    try
    {
      m_impl!.modifyFlagForUser(setFlagged);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual string GetReadStatusDisplayName(int value)
  {
    try
    {
      return m_impl!.getReadStatusDisplayName(value);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void ModifyReadStatusForUser(bool bSetAsRead)
  {
    try
    {
      m_impl!.modifyReadStatusForUser(bSetAsRead);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual string GetDisplayValue(Property prop)
  {
    try
    {
      return m_impl!.getDisplayValue(prop);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void DeleteMergePoint(MergePoint mergePoint)
  {
    try
    {
      m_impl!.deleteMergePoint(mergePoint);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// source is converted to its SDK item through Item's implicit operator, so a null source reaches
  /// the SDK as null.
  /// </summary>
  public virtual void RecordMergePoint(Item source)
  {
    try
    {
      m_impl!.recordMergePoint(source);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual MergePoint? ResolveMergePoint(Item source)
  {
    try
    {
      // Uses the same conversion of source as RecordMergePoint, and turns the SDK's merge point
      // back into a wrapper with MergePoint.Wrap.
      return MergePoint.Wrap(m_impl!.resolveMergePoint(source));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void RemoveAttachment(int attachmentID)
  {
    try
    {
      m_impl!.removeAttachment(attachmentID);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void AddAttachment(string name, int attachmentID)
  {
    try
    {
      m_impl!.addAttachment(name, attachmentID);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// The FileInfo is wrapped in a FileAdapter for the SDK. The int the SDK returns is passed back
  /// unchanged.
  /// </summary>
  public virtual int CreateAttachmentFromFile(string name, FileInfo source)
  {
    try
    {
      return m_impl!.createAttachmentFromFile(name, new FileAdapter(source));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void GetAttachmentToFile(int attachmentID, FileInfo outFile)
  {
    try
    {
      // The target FileInfo is wrapped in a FileAdapter; no file is checked or created by this
      // method itself.
      m_impl!.getAttachmentToFile(attachmentID, new FileAdapter(outFile));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual int CreateAttachment(string name, Stream source)
  {
    try
    {
      // The caller's Stream is wrapped in an InputStreamAdapter. This method neither rewinds nor
      // disposes it, so its position and lifetime stay with the caller.
      return m_impl!.createAttachment(name, new InputStreamAdapter(source));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void GetAttachment(int attachmentID, Stream _out)
  {
    try
    {
      // Writes through an OutputStreamAdapter over the caller's Stream. _out is not flushed or
      // closed here.
      m_impl!.getAttachment(attachmentID, new OutputStreamAdapter(_out));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void Update()
  {
    try
    {
      m_impl!.update();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual Item? GetFromHistoryByDate(DateTime date)
  {
    try
    {
      // The DateTime becomes an OLEDateAdapter on the way in, and the SDK's revision comes back
      // through Wrap. A null result stays null.
      return Wrap(m_impl!.getFromHistoryByDate(new OLEDateAdapter(date)));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual Item? GetFromHistoryByLabelID(int labelID)
  {
    try
    {
      // Like the by-date lookup, the SDK revision is rewrapped through Wrap, which lets Wrapper
      // choose the concrete wrapper type.
      return Wrap(m_impl!.getFromHistoryByLabelID(labelID));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual Item? GetFromHistoryByVersion(int viewVersion)
  {
    try
    {
      return Wrap(m_impl!.getFromHistoryByVersion(viewVersion));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  /// <summary>
  /// lockType is a plain int, and breakLock travels as its own bool argument. Both are forwarded
  /// unchanged to the SDK.
  /// </summary>
  public virtual void PutLock(int lockType, bool breakLock)
  {
    try
    {
      m_impl!.putLock(lockType, breakLock);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void Unlock()
  {
    try
    {
      m_impl!.unlock();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void Lock()
  {
    try
    {
      // @lock escapes the C# keyword so the SDK method named lock can be called.
      m_impl!.@lock();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual ItemReference GetReference(ViewConfiguration config)
  {
    try
    {
      // The configuration is forwarded, and the SDK reference is turned into a wrapper by
      // ItemReference.Wrap.
      return ItemReference.Wrap(m_impl!.getReference(config));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public ACL ACL
  {
    get
    {
      try
      {
        // The fully qualified name is needed because this property is itself named ACL, which
        // would otherwise hide the type.
        return Elrevia.StarTeam.ACL.Wrap(m_impl!.getACL());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
    set
    {
      try
      {
        // The value goes straight to the SDK setter; the getter returns a freshly wrapped ACL, not
        // this object.
        m_impl!.setACL(value);
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public virtual void Remove()
  {
    try
    {
      m_impl!.remove();
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual void Move(Folder toFolder)
  {
    try
    {
      m_impl!.move(toFolder);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public string?[]? AttachmentNames
  {
    get
    {
      try
      {
        return m_impl!.getAttachmentNames();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int[]? PossibleReadStatus
  {
    get
    {
      try
      {
        return m_impl!.getPossibleReadStatus();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public ItemCollection? History
  {
    get
    {
      try
      {
        return ItemCollection.Wrap(m_impl!.getHistory());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int ReadStatus
  {
    get
    {
      try
      {
        return m_impl!.getReadStatus();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int ItemID
  {
    get
    {
      try
      {
        return m_impl!.getItemID();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int ParentRevision
  {
    get
    {
      try
      {
        return m_impl!.getParentRevision();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? NewRevisionComment
  {
    get
    {
      try
      {
        return m_impl!.getNewRevisionComment();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public ItemRevisionCollection? ItemRevisions
  {
    get
    {
      try
      {
        return ItemRevisionCollection.Wrap(m_impl!.getItemRevisions());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int Flag
  {
    get
    {
      try
      {
        return m_impl!.getFlag();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public ItemReferenceCollection? References
  {
    get
    {
      try
      {
        return ItemReferenceCollection.Wrap(m_impl!.getReferences());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public Server? Server
  {
    get
    {
      try
      {
        // As with ACL, the fully qualified name keeps the type Server apart from this property,
        // which is also named Server.
        return Elrevia.StarTeam.Server.Wrap(m_impl!.getServer());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ParentFolderName
  {
    get
    {
      try
      {
        return m_impl!.getParentFolderName();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public bool IsDirty
  {
    get
    {
      try
      {
        return m_impl!.isDirty();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ParentFolderHierarchy
  {
    get
    {
      try
      {
        return m_impl!.getParentFolderHierarchy();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? DotNotation
  {
    get
    {
      try
      {
        return m_impl!.getDotNotation();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int ObjectID
  {
    get
    {
      try
      {
        return m_impl!.getObjectID();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public ItemBehavior Behavior
  {
    get
    {
      try
      {
        return ItemBehavior.Wrap(m_impl!.getBehavior());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int MyLock
  {
    get
    {
      try
      {
        return m_impl!.getMyLock();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int ViewVersion
  {
    get
    {
      try
      {
        return m_impl!.getViewVersion();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  /// <summary>
  /// Static factory, so no existing wrapper is needed. The SDK creates the item from a type name
  /// and parent, and Wrap picks the wrapper for the result.
  /// </summary>
  public static Item? CreateItem(string typeName, Folder parent)
  {
    try
    {
      return Wrap(com.quavavio.starteam.Item.createItem(typeName, parent));
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public string? Comment
  {
    get
    {
      try
      {
        return m_impl!.getComment();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
    set
    {
      try
      {
        // Forwards the new comment to the SDK; reading Comment afterwards asks the SDK again
        // rather than returning a cached value.
        m_impl!.setComment(value);
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int RevisionNumber
  {
    get
    {
      try
      {
        return m_impl!.getRevisionNumber();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int Locker
  {
    get
    {
      try
      {
        return m_impl!.getLocker();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ParentFolderPath
  {
    get
    {
      try
      {
        return m_impl!.getParentFolderPath();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public DateTime CreatedTime
  {
    get
    {
      try
      {
        return (DateTime)new OLEDateAdapter(m_impl!.getCreatedTime());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public static int GetViewVersionFromDotNotation(string dotNotation)
  {
    try
    {
      // Static: the SDK parses the dot-notation string, and no item instance is involved.
      // GetBranchRevisionFromDotNotation works the same way for the branch part.
      return com.quavavio.starteam.Item.getViewVersionFromDotNotation(dotNotation);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public static int GetBranchRevisionFromDotNotation(string dotNotation)
  {
    try
    {
      return com.quavavio.starteam.Item.getBranchRevisionFromDotNotation(dotNotation);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public LabelCollection? AttachedLabels
  {
    get
    {
      try
      {
        return LabelCollection.Wrap(m_impl!.getAttachedLabels());
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int CreatedBy
  {
    get
    {
      try
      {
        return m_impl!.getCreatedBy();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public int[]? PossibleFlag
  {
    get
    {
      try
      {
        return m_impl!.getPossibleFlag();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public virtual bool IsEqualTo(Item? item)
  {
    try
    {
      // item is converted through the implicit operator, so a null argument reaches the SDK as
      // null rather than failing here.
      return m_impl!.isEqualTo(item);
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }

  public virtual Item? Copy()
  {
    try
    {
      // The SDK copy is rewrapped by Wrap, which goes through Wrapper rather than always building
      // a plain Item.
      return Wrap(m_impl!.copy());
    }
    catch (java.lang.Throwable e)
    {
      throw Wrapper.Wrap(e);
    }
  }
}
