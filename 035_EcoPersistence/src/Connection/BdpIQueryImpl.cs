/*
 * Query object for BDP commands. Before each read or execute it copies the size of the parameter
 * collection into the command's own ParameterCount. It also creates BDP parameters by name, closes
 * the command ahead of the base cleanup, and adds the BDP type to parameter descriptions.
 */
using System;
using System.Data;
using Elrevia.Data.Provider;
namespace Eco.Persistence.Connection
{
	internal sealed class BdpIQueryImpl : AbstractIQueryImpl
	{
		private BdpCommand m_Command;
		private BdpIDatabaseImpl m_ConnectionAdapter;
		protected override void CreateReader()
		{
			// Parameters can still be removed after the command is built, for example by the
			// Interbase trimming, so the count is refreshed here; it is narrowed to short.
			this.m_Command.ParameterCount = (short)this.m_Command.Parameters.Count;
			base.CreateReader();
		}
		public override void ExecSql()
		{
			this.m_Command.ParameterCount = (short)this.m_Command.Parameters.Count;
			base.ExecSql();
		}
		protected override IDataParameter CreateParam(string paramName)
		{
			Elrevia.Data.Common.BdpParameter bdpParameter = new Elrevia.Data.Common.BdpParameter();
			bdpParameter.ParameterName = paramName;
			return bdpParameter;
		}
		protected override void InternalClose()
		{
			this.m_Command.Close();
			base.InternalClose();
		}
		protected override string GetParameterTypeDescription(IDataParameter p)
		{
			Elrevia.Data.Common.BdpParameter bdpParameter = p as Elrevia.Data.Common.BdpParameter;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(base.GetParameterTypeDescription(p));
			stringBuilder.Append(" (BdpType: ");
			stringBuilder.Append(bdpParameter.BdpType);
			// The subtype is shown only for String parameters, giving for example "... (BdpType:
			// String SubType: Blob)".
			if (bdpParameter.BdpType == Elrevia.Data.Common.BdpType.String)
			{
				stringBuilder.Append(" SubType: ");
				stringBuilder.Append(bdpParameter.BdpSubType);
			}
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
		public BdpIQueryImpl(BdpCommand command, BdpIDatabaseImpl connectionAdapter) : base(command, connectionAdapter)
		{
			this.m_Command = command;
			this.m_ConnectionAdapter = connectionAdapter;
		}
	}
}
