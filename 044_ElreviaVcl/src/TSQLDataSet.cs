namespace Elrevia.Vcl {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>The general dbExpress dataset: a query, a table, a stored procedure or a metadata list, by CommandType.</summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TSQLDataSet : TCustomSQLDataSet {
		public TSQLDataSet(Component AOwner) : base(AOwner) {
		}

		public new TParams Params {
			get { return base.Params; }
			set { base.Params = value; }
		}
	}

	/// <summary>What metadata a schema dataset lists, and for which object.</summary>
	public struct TSQLSchemaInfo {
		public TSchemaType FType;
		public string ObjectName;
		public string Pattern;
		public string PackageName;
	}

	/// <summary>The transaction a connection starts, commits or rolls back.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TTransactionDesc {
		public uint TransactionID;
		public uint GlobalID;
		public TTransIsolationLevel IsolationLevel;
		public uint CustomIsolation;
	}

	/// <summary>A named attribute a provider adds to its data packet.</summary>
	public struct TPacketAttribute {
		public string Name;
		public object Value;
		public bool IncludeInDelta;
	}

	/// <summary>
	/// The link from a detail dbExpress dataset to its master's data source: when the master
	/// opens or moves to another record, the detail takes the new parameter values and reopens.
	/// </summary>
	public class TSQLDataLink : TDataLink {
		private readonly TCustomSQLDataSet FDataSet;

		public TSQLDataLink(TCustomSQLDataSet ADataSet) {
			FDataSet = ADataSet;
		}

		protected internal override void ActiveChanged() {
			if (FDataSet.Active) {
				FDataSet.RefreshParams();
			}
		}

		protected internal override void RecordChanged(TField Field) {
			if (Field == null && FDataSet.Active) {
				FDataSet.RefreshParams();
			}
		}

		protected internal override void CheckBrowseMode() {
			if (FDataSet.Active) {
				FDataSet.CheckBrowseMode();
			}
		}
	}

	/// <summary>
	/// A read-only stream over a blob field of the current record of a dbExpress dataset (the
	/// datasets are read-only and unidirectional, so a blob is only read).
	/// </summary>
	public class TSQLBlobStream : TStream {
		private readonly TBlobField FField;

		public TSQLBlobStream(TBlobField Field, TBlobStreamMode Mode) : base(new MemoryStream()) {
			FField = Field;
			if (Mode != TBlobStreamMode.bmRead) {
				Db.DatabaseError((string)typeof(SqlConst).GetField("SNOTSUPPORTED").GetValue(null), Field.DataSet);
			}
			byte[] data = null;
			int size = Field.DataSet.GetBlobFieldData(Field.FieldNo, ref data);
			if (size > 0) {
				FStream.Write(data, 0, size);
				FStream.Position = 0;
			}
		}
	}

	/// <summary>
	/// The commands prepared on driver connections and not yet freed (the SqlExpr unit's
	/// resource list). Commands left when the list is freed are released then.
	/// </summary>
	public class TSQLResources : IDisposable {
		private readonly List<IntPtr> FCommands = new List<IntPtr>();

		public void AddCommand(IntPtr Command) {
			lock (FCommands) {
				FCommands.Add(Command);
			}
		}

		public void RemoveCommand(IntPtr Command) {
			lock (FCommands) {
				FCommands.Remove(Command);
			}
		}

		public void Dispose() {
			IntPtr[] left;
			lock (FCommands) {
				left = FCommands.ToArray();
				FCommands.Clear();
			}
			foreach (IntPtr command in left) {
				DBXpress.ISQLCommand_release(command);
			}
		}

		public void Free() {
			Dispose();
		}
	}
}
