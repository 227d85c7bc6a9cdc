using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A component around an ADO command object. It holds the command text, type, timeout and
	/// options, the parameter list and the connection (a TADOConnection or a connection string),
	/// and hands them to the command object, which is created on first use. A dataset owns one
	/// as its Command and sets itself as ComponentRef.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ADODB")]
	public partial class TADOCommand : TComponent
	{
		internal _Command FCommandObject;

		internal TADOConnection FConnection;

		internal string FConnectionString = "";

		internal string FCommandText = "";

		internal TCommandType FCommandType = TCommandType.cmdText;

		internal int FCommandTimeout = 30;

		internal TExecuteOptions FExecuteOptions;

		internal bool FParamCheck = true;

		internal TParameters FParameters;

		internal WordBool FPrepared;

		internal Component FComponentRef;

		// Bit n set: the connection was opened for the caller that uses flag n.
		internal int FConnectionFlags;

		public TADOCommand(Component AOwner) : base(AOwner)
		{
			FParameters = new TParameters(this, new TParameter.TParameterMeta());
		}

		/// <summary>
		/// The ADO command object, created on first use with the properties set so far.
		/// </summary>
		[Browsable(false)]
		public _Command CommandObject
		{
			get
			{
				if (FCommandObject == null)
				{
					FCommandObject = (_Command)Elrevia.Vcl.Units.ADODB.CreateADOObject(ComObj.ProgIDToClassID("ADODB.Command"));
				}
				return FCommandObject;
			}
		}

		public Component ComponentRef
		{
			get { return FComponentRef ?? this; }
			set { FComponentRef = value; }
		}

		public string CommandText
		{
			get { return FCommandText; }
			set
			{
				if ((FCommandText ?? "") != (value ?? ""))
				{
					FCommandText = value ?? "";
					FPrepared = false;
					// Placeholders become ? markers and, with ParamCheck, the parameter list is
					// rebuilt from them.
					FParsedText = FCommandType == TCommandType.cmdText ? FParameters.ParseSQL(FCommandText, FParamCheck) : FCommandText;
				}
			}
		}

		// The text handed to the command object: placeholders replaced by ? markers.
		internal string FParsedText = "";

		public TCommandType CommandType
		{
			get { return FCommandType; }
			set { FCommandType = value; }
		}

		public int CommandTimeout
		{
			get { return FCommandTimeout; }
			set { FCommandTimeout = value; }
		}

		public TExecuteOptions ExecuteOptions
		{
			get { return FExecuteOptions; }
			set { FExecuteOptions = value; }
		}

		public bool ParamCheck
		{
			get { return FParamCheck; }
			set { FParamCheck = value; }
		}

		public TParameters Parameters
		{
			get { return FParameters; }
			set { FParameters.Assign(value); }
		}

		public WordBool Prepared
		{
			get { return FPrepared; }
			set { FPrepared = value; }
		}

		/// <summary>
		/// The connection component. Setting one clears the connection string, and the other way
		/// round, since a command uses one or the other.
		/// </summary>
		public TADOConnection Connection
		{
			get { return FConnection; }
			set
			{
				if (FConnection != value)
				{
					FConnection = value;
					if (value != null)
					{
						FConnectionString = "";
					}
					if (FCommandObject != null)
					{
						FCommandObject._set_ActiveConnection(null);
					}
				}
			}
		}

		public string ConnectionString
		{
			get { return FConnection != null ? FConnection.ConnectionString : FConnectionString; }
			set
			{
				FConnectionString = value ?? "";
				if (FConnectionString.Length > 0)
				{
					FConnection = null;
				}
			}
		}

		/// <summary>The ADO connection the command object runs on, or null before Initialize.</summary>
		public _Connection ActiveConnection
		{
			get { return FCommandObject == null ? null : FCommandObject.get_ActiveConnection(); }
		}

		/// <summary>Raises an error when there is no text to run.</summary>
		protected internal void CheckCommandText()
		{
			if (string.IsNullOrEmpty(FCommandText))
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(ADOConst), "Elrevia.Vcl.ADOConst:SNoCommandText"), ComponentRef);
			}
		}

		/// <summary>
		/// Opens the connection for the caller that uses Flag (when Value is true) or closes it
		/// again when no other flag keeps it open. The result is the flag's previous state.
		/// </summary>
		protected internal bool SetConnectionFlag(int Flag, bool Value)
		{
			bool result = (FConnectionFlags & (1 << Flag)) != 0;
			if (Value)
			{
				if (!result && FConnection != null && !FConnection.Connected)
				{
					FConnection.Open();
					FConnectionFlags |= 1 << Flag;
				}
			}
			else if (result)
			{
				FConnectionFlags &= ~(1 << Flag);
				if (FConnectionFlags == 0 && FConnection != null && FConnection.DataSetCount == 0)
				{
					FConnection.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Hands the command's properties to the command object and attaches it to its
		/// connection. With DoParameters, the parameter list is also pushed.
		/// </summary>
		protected internal void Initialize(bool DoParameters)
		{
			_Command command = CommandObject;
			if (command.get_ActiveConnection() == null)
			{
				if (FConnection != null)
				{
					FConnection.Open();
					command._set_ActiveConnection(FConnection.ConnectionObject);
				}
				else if (FConnectionString.Length > 0)
				{
					_Connection connection = (_Connection)Elrevia.Vcl.Units.ADODB.CreateADOObject(ComObj.ProgIDToClassID("ADODB.Connection"));
					connection.Open(FConnectionString, "", "", -1);
					command._set_ActiveConnection(connection);
				}
				else
				{
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(ADOConst), "Elrevia.Vcl.ADOConst:SConnectionRequired"), ComponentRef);
				}
			}
			command.CommandText = FCommandType == TCommandType.cmdText ? FParsedText : FCommandText;
			command.CommandType = CommandTypeValues[(int)FCommandType];
			command.CommandTimeout = FCommandTimeout;
			command.Prepared = FPrepared;
			if (DoParameters)
			{
				FParameters.AppendParameters();
			}
		}

		/// <summary>Runs the command and returns the recordset it produced.</summary>
		public _Recordset Execute()
		{
			int recordsAffected = 0;
			object parameters = Elrevia.Vcl.Units.ADODB.EmptyParam;
			return Execute(ref recordsAffected, ref parameters);
		}

		/// <summary>
		/// Runs the command with the parameter values given (EmptyParam for those of the list)
		/// and returns the recordset; RecordsAffected receives the provider's count.
		/// </summary>
		public _Recordset Execute(ref int RecordsAffected, ref object Parameters)
		{
			CheckCommandText();
			SetConnectionFlag(0, true);
			try
			{
				Initialize(true);
				object affected;
				_Recordset result = CommandObject.Execute(out affected, ref Parameters, (int)CommandTypeValues[(int)FCommandType] + Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(FExecuteOptions));
				RecordsAffected = affected == null ? 0 : Convert.ToInt32(affected);
				return result;
			}
			finally
			{
				SetConnectionFlag(0, false);
			}
		}

		private static uint[] CommandTypeValues
		{
			get { return Elrevia.Vcl.Units.ADODB.CommandTypeValues; }
		}

		public override void Destroy()
		{
			FParameters.Free();
			FCommandObject = null;
			base.Destroy();
		}
	}
}
