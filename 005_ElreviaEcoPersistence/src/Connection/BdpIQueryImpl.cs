/*
 * Adapts the base query to BdpCommand: before a reader is created or a statement is executed, the
 * command's ParameterCount is set from the parameters present at that moment. CreateParam creates
 * a named BdpParameter and adds it to the command. Close closes the BdpCommand first and then runs
 * the base close.
 */
namespace Elrevia.Eco.Persistence.Connection {
	using System;
	using System.Data;
	using Elrevia.Data.Common;
	using Elrevia.Data.Provider;

	// ------------------------------------------------------------
	// BdpIQueryImpl
	// The BdpCommand based implementation of AbstractIQueryImpl.
	// ------------------------------------------------------------
	sealed internal class BdpIQueryImpl : AbstractIQueryImpl {
		BdpCommand _bdpcommand;
		BdpIDatabaseImpl cadapter;

		public BdpIQueryImpl(BdpCommand command, BdpIDatabaseImpl connectionAdapter) : base(command, connectionAdapter) {
			_bdpcommand = command;
			cadapter = connectionAdapter;
		}

		protected override void CreateReader() {
			// Set just before execution, so parameters added through ParamByName after
			// AssignSqlText are included.
			_bdpcommand.ParameterCount = (Int16)_bdpcommand.Parameters.Count;
			base.CreateReader();
		}

		public override void ExecSql() {
			_bdpcommand.ParameterCount = (Int16)_bdpcommand.Parameters.Count;
			base.ExecSql();
		}

		protected override IDataParameter CreateParam(string paramName) {
			BdpParameter p = new BdpParameter();
			p.ParameterName = paramName;
			// Adding here means ParamByName sees the parameter already present and does not add it
			// twice.
			_bdpcommand.Parameters.Add(p);
			return p;
		}

		public override void Close() {
			_bdpcommand.Close();
			base.Close();
		}
	}
}
