/*
 * Design-time check that adds a hint to the validation report when a Bdp connection component has
 * an empty connection string; any other kind of component passes without a report.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using Elrevia.Data.Provider;
using Elrevia.Data.Common;
using Eco.Handles.Design;
using Eco.Handles;
using Eco.Persistence;

namespace Eco.Persistence.Design
{	
	/// <summary>
	/// Validator logic.
	/// </summary>
	public class PMapperBdpValidator : IFormValidator 
	{

		public void ValidateComponent(FormValidatorArgs args) 
		{			
			BdpConnection connection = args.Component as BdpConnection;

			if (connection != null) 
			{
				if (connection.ConnectionString.Length == 0) 
				{
					args.Report.AddHint(connection, PersistenceStringRes.ConnectionStringNotSet);
				}
			}
		}
	}
}
