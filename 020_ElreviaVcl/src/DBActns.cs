/*
 * Defines the data-set actions, a login form, a password form, a bridge from screen and
 * application settings to database-facing interfaces, and a data link for a control grid.
 * TDataSetAction keeps an optional bound TDataSource and clears it when that source is removed.
 * Its HandlesTarget decides which data sources an action accepts. Each subclass's UpdateTarget
 * sets Enabled from the data set's Active, CanModify, Bof, Eof or State, and its ExecuteTarget
 * makes one matching data-set call. Both methods reach the data set through GetDataSet, so they
 * expect a target that HandlesTarget has accepted.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetAction: TAction
	{
		/// <summary>
		/// Bound source, or null when the action is unbound; HandlesTarget reads it to choose
		/// between its two acceptance cases.
		/// </summary>
		internal TDataSource FDataSource;
		/// <summary>
		/// Assigning the source that is already held does nothing, so free notification is not
		/// requested twice for the same source. A non-null source is asked to notify this action
		/// when it is removed, which is what lets Notification clear the reference.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			if ( ReferenceEquals(Value, FDataSource) == false )
			{
				FDataSource = Value;
				if ( Value != null )
					Value.FreeNotification(this);
			}
		}
		protected internal virtual TDataSet GetDataSet(Object Target)
		{
			TDataSet Result = default(TDataSet);
			// The cast throws for any target that is not a TDataSource, and the result can be null
			// when the source has no data set. Callers depend on HandlesTarget having ruled out
			// both cases before UpdateTarget or ExecuteTarget run.
			Result = ((TDataSource) Target).DataSet;
			
			return Result;
		}
		
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			// The base handler runs first so inherited cleanup is kept. Only removal of the bound
			// source clears it. Setting null goes through SetDataSource, which skips the
			// notification request for a null value, and from then on HandlesTarget uses its
			// unbound case.
			base.Notification(AComponent, Operation);
			if ( (Operation == TOperation.opRemove) && ReferenceEquals(AComponent, DataSource) )
				DataSource = null;
		}
		
		public override bool HandlesTarget(Object Target)
		{
			// && binds tighter than ||, so there are two cases. A bound action accepts only its
			// own source, and only while that source has a data set. An unbound action accepts any
			// TDataSource that has a data set. Example: bound to source A, a target B with a data
			// set gives false, and A with a null DataSet also gives false.
			return (DataSource != null) && ReferenceEquals(Target, DataSource) && (DataSource.DataSet != null) || (DataSource == null) && (Target is TDataSource) && ((Target as TDataSource).DataSet != null);
		}
		
		
		/// <summary>
		/// Hidden from property browsing here. Each concrete action re-declares DataSource with new
		/// and marks it browsable, and the re-declaration forwards to this property so the
		/// free-notification logic still runs.
		/// </summary>
		[BrowsableAttribute(false)]
		public TDataSource DataSource
		{
			get
			{
				return FDataSource;
			}
			set
			{
				SetDataSource(value);
			}
			
		}
		/// <summary>
		/// Forces the DBActns unit type's static constructor to run before this class is first
		/// used, so unit-level initialisation is done first.
		/// </summary>
		static TDataSetAction() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetAction(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetFirst: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).First();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// Enabled needs an active data set that is not at Bof. Example: already on the first
			// row with Bof true gives disabled, and an inactive data set is disabled whatever its
			// position.
			Enabled = DataSet.Active && (!(DataSet.Bof));
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetFirst() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetFirst(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetPrior: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Prior();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			
			// Uses the same rule as moving to the first record: nothing lies before the current
			// row once Bof is true.
			Enabled = DataSet.Active && (!(DataSet.Bof));
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetPrior() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetPrior(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetNext: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Next();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// The mirror of the backward actions: Eof true, or an inactive data set, disables the
			// action.
			Enabled = DataSet.Active && (!(DataSet.Eof));
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetNext() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetNext(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetLast: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Last();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// Uses the same Eof rule as the next-record action.
			Enabled = DataSet.Active && (!(DataSet.Eof));
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetLast() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetLast(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetInsert: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Insert();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// Cursor position does not matter here; only Active and CanModify decide.
			Enabled = DataSet.Active && DataSet.CanModify;
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetInsert() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetInsert(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetDelete: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Delete();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// The position test fails only when Bof and Eof are both true. Example: on the last
			// row Eof is true but Bof is false, so delete stays enabled as long as the data set is
			// active and modifiable.
			Enabled = DataSet.Active && DataSet.CanModify && ((!(DataSet.Bof)) || (!(DataSet.Eof)));
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetDelete() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetDelete(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetEdit: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Edit();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// A switch on a bool: false disables the action, and default covers true, where the
			// state decides.
			switch ((DataSet.Active) && DataSet.CanModify)
			{
				case false:
					Enabled = false;
					break;
				default:
					switch (DataSet.State)
					{
						// The three states fall through to one branch. Edit is disabled while the
						// data set is already inserting, editing or setting a key, and enabled in
						// every other state of an active, modifiable data set.
						case TDataSetState.dsInsert :
						//No break here
						case TDataSetState.dsEdit :
						//No break here
						case TDataSetState.dsSetKey:
							
							Enabled = false;
							break;
						default:
							Enabled = true;
							break;
					}
					break;
				
			}
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetEdit() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetEdit(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetPost: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Post();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			switch ((DataSet.Active) && DataSet.CanModify)
			{
				case false:
					Enabled = false;
					break;
				default:
					// The exact inverse of the edit action's state test: post is enabled only in
					// insert, edit or set-key state. Example: dsEdit gives enabled, while a
					// browsing state gives disabled.
					switch (DataSet.State)
					{
						case TDataSetState.dsInsert :
						//No break here
						case TDataSetState.dsEdit :
						//No break here
						case TDataSetState.dsSetKey:
							
							Enabled = true;
							break;
						default:
							Enabled = false;
							break;
					}
					break;
				
			}
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetPost() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetPost(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetCancel: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Cancel();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			switch ((DataSet.Active) && DataSet.CanModify)
			{
				case false:
					Enabled = false;
					break;
				default:
					// Same gating as post, so cancel and post are enabled and disabled together
					// for any given data set.
					switch (DataSet.State)
					{
						case TDataSetState.dsInsert :
						//No break here
						case TDataSetState.dsEdit :
						//No break here
						case TDataSetState.dsSetKey:
							
							Enabled = true;
							break;
						default:
							Enabled = false;
							break;
					}
					break;
				
			}
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetCancel() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetCancel(Component AOwner) : base(AOwner)
	{
	}
	}
	
	[TUnitName("Elrevia.Vcl.DBActns")]
	public class TDataSetRefresh: TDataSetAction
	{
		public override void ExecuteTarget(Object Target)
		{
			GetDataSet(Target).Refresh();
		}
		
		public override void UpdateTarget(Object Target)
		{
			TDataSet DataSet = GetDataSet(Target);
			// Refresh uses the same Active and CanModify test as insert, so a read-only active
			// data set leaves it disabled.
			Enabled = DataSet.Active && DataSet.CanModify;
		}
		
		
		[BrowsableAttribute(true)]
		public new TDataSource DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				base.DataSource = value;
			}
			
		}
		static TDataSetRefresh() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);}
		public TDataSetRefresh(Component AOwner) : base(AOwner)
	{
	}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Login form whose public fields hold its controls; only FormShow adds behaviour, and it only
	/// resizes the database name label.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBLogDlg")]
	public class TLoginDialog: TForm
	{
		public TPanel Panel;
		public TBevel Bevel;
		public TLabel DatabaseName;
		public TButton OKButton;
		public TButton CancelButton;
		public TPanel Panel1;
		public TLabel Label1;
		public TLabel Label2;
		public TLabel Label3;
		public TEdit Password;
		public TEdit UserName;
		
		public void FormShow(object Sender)
		{
			// Shrinks the label so its right edge stays 5 pixels inside the panel's client area.
			// Example: Left 10, Width 300 and ClientWidth 250 give 310 >= 250, so Width becomes
			// 250 - 10 - 5 = 235. Equality also triggers the resize.
			if ( (DatabaseName.Width + DatabaseName.Left) >= Panel.ClientWidth )
				DatabaseName.Width = Panel.ClientWidth - DatabaseName.Left - 5;
		}
		static TLoginDialog() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBLogDlg).TypeHandle);}
		public TLoginDialog(Component AOwner) : base(AOwner)
	{
	}
		
		/// <summary>
		/// The attribute ties this overload to the identifier CreateNew. Dummy and Reserved default
		/// to zero and are passed unchanged to the base form.
		/// </summary>
		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TLoginDialog(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In][DefaultParameterValue((__n42ae3995bb5a27f8201ec102) 0)] __n42ae3995bb5a27f8201ec102 Reserved) : base(AOwner, Dummy, Reserved)
	{
	}
	}
}
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.DBPWDlg")]
	public class TPasswordDialog: TForm
	{
		public TGroupBox GroupBox1;
		public TEdit Edit;
		public TButton AddButton;
		public TButton RemoveButton;
		public TButton RemoveAllButton;
		public TButton OKButton;
		public TButton CancelButton;
		/// <summary>
		/// Set by AddButtonClick and not cleared by any method here. Once set, it keeps OK enabled
		/// even when the edit box is empty.
		/// </summary>
		internal bool PasswordAdded;
		/// <summary>
		/// Session that receives every add and remove; it must be assigned before any button
		/// handler runs, since each handler calls it directly.
		/// </summary>
		internal IDBSession FSession;
		
		public void EditChange(object Sender)
		{
			// B is true for any non-empty text. Add and Remove need text, while OK needs either
			// text or an earlier successful add.
			bool B = !string.IsNullOrEmpty(Edit.Text);
			AddButton.Enabled = B;
			RemoveButton.Enabled = B;
			OKButton.Enabled = B || PasswordAdded;
		}
		
		public void AddButtonClick(object Sender)
		{
			FSession.AddPassword(Edit.Text);
			PasswordAdded = true;
			// Clearing the text after the add leaves the box ready for the next password, and
			// focus returns to it.
			Edit.Clear();
			Edit.SetFocus();
		}
		
		public void RemoveButtonClick(object Sender)
		{
			FSession.RemovePassword(Edit.Text);
			Edit.Clear();
			Edit.SetFocus();
		}
		
		public void RemoveAllButtonClick(object Sender)
		{
			// Unlike the other handlers, this one leaves the typed text in place.
			FSession.RemoveAllPasswords();
			Edit.SetFocus();
		}
		
		public void OKButtonClick(object Sender)
		{
			// Adds whatever is in the edit box. When OK was enabled only through PasswordAdded,
			// that text can be the empty string.
			FSession.AddPassword(Edit.Text);
		}
		static TPasswordDialog() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBPWDlg).TypeHandle);}
		public TPasswordDialog(Component AOwner) : base(AOwner)
	{
	}
		
		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TPasswordDialog(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In][DefaultParameterValue((__n42ae3995bb5a27f8201ec102) 0)] __n42ae3995bb5a27f8201ec102 Reserved) : base(AOwner, Dummy, Reserved)
	{
	}
	}
}
namespace Elrevia.Vcl
{
	internal partial class TDBScreenApplication:IDBScreen,IDBApplication
	{
	/// <summary>
	/// Maps the three screen cursors the database layer knows about. Any other screen cursor is
	/// reported as dcrOther.
	/// </summary>
	public TDBScreenCursor GetCursor()
	{
		TDBScreenCursor Result = default(TDBScreenCursor);
		switch (Elrevia.Vcl.Units.Forms.Screen.Cursor)
		{
			case TCursor.crDefault: 
				
				Result = TDBScreenCursor.dcrDefault;
				break;
			
			case TCursor.crHourGlass: 
				
				Result = TDBScreenCursor.dcrHourGlass;
				break;
			
			case TCursor.crSQLWait: 
				
				Result = TDBScreenCursor.dcrSQLWait;
				break;
			
			default: 
				Result = TDBScreenCursor.dcrOther;
				break;
		}
		
		return Result;
	}
	
	/// <summary>
	/// The inverse of GetCursor for its three named values. There is no default branch, so dcrOther
	/// or any other value leaves the screen cursor unchanged.
	/// </summary>
	public void SetCursor(TDBScreenCursor Cursor)
	{
		switch (Cursor)
		{
			
			case TDBScreenCursor.dcrDefault:
				
				Elrevia.Vcl.Units.Forms.Screen.Cursor = TCursor.crDefault;
				break;
			
			case TDBScreenCursor.dcrHourGlass:
				
				Elrevia.Vcl.Units.Forms.Screen.Cursor = TCursor.crHourGlass;
				break;
			
			case TDBScreenCursor.dcrSQLWait:
				
				Elrevia.Vcl.Units.Forms.Screen.Cursor = TCursor.crSQLWait;
				break;
			
		}
	}
	
	/// <summary>
	/// Passes the application title through unchanged; SetTitle writes it back the same way.
	/// </summary>
	public string GetTitle()
	{
		string Result = default(string);
		Result = Elrevia.Vcl.Units.Forms.Application.Title;
		
		return Result;
	}
	
	public void ProcessMessages()
	{
		Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
	}
	
	public void SetTitle([In] string Value)
	{
		Elrevia.Vcl.Units.Forms.Application.Title = Value;
	}
	
	/// <summary>
	/// From here on, each method forwards to TObjectHelper. The instance methods pass this, and the
	/// static ones cast Self before the call, so the results are whatever TObjectHelper returns.
	/// </summary>
	public void Free()
	{
		TObjectHelper.Free((object) this);
	}
	
	[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
	public __na21253d601aa31a4612b438b ClassType()
	{
		__na21253d601aa31a4612b438b Result = default(__na21253d601aa31a4612b438b);
		Result = TObjectHelper.ClassType((object) this);
		
		return Result;
	}
	
	[TMethod(4u)]
	public static string ClassName(Meta Self)
	{
		string Result = default(string);
		Result = TObjectHelper.ClassName((__na21253d601aa31a4612b438b) Self);
		
		return Result;
	}
	
	[TMethod(4u)]
	public static bool ClassNameIs(Meta Self, [In] string Name)
	{
		bool Result = default(bool);
		Result = TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b) Self, Name);
		
		return Result;
	}
	
	[TMethod(4u)]
	[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
	public static __na21253d601aa31a4612b438b ClassParent(Meta Self)
	{
		__na21253d601aa31a4612b438b Result = default(__na21253d601aa31a4612b438b);
		Result = TObjectHelper.ClassParent((__na21253d601aa31a4612b438b) Self);
		
		return Result;
	}
	
	[TMethod(4u)]
	public static Type ClassInfo(Meta Self)
	{
		Type Result = default(Type);
		Result = TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b) Self);
		
		return Result;
	}
	
	[TMethod(4u)]
	public static bool InheritsFrom(Meta Self, __na21253d601aa31a4612b438b AClass)
	{
		bool Result = default(bool);
		Result = TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b) Self, AClass);
		
		return Result;
	}
	
	[TMethod(4u)]
	public static MemberInfo MethodAddress(Meta Self, [In] string AName)
	{
		MemberInfo Result = default(MemberInfo);
		Result = TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b) Self, AName);
		
		return Result;
	}
	
	[TMethod(4u)]
	public static string MethodName(Meta Self, MemberInfo ACode)
	{
		string Result = default(string);
		Result = TObjectHelper.MethodName((__na21253d601aa31a4612b438b) Self, ACode);
		
		return Result;
	}
	
	public object FieldAddress([In] string AName)
	{
		object Result = default(object);
		Result = TObjectHelper.FieldAddress((object) this, AName);
		
		return Result;
	}
	
	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch((object) this, ref Message);
	}
	/// <summary>
	/// Runs the DBCtrls unit type's static constructor before this class is first used.
	/// </summary>
	static TDBScreenApplication() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);}
	public TDBScreenApplication() {}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Data link that forwards both activation changes and data-set changes to its grid through one
	/// call with the same argument.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBCGrids")]
	public class TDBCtrlGridLink: TDataLink
	{
		internal TDBCtrlGrid FDBCtrlGrid;
		
		protected internal override void ActiveChanged()
		{
			// Activation changes are handled exactly like data-set changes: both pass false to the
			// grid's DataSetChanged.
			FDBCtrlGrid.DataSetChanged(false);
		}
		
		protected internal override void DataSetChanged()
		{
			FDBCtrlGrid.DataSetChanged(false);
		}
		
		/// <summary>
		/// The grid must be non-null, because both overrides call it without a check. VisualControl
		/// is set true for every link created here.
		/// </summary>
		public TDBCtrlGridLink(TDBCtrlGrid DBCtrlGrid)
		{
			FDBCtrlGrid = DBCtrlGrid;
			VisualControl = true;
			
		}
		static TDBCtrlGridLink() {RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCGrids).TypeHandle);}
	}
}
