using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// An OCL operation as the SQL evaluation knows it: its OCL name, the SQL text it writes
	/// (operator or function name), the class of objects its result holds, and how it turns the
	/// WCFs and queries of its arguments into its own (BuildWCFOrQuery).
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlNodes")]
	public partial class TBoldSqlSymbol
	{
		protected string fName;
		protected string fSQLName;

		public TBoldSqlSymbol()
		{
		}

		/// <summary>Sets the OCL name and the SQL text (the OCL name when empty).</summary>
		public TBoldSqlSymbol Init(string name, string sqlName)
		{
			fName = name;
			fSQLName = sqlName;
			return this;
		}

		/// <summary>The OCL name of the operation.</summary>
		public virtual string get_Name()
		{
			return fName ?? "";
		}

		/// <summary>The SQL operator or function the operation is written as.</summary>
		public virtual string SQLName
		{
			get { return string.IsNullOrEmpty(fSQLName) ? get_Name() : fSQLName; }
		}

		/// <summary>The mapper of the objects in the operation's result; null for a value result.</summary>
		public virtual TBoldObjectPersistenceMapper ResolveObjectMapper(TBoldSqlOperation OperationNode)
		{
			return null;
		}

		/// <summary>Sets the operation node's WCF (or query) from those of its arguments.</summary>
		public virtual void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			throw new NotSupportedException(string.Format("The operation {0} cannot be evaluated in the database", get_Name()));
		}

		public override string ToString()
		{
			return get_Name();
		}

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SqlSymbolFactory : DelphiClassType
		{
			/// <summary>The class reference of TBoldSqlSymbol, the parent of the symbols' class references.</summary>
			public static SqlSymbolFactory SqlSymbolPrototype = new SqlSymbolFactory();

			public SqlSymbolFactory()
			{
				this.FInstanceTypeHandle = typeof(TBoldSqlSymbol).TypeHandle;
			}

			/// <summary>A new symbol of the class the reference stands for.</summary>
			public virtual object NewInstance()
			{
				return new TBoldSqlSymbol();
			}
		}
	}
}
