using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Eco.Internal
{
	[global::Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSqlAliasReferenceList : ArrayList
	{
		private TBoldSQLAliasReference Get(int Index)
		{
			// The "as" cast turns an element of the wrong type into null instead of throwing an
			// exception.
			TBoldSQLAliasReference result = base[Index] as TBoldSQLAliasReference;
			return result;
		}

		private void Put(int Index, [In] TBoldSQLAliasReference Value)
		{
			base[Index] = Value;
		}

		public int Add(TBoldSQLAliasReference Item)
		{
			int result = base.Add(Item);
			return result;
		}

		public void Insert(int Index, TBoldSQLAliasReference Item)
		{
			base.Insert(Index, Item);
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public new TBoldSQLAliasReference this[int Index]
		{
			get
			{
				TBoldSQLAliasReference result = this.Get(Index);
				return result;
			}
			[param: In]
			set
			{
				this.Put(Index, value);
			}
		}

		public TBoldSqlAliasReferenceList()
		{
		}

		public TBoldSqlAliasReferenceList(int capacity) : base(capacity)
		{
		}

		public TBoldSqlAliasReferenceList(ICollection c) : base(c)
		{
		}
	}
}
