/*
 * Republishes settings and events that TCustomReferenceHandle already has, with no state or logic
 * of its own. Each property and event here hides the base member with new and forwards straight to
 * it, adding only designer metadata such as BrowsableAttribute and DefaultValueAttribute.
 * ToolboxItemAttribute(false) keeps the class itself out of the toolbox. The get_/set_ accessor
 * methods and the event add/remove blocks are marked Synchronized, so each call holds the lock on
 * the handle instance while it reads or writes the base member. Code holding a
 * TCustomReferenceHandle reference reaches the base members directly, without the lock taken here.
 */
namespace Eco.Vcl
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Eco.Handles;

    //<summary>
    //TReferenceHandle.
    //</summary>
    //<remarks>
    //This object handles an object reference and publishes the inherited settings and events of its base handle.
    //</remarks>
    [ToolboxItemAttribute(false)]
    [TUnitNameAttribute("Eco.Vcl.ReferenceHandle")]
    public class TReferenceHandle : TCustomReferenceHandle
    {
        #region Properties

        /// <summary>
        /// BrowsableAttribute(true) shows the inherited Enabled in the property grid. The getter
        /// and setter only forward to base.Enabled, so any checks or notifications on change belong
        /// to the base implementation.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool Enabled
        {
            get
            {
                bool Result;
                Result = base.Enabled;
                return Result;
            }
            
            set { base.Enabled = value; }
        }

        /// <summary>
        /// The default value attribute only feeds the designer's compare-and-reset logic; it does
        /// not set the initial value, which is held by the base handle because this class stores
        /// nothing.
        /// </summary>
        [DefaultValueAttribute((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool AddDefaultProperties
        {
            get
            {
                bool Result;
                Result = base.AddDefaultProperties;
                return Result;
            }
            
            // The [param: In] attribute on the value parameter matters only for interop
            // marshaling. Managed callers see a plain forwarding setter, so the base property
            // decides how the new value is stored.
            [param: In]
            set { base.AddDefaultProperties = value; }
        }

        /// <summary>
        /// As with the other flags, the designer writes this value into the saved form only when it
        /// differs from the declared default. Changing the attribute therefore changes which saved
        /// forms carry an explicit value.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new bool AddSelfColumn
        {
            get
            {
                bool Result;
                Result = base.AddSelfColumn;
                return Result;
            }
            
            [param: In]
            set { base.AddSelfColumn = value; }
        }

        /// <summary>
        /// Reads and writes go straight through to base.AddExternalId. The wrapper keeps no copy,
        /// so a value set through a base-typed reference is visible here at once.
        /// </summary>
        [DefaultValueAttribute((short)0)]
        [BrowsableAttribute(true)]
        public new bool AddExternalId
        {
            get
            {
                bool Result;
                Result = base.AddExternalId;
                return Result;
            }
            
            [param: In]
            set { base.AddExternalId = value; }
        }

        /// <summary>
        /// Forwards to the base member visibility setting; the designer uses the declared default
        /// only to decide whether to save it and what Reset restores.
        /// </summary>
        [DefaultValueAttribute(2)]
        [BrowsableAttribute(true)]
        public new MemberVisibility MemberVisibility
        {
            get
            {
                MemberVisibility Result;
                Result = base.MemberVisibility;
                return Result;
            }
            
            [param: In]
            set { base.MemberVisibility = value; }
        }

        /// <summary>
        /// Variables has no DefaultValueAttribute, so persistence follows the base type's own
        /// rules. The getter returns whatever base.Variables returns.
        /// </summary>
        [BrowsableAttribute(true)]
        public new TOclVariables Variables
        {
            get
            {
                TOclVariables Result;
                Result = base.Variables;
                return Result;
            }
            
            [param: In]
            set { base.Variables = value; }
        }

        /// <summary>
        /// StaticValueTypeName and EcoSpaceTypeName are strings with no declared default. Both
        /// forward unchanged, so empty or null values pass through to the base handle, which alone
        /// decides how they are interpreted.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string StaticValueTypeName
        {
            get
            {
                string Result;
                Result = base.StaticValueTypeName;
                return Result;
            }
            
            set { base.StaticValueTypeName = value; }
        }

        [BrowsableAttribute(true)]
        public new string EcoSpaceTypeName
        {
            get
            {
                string Result;
                Result = base.EcoSpaceTypeName;
                return Result;
            }
            
            set { base.EcoSpaceTypeName = value; }
        }
        #endregion

        /// <summary>
        /// The constructor only passes the owner component to the base. All state lives in
        /// TCustomReferenceHandle, which is why none of the members below keep fields.
        /// </summary>
        public TReferenceHandle(Component AOwner) : 
                base(AOwner)
        {
        }

        /// <summary>
        /// Synchronized takes the lock on this handle for the duration of the call, so concurrent
        /// get_ and set_ calls for these events on one instance run one at a time. The lock covers
        /// only the forwarding read or write, not the later firing of the handler by the base.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeOpen()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeOpen;
            return Result;
        }

        /// <summary>
        /// Assigns the value to the base property as a whole, in contrast to the += and -= used by
        /// the event blocks further down.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeOpen(TDataSetNotifyEvent Value)
        {
            base.BeforeOpen = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterOpen()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterOpen;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterOpen(TDataSetNotifyEvent Value)
        {
            base.AfterOpen = Value;
        }

        /// <summary>
        /// The Before/After pairs from here to OnNewRecord repeat the same pattern. Each reads or
        /// assigns the base property of the same name under the instance lock.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeClose()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeClose;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeClose(TDataSetNotifyEvent Value)
        {
            base.BeforeClose = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterClose()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterClose;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterClose(TDataSetNotifyEvent Value)
        {
            base.AfterClose = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeInsert()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeInsert;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeInsert(TDataSetNotifyEvent Value)
        {
            base.BeforeInsert = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterInsert()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterInsert;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterInsert(TDataSetNotifyEvent Value)
        {
            base.AfterInsert = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeEdit()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeEdit;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeEdit(TDataSetNotifyEvent Value)
        {
            base.BeforeEdit = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterEdit()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterEdit;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterEdit(TDataSetNotifyEvent Value)
        {
            base.AfterEdit = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforePost()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforePost;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforePost(TDataSetNotifyEvent Value)
        {
            base.BeforePost = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterPost()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterPost;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterPost(TDataSetNotifyEvent Value)
        {
            base.AfterPost = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeCancel()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeCancel;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeCancel(TDataSetNotifyEvent Value)
        {
            base.BeforeCancel = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterCancel()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterCancel;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterCancel(TDataSetNotifyEvent Value)
        {
            base.AfterCancel = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeDelete()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeDelete;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeDelete(TDataSetNotifyEvent Value)
        {
            base.BeforeDelete = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterDelete()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterDelete;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterDelete(TDataSetNotifyEvent Value)
        {
            base.AfterDelete = Value;
        }

        /// <summary>
        /// BeforeScroll and AfterScroll use TDataSetNotifyEvent like the open, close and edit
        /// pairs, so one handler method with that signature can be assigned to several of them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_BeforeScroll()
        {
            TDataSetNotifyEvent Result;
            Result = base.BeforeScroll;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_BeforeScroll(TDataSetNotifyEvent Value)
        {
            base.BeforeScroll = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_AfterScroll()
        {
            TDataSetNotifyEvent Result;
            Result = base.AfterScroll;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_AfterScroll(TDataSetNotifyEvent Value)
        {
            base.AfterScroll = Value;
        }

        /// <summary>
        /// OnCalcFields also takes a TDataSetNotifyEvent and forwards it unchanged to the base.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_OnCalcFields()
        {
            TDataSetNotifyEvent Result;
            Result = base.OnCalcFields;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_OnCalcFields(TDataSetNotifyEvent Value)
        {
            base.OnCalcFields = Value;
        }

        /// <summary>
        /// OnDeleteError, OnEditError and OnPostError use TDataSetErrorEvent instead of
        /// TDataSetNotifyEvent, so a handler written for the notify events cannot be assigned to
        /// them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetErrorEvent get_OnDeleteError()
        {
            TDataSetErrorEvent Result;
            Result = base.OnDeleteError;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_OnDeleteError(TDataSetErrorEvent Value)
        {
            base.OnDeleteError = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetErrorEvent get_OnEditError()
        {
            TDataSetErrorEvent Result;
            Result = base.OnEditError;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_OnEditError(TDataSetErrorEvent Value)
        {
            base.OnEditError = Value;
        }

        /// <summary>
        /// OnNewRecord goes back to the notify delegate type, forwarded under the same instance
        /// lock.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetNotifyEvent get_OnNewRecord()
        {
            TDataSetNotifyEvent Result;
            Result = base.OnNewRecord;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_OnNewRecord(TDataSetNotifyEvent Value)
        {
            base.OnNewRecord = Value;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TDataSetErrorEvent get_OnPostError()
        {
            TDataSetErrorEvent Result;
            Result = base.OnPostError;
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_OnPostError(TDataSetErrorEvent Value)
        {
            base.OnPostError = Value;
        }

        #region Events

        /// <summary>
        /// DeriveValue hides the base event with new. Adding or removing here applies += or -= to
        /// the base event while holding the instance lock, so a handler added through either
        /// reference is a single subscription on the base.
        /// </summary>
        public new event DeriveEventHandler DeriveValue
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { base.DeriveValue += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { base.DeriveValue -= value; }
        }
        #endregion
        #region Events

        /// <summary>
        /// ReverseDeriveValue follows the same pattern with its own handler type, forwarding add
        /// and remove to the base event.
        /// </summary>
        public new event ReverseDeriveEventHandler ReverseDeriveValue
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { base.ReverseDeriveValue += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { base.ReverseDeriveValue -= value; }
        }
        #endregion

        /// <summary>
        /// Unlike the dataset events above, OnRefresh is reached in the base through explicit
        /// get_OnRefresh and set_OnRefresh methods, and these wrappers call those methods rather
        /// than a property.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnRefresh()
        {
            TNotifyEvent Result;
            Result = base.get_OnRefresh();
            return Result;
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public new void set_OnRefresh(TNotifyEvent Value)
        {
            base.set_OnRefresh(Value);
        }

        #region Events

        /// <summary>
        /// Add and remove forward with += and -= to the base OnRefresh event under the instance
        /// lock. This path is separate from the get_OnRefresh and set_OnRefresh pair above.
        /// </summary>
        public event TNotifyEvent OnRefresh
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { base.OnRefresh += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { base.OnRefresh -= value; }
        }
        #endregion
    }
}
