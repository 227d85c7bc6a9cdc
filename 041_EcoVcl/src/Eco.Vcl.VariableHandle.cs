/*
 * Re-declares, with `new`, a set of members of TCustomVariableHandle: properties, dataset handler
 * properties, events, and the OnRefresh accessor methods. Each get, set, add, remove and method
 * forwards directly to the matching base member, so all state and behaviour stay in the base
 * class. What this class adds is designer metadata (Browsable and DefaultValue attributes) and a
 * public surface. A caller holding a base-typed reference reaches the base members directly, but
 * because every member here only forwards, the effect is the same.
 */
using System.ComponentModel;
using Eco.UmlRt;
using Eco.Handles;
using Eco.Services;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Eco.Vcl
{
	/// <summary>
	/// ToolboxItem(false) keeps this class out of the designer toolbox even though its properties
	/// are marked browsable.
	/// </summary>
	[ToolboxItem(false)]
	public class TVariableHandle : TCustomVariableHandle
	{
		/// <summary>
		/// Browsable(true) shows the property in the property grid, and storage and any side
		/// effects of the setter remain in the base.
		/// </summary>
		[Browsable(true)]
		public new string StaticValueTypeName
		{
			get
			{
				return base.StaticValueTypeName;
			}

			set
			{
				base.StaticValueTypeName = value;
			}
		}
	
		[Browsable(true)]
		public new TOclVariables Variables
		{
			get
			{
				return base.Variables;
			}

			set
			{
				base.Variables = value;
			}
		}
	
		[Browsable(true)]
		public new TStrings InitialValues
		{
			get
			{
				return base.InitialValues;
			}

			set
			{
				base.InitialValues = value;
			}
		}
	
		/// <summary>
		/// DefaultValue only tells the designer when to skip serializing or how to reset the value;
		/// it does not set the initial value, which comes from the base class. The two must agree
		/// for the value to be omitted from serialization.
		/// </summary>
		[DefaultValue(true)]
		[Browsable(true)]
		public new bool AddDefaultProperties
		{
			get
			{
				return base.AddDefaultProperties;
			}

			set
			{
				base.AddDefaultProperties = value;
			}
		}
	
		[DefaultValue(false)]
		[Browsable(true)]
		public new bool AddSelfColumn
		{
			get
			{
				return base.AddSelfColumn;
			}

			set
			{
				base.AddSelfColumn = value;
			}
		}
	
		[DefaultValue(false)]
		[Browsable(true)]
		public new bool AddExternalId
		{
			get
			{
				return base.AddExternalId;
			}

			set
			{
				base.AddExternalId = value;
			}
		}
	
		/// <summary>
		/// The property and its enum type share a name, so the attribute argument refers to the
		/// enum.
		/// </summary>
		[DefaultValue(MemberVisibility.Public)]
		[Browsable(true)]
		public new MemberVisibility MemberVisibility
		{
			get
			{
				return base.MemberVisibility;
			}

			set
			{
				base.MemberVisibility = value;
			}
		}
	
		[DefaultValue(true)]
		[Browsable(true)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}

			set
			{
				base.Enabled = value;
			}
		}
	
		[Browsable(true)]
		public new string EcoSpaceTypeName
		{
			get
			{
				return base.EcoSpaceTypeName;
			}

			set
			{
				base.EcoSpaceTypeName = value;
			}
		}
	
		/// <summary>
		/// These dataset handlers are properties, not events, so a handler is set by assignment and
		/// passed whole to the base setter; the handler properties that follow differ only in name
		/// and delegate type.
		/// </summary>
		public new TDataSetNotifyEvent BeforeOpen
		{
			get
			{
				return base.BeforeOpen;
			}

			set
			{
				base.BeforeOpen = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterOpen
		{
			get
			{
				return base.AfterOpen;
			}

			set
			{
				base.AfterOpen = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforeClose
		{
			get
			{
				return base.BeforeClose;
			}

			set
			{
				base.BeforeClose = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterClose
		{
			get
			{
				return base.AfterClose;
			}

			set
			{
				base.AfterClose = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforeInsert
		{
			get
			{
				return base.BeforeInsert;
			}

			set
			{
				base.BeforeInsert = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterInsert
		{
			get
			{
				return base.AfterInsert;
			}

			set
			{
				base.AfterInsert = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforeEdit
		{
			get
			{
				return base.BeforeEdit;
			}

			set
			{
				base.BeforeEdit = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterEdit
		{
			get
			{
				return base.AfterEdit;
			}

			set
			{
				base.AfterEdit = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforePost
		{
			get
			{
				return base.BeforePost;
			}

			set
			{
				base.BeforePost = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterPost
		{
			get
			{
				return base.AfterPost;
			}

			set
			{
				base.AfterPost = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforeCancel
		{
			get
			{
				return base.BeforeCancel;
			}

			set
			{
				base.BeforeCancel = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterCancel
		{
			get
			{
				return base.AfterCancel;
			}

			set
			{
				base.AfterCancel = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforeDelete
		{
			get
			{
				return base.BeforeDelete;
			}

			set
			{
				base.BeforeDelete = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterDelete
		{
			get
			{
				return base.AfterDelete;
			}

			set
			{
				base.AfterDelete = value;
			}
		}
	
		public new TDataSetNotifyEvent BeforeScroll
		{
			get
			{
				return base.BeforeScroll;
			}

			set
			{
				base.BeforeScroll = value;
			}
		}
	
		public new TDataSetNotifyEvent AfterScroll
		{
			get
			{
				return base.AfterScroll;
			}

			set
			{
				base.AfterScroll = value;
			}
		}
	
		public new TDataSetNotifyEvent OnCalcFields
		{
			get
			{
				return base.OnCalcFields;
			}

			set
			{
				base.OnCalcFields = value;
			}
		}
	
		/// <summary>
		/// The error handlers use TDataSetErrorEvent instead of TDataSetNotifyEvent.
		/// </summary>
		public new TDataSetErrorEvent OnDeleteError
		{
			get
			{
				return base.OnDeleteError;
			}

			set
			{
				base.OnDeleteError = value;
			}
		}
	
		public new TDataSetErrorEvent OnEditError
		{
			get
			{
				return base.OnEditError;
			}

			set
			{
				base.OnEditError = value;
			}
		}
	
		public new TDataSetNotifyEvent OnNewRecord
		{
			get
			{
				return base.OnNewRecord;
			}

			set
			{
				base.OnNewRecord = value;
			}
		}
	
		public new TDataSetErrorEvent OnPostError
		{
			get
			{
				return base.OnPostError;
			}

			set
			{
				base.OnPostError = value;
			}
		}
	
		/// <summary>
		/// Custom add and remove forward to the base event, so the handler list lives in the base
		/// and a handler can be removed through either type.
		/// </summary>
		public new event DeriveEventHandler DeriveValue
		{
			add
			{
				base.DeriveValue += value;
			}

			remove
			{
				base.DeriveValue -= value;
			}
		}
	
		public new event ReverseDeriveEventHandler ReverseDeriveValue
		{
			add
			{
				base.ReverseDeriveValue += value;
			}

			remove
			{
				base.ReverseDeriveValue -= value;
			}
		}
	
		/// <summary>
		/// Explicit accessor methods that forward to the base accessors, alongside the OnRefresh
		/// event below.
		/// </summary>
		public new TNotifyEvent get_OnRefresh()
		{
			return base.get_OnRefresh();
		}

		public new void set_OnRefresh(TNotifyEvent Value)
		{
			base.set_OnRefresh(Value);
		}

		public new event TNotifyEvent OnRefresh
		{
			add
			{
				base.OnRefresh += value;
			}

			remove
			{
				base.OnRefresh -= value;
			}
		}
		/// <summary>
		/// Only passes the owner to the base constructor, with no extra setup.
		/// </summary>
		public TVariableHandle(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
	}

} // Eco.Vcl
