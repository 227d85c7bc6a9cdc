/*
 * Typed view of an ArrayList holding TBoldSQLAliasReference items, with Add, Insert and an indexer
 * that take and return that type. The getter uses as, so an item of another type stored through
 * the base class reads back as null.
 */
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
			return base[Index] as TBoldSQLAliasReference;
		}

		private void Put(int Index, [In] TBoldSQLAliasReference Value)
		{
			base[Index] = Value;
		}

		public int Add(TBoldSQLAliasReference Item)
		{
			return base.Add(Item);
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
				return this.Get(Index);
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

		/// <summary>
		/// Both constructors pass their argument straight to ArrayList.
		/// </summary>
		public TBoldSqlAliasReferenceList(int capacity) : base(capacity)
		{
		}

		public TBoldSqlAliasReferenceList(ICollection c) : base(c)
		{
		}
	}
}
