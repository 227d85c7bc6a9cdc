using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.Handles;
using Eco.Ocl.Support;
using Eco.ObjectRepresentation;
using Eco.Vcl.Units;
using Exception = System.Exception;
using Object = System.Object;
using Type = System.Type;

namespace Eco.Vcl
{
	/// <summary>
	/// Starting to use Eco handles in Delphi? Please start here.
	/// TOclPsHandle is the most used Eco handle. A handle is an object
	/// which helps you get an overview of your data, and gives you means 
	/// to search and edit it. TOclPsHandle will display the result of an
	/// Ocl expression.
	/// </summary>
	/// <example>
	/// To actually use a TOclPsHandle you need to connect it to a space, 
	/// the root element of a matrix and give it an Ocl expression. This
	/// example shows how the handle can be used in Delphi:
	/// 
	/// <code>
	/// procedure TForm1.FormCreate(Sender, TObject);
	/// begin
	///     // Set the space which this handle uses
	///     OclPsHandle1.Space := EcoSpace1;
	///     // Set the root element of the matrix, in this case the first company element
	///     OclPsHandle1.RootHandle := EcoSpace1.EcoHandles.Companies.First;
	///     // In the evaluation of the Ocl expression the root element will be bound to this name (recomended in most cases)
	///     OclPsHandle1.AddRootVariables := True;
	///     // When listing employees, only list those which are adults
	///     OclPsHandle1.Expression := 'employees[age >= 18]';  
	///     // The handle is not fully initialized until it is active (this will execute the Ocl expression)
	///     OclPsHandle1.Active := True;
	/// end;
	/// </code>
	/// </example>
	[ToolboxItem(false)]
	[TUnitName("Eco.Vcl.OclPsHandle")]
	public class TOclPsHandle : TCustomOclPsHandle
	{
		/// <summary>
		/// Each property here only forwards to the base member, with the attributes adding
		/// design-time visibility and a default. The DefaultValue must match the base's real
		/// initial value, or the designer will store or omit the wrong settings.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		public int Offset
		{
			get
			{
				return base.Offset;
			}

			set
			{
				base.Offset = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(-1)]
		public int MaxAnswers
		{
			get
			{
				return base.MaxAnswers;
			}

			set
			{
				base.MaxAnswers = value;
			}
		}

		[Browsable(true)]
		public string Expression
		{
			get
			{
				return base.Expression;
			}

			set
			{
				base.Expression = value;
			}
		}

		[Browsable(true)]
		public TElementHandle RootHandle
		{
			get
			{
				return base.RootHandle;
			}

			set
			{
				base.RootHandle = value;
			}
		}

		/// <summary>
		/// A DefaultValue of 0 stands for false. The bool properties below that use -1 are
		/// defaulting to true.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short) (0))]
		public bool AddRootVariables
		{
			get
			{
				return base.AddRootVariables;
			}

			set
			{
				base.AddRootVariables = value;
			}
		}

		[Browsable(true)]
		public TOclVariables Variables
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
		[DefaultValue(2)]
		public MemberVisibility MemberVisibility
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

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool AddDefaultProperties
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

		[Browsable(true)]
		[DefaultValue((short) (0))]
		public bool AddSelfColumn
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

		[DefaultValue((short) (0))]
		[Browsable(true)]
		public bool AddExternalId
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

		[DefaultValue((short) (1))]
		[Browsable(true)]
		public TRootMode RootMode
		{
			get
			{
				return base.RootMode;
			}

			set
			{
				base.RootMode = value;
			}
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public bool Enabled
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

		/// <summary>
		/// These accessor pairs expose the base dataset events through explicit get_ and set_
		/// methods instead of properties, and each only forwards to the base member.
		/// </summary>
		public TDataSetNotifyEvent get_BeforeOpen()
		{
			return base.BeforeOpen;
		}

		public void set_BeforeOpen(TDataSetNotifyEvent Value)
		{
			base.BeforeOpen = Value;
		}

		public TDataSetNotifyEvent get_AfterOpen()
		{
			return base.AfterOpen;
		}

		public void set_AfterOpen(TDataSetNotifyEvent Value)
		{
			base.AfterOpen = Value;
		}

		public TDataSetNotifyEvent get_BeforeClose()
		{
			return base.BeforeClose;
		}

		public void set_BeforeClose(TDataSetNotifyEvent Value)
		{
			base.BeforeClose = Value;
		}

		public TDataSetNotifyEvent get_AfterClose()
		{
			return base.AfterClose;
		}

		public void set_AfterClose(TDataSetNotifyEvent Value)
		{
			base.AfterClose = Value;
		}

		public TDataSetNotifyEvent get_BeforeInsert()
		{
			return base.BeforeInsert;
		}

		public void set_BeforeInsert(TDataSetNotifyEvent Value)
		{
			base.BeforeInsert = Value;
		}

		public TDataSetNotifyEvent get_AfterInsert()
		{
			return base.AfterInsert;
		}

		public void set_AfterInsert(TDataSetNotifyEvent Value)
		{
			base.AfterInsert = Value;
		}

		public TDataSetNotifyEvent get_BeforeEdit()
		{
			return base.BeforeEdit;
		}

		public void set_BeforeEdit(TDataSetNotifyEvent Value)
		{
			base.BeforeEdit = Value;
		}

		public TDataSetNotifyEvent get_AfterEdit()
		{
			return base.AfterEdit;
		}

		public void set_AfterEdit(TDataSetNotifyEvent Value)
		{
			base.AfterEdit = Value;
		}

		public TDataSetNotifyEvent get_BeforePost()
		{
			return base.BeforePost;
		}

		public void set_BeforePost(TDataSetNotifyEvent Value)
		{
			base.BeforePost = Value;
		}

		public TDataSetNotifyEvent get_AfterPost()
		{
			return base.AfterPost;
		}

		public void set_AfterPost(TDataSetNotifyEvent Value)
		{
			base.AfterPost = Value;
		}

		public TDataSetNotifyEvent get_BeforeCancel()
		{
			return base.BeforeCancel;
		}

		public void set_BeforeCancel(TDataSetNotifyEvent Value)
		{
			base.BeforeCancel = Value;
		}

		public TDataSetNotifyEvent get_AfterCancel()
		{
			return base.AfterCancel;
		}

		public void set_AfterCancel(TDataSetNotifyEvent Value)
		{
			base.AfterCancel = Value;
		}

		public TDataSetNotifyEvent get_BeforeDelete()
		{
			return base.BeforeDelete;
		}

		public void set_BeforeDelete(TDataSetNotifyEvent Value)
		{
			base.BeforeDelete = Value;
		}

		public TDataSetNotifyEvent get_AfterDelete()
		{
			return base.AfterDelete;
		}

		public void set_AfterDelete(TDataSetNotifyEvent Value)
		{
			base.AfterDelete = Value;
		}

		public TDataSetNotifyEvent get_BeforeScroll()
		{
			return base.BeforeScroll;
		}

		public void set_BeforeScroll(TDataSetNotifyEvent Value)
		{
			base.BeforeScroll = Value;
		}

		public TDataSetNotifyEvent get_AfterScroll()
		{
			return base.AfterScroll;
		}

		public void set_AfterScroll(TDataSetNotifyEvent Value)
		{
			base.AfterScroll = Value;
		}

		public TDataSetNotifyEvent get_OnCalcFields()
		{
			return base.OnCalcFields;
		}

		public void set_OnCalcFields(TDataSetNotifyEvent Value)
		{
			base.OnCalcFields = Value;
		}

		public TDataSetErrorEvent get_OnDeleteError()
		{
			return base.OnDeleteError;
		}

		public void set_OnDeleteError(TDataSetErrorEvent Value)
		{
			base.OnDeleteError = Value;
		}

		public TDataSetErrorEvent get_OnEditError()
		{
			return base.OnEditError;
		}

		public void set_OnEditError(TDataSetErrorEvent Value)
		{
			base.OnEditError = Value;
		}

		public TDataSetNotifyEvent get_OnNewRecord()
		{
			return base.OnNewRecord;
		}

		public void set_OnNewRecord(TDataSetNotifyEvent Value)
		{
			base.OnNewRecord = Value;
		}

		public TDataSetErrorEvent get_OnPostError()
		{
			return base.OnPostError;
		}

		public void set_OnPostError(TDataSetErrorEvent Value)
		{
			base.OnPostError = Value;
		}

		/// <summary>
		/// Unlike the other accessors, these call the base accessor methods rather than a base
		/// property; the OnRefresh event below forwards to the same base member.
		/// </summary>
		public TNotifyEvent get_OnRefresh()
		{
			return base.get_OnRefresh();
		}

		public void set_OnRefresh(TNotifyEvent Value)
		{
			base.set_OnRefresh(Value);
		}
		

		public event TNotifyEvent OnRefresh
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
		

		public event DeriveEventHandler DeriveValue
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
		

		public event ReverseDeriveEventHandler ReverseDeriveValue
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
		
		static TOclPsHandle()
		{
			// Forces the unit class's static initialization to run before the handle is used, so
			// unit-level state is in place before any instance is created.
			RuntimeHelpers.RunClassConstructor(typeof(global::Eco.Vcl.Units.OclPsHandle).TypeHandle);
		}
		
		/// <summary>
		/// The owner is passed to the base component unchanged, so ownership and lifetime follow
		/// the base class's rules.
		/// </summary>
		public TOclPsHandle(Component AOwner) : base(AOwner)
		{
		}
	}
	
	/// <summary>
	/// This operation is used in TEditHandle and TStringGridHandle. It
	/// will format a number using the string format. Mostly used when
	/// editing currency.
	/// </summary>
	[TUnitName("Eco.Vcl.OclOperations")]
	public class FormatNumeric : OclOperationBase
	{
		protected override void Init()
		{
			// Parameter order is real, then string. Evaluate depends on this order, so both must
			// change together.
			InternalInit("formatNumeric", new IOclType[]{Support.RealType, Support.StringType}, Support.StringType);
		}
		
		public override void Evaluate(IOclOperationParameters Params)
		{
			// Values[0] is the number and Values[1] is the format string, matching the order
			// declared in Init. The number is passed as the single Format argument, so the format
			// must consume exactly one value.
			Support.MakeNewString(Params.Result, global::Elrevia.Vcl.Units.SysUtils.Format(Support.GetAsString(Params.Values[1]), new Object[]{Support.GetAsNumeric(Params.Values[0])}));
		}
		
		static FormatNumeric()
		{
			// Runs the unit's static initialization before this operation is first touched; the
			// same unit is initialized from VclFormat.
			RuntimeHelpers.RunClassConstructor(typeof(global::Eco.Vcl.Units.OclOperations).TypeHandle);
		}
	}
	
	/// <summary>
	/// This Ocl operation uses the Delphi function Format. It takes n arguments 
	/// in an Eco collection and maps that to the arguments Format needs. The string
	/// is the one used in Format and as such all formatting possibilities
	/// can be used.
	/// </summary>
	/// <example>
	/// To format enum values in a matrix:
	/// 'vclFormat((a: Gender, b: Enum): Enum)(''%s'', {self.gender})'. In this case
	/// the enum will be displayed by its resource name.
	/// </example>
	[TUnitName("Eco.Vcl.OclOperations")]
	public class VclFormat : OclOperationBase
	{
		protected override void Init()
		{
			InternalInit("vclFormat", new IOclType[]{Support.StringType, Support.StringType, null}, Support.StringType);
			// Marks the operation as a type operation. Together with the null third parameter
			// type, this lets the argument types be given in the expression, as in the class
			// example.
			IsTypeOperation = true;
			// Declares that the last declared parameter may repeat, which is why Evaluate reads
			// every value from index 2 to the end rather than a fixed count.
			RepeatParameters = 1;
		}
		
		public override void Evaluate(IOclOperationParameters Params)
		{
			int i;
			int argCount;
			Object[] args;
			
			IElement lForEachElement;
			// Sized to the repeated arguments only, excluding Values[0] and Values[1]. With four
			// values the array holds two; with two or fewer, or no Values at all, it is empty and
			// Format gets no arguments.
			args = new Object[Math.Max(0, (Params.Values != null?Params.Values.Length:0) - 2)];
			argCount = 2;
			if ((Params.Values != null?Params.Values.Length:0) > 2)
			{
				for (i = argCount; i <= ((Params.Values != null?Params.Values.Length:0) - 1); i++)
				{
					// Extract all arguments
					if (Params.Values[i] != null)
					{
						lForEachElement = Params.Values[i].Element;
						if (lForEachElement != null)
						{
							// Index i maps to slot i - 2, so argument order matches the order of
							// the repeated parameters. A null value or a value with no element
							// leaves its slot null rather than shifting the later arguments down.
							args[i - 2] = lForEachElement.AsObject;
						}
					}
				}
			}
			// The format string comes from Values[1] and the collected args follow it. A format
			// that names more arguments than were passed fails inside Format, not here.
			Support.MakeNewString(Params.Result, global::Elrevia.Vcl.Units.SysUtils.Format(Support.GetAsString(Params.Values[1]), args));
		}
		
		static VclFormat()
		{
			// Runs the same unit initialization as FormatNumeric. Whichever operation is touched
			// first triggers it.
			RuntimeHelpers.RunClassConstructor(typeof(global::Eco.Vcl.Units.OclOperations).TypeHandle);
		}
	}
}
