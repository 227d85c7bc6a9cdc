/*
 * Holds the parameters of one TBoldSQLQuery in order of addition and copies their values into a
 * command's parameters. TransferParams looks up each target by name and, when the value is not
 * null, converts it through the single-column mapping that the query's configuration has for the
 * value's type, or assigns it directly when there is none.
 */
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.Persistence;
using Eco.Persistence.Connection;
namespace Eco.Internal
{
	[TUnitName("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSqlQueryParameterList
	{
		private ArrayList fList;

		private TBoldSQLQuery fQuery;

		public TBoldSqlQueryParameterList(TBoldSQLQuery Query)
		{
			this.fList = new ArrayList();
			this.fQuery = Query;
		}

		/// <summary>
		/// Scans the whole list without stopping, so with duplicate names the last match wins;
		/// returns null when __n5c13c701d68c16d38d30a747 returns 0 for no entry.
		/// </summary>
		public TBoldSqlQueryParameter FindParam(string Name)
		{
			TBoldSqlQueryParameter value = null;
			for (int i = 0; i < this.Count; i++)
			{
				if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this[i].Name, Name) == 0)
				{
					value = this[i];
				}
			}
			return value;
		}

		public TBoldSqlQueryParameter AddParam(string Name, DbType FieldType)
		{
			TBoldSqlQueryParameter tBoldSqlQueryParameter = new TBoldSqlQueryParameter(Name, FieldType);
			this.fList.Add(tBoldSqlQueryParameter);
			return tBoldSqlQueryParameter;
		}

		[IndexerName("Parameters")]
		[Browsable(false)]
		public TBoldSqlQueryParameter this[int i]
		{
			get
			{
				return (TBoldSqlQueryParameter)this.fList[i];
			}
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.fList.Count;
			}
		}

		public void TransferParams(IParameterized Parameterized)
		{
			for (int i = 0; i < this.Count; i++)
			{
				IDataParameter dataParameter = Parameterized.ParamByName(this[i].Name);
				object value = this[i].Value;
				// Null values are skipped, so the target parameter keeps whatever value it already
				// had.
				if (value != null)
				{
					ISingleColumnAttributemapping singleColumnMapping = this.fQuery.SQLDatabaseConfig.PersistenceMappers.GetMapperDictionary().FindSingleColumnMappingByType(value.GetType());
					if (singleColumnMapping != null)
					{
						singleColumnMapping.ValueToParameter(value, dataParameter);
					}
					else
					{
						dataParameter.Value = value;
					}
				}
			}
		}
	}
}
