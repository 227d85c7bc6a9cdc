/*
 * Keeps SQL description elements in an indexable list that also hashes them by SQL name, so
 * callers can fetch an element by position or by name. The constructor registers a SqlNameIndex
 * and passes a reference to the shared BoldPSDescriptionsSQL.IndexSqlName, the slot that every
 * name lookup reads back. TBoldSQLTableDescriptionList reuses that index through its base
 * constructor. It narrows results to table descriptions and adds a way to collect the table names.
 */
using System.Collections.Specialized;
using System.ComponentModel;

using Eco.Persistence;
using Eco.Internal;

namespace Eco.Internal
{
    public class TBoldSQLDescriptionList : TBoldIndexableList
    {

		/// <summary>
		/// The as-cast yields null, rather than throwing, when the stored item is not a description
		/// element.
		/// </summary>
		internal TBoldSQLDescriptionElement ElementByIndex(int index)
		{
            return base[index] as TBoldSQLDescriptionElement;
		}

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TBoldSQLDescriptionElement this[int index]
		{
			get
			{
				return ElementByIndex(index);
			}
		}

		internal TBoldSQLDescriptionElement ElementBySqlName(string SQLName)
		{
            // Looks the name up in the index whose slot number the constructor stored in
            // BoldPSDescriptionsSQL.IndexSqlName, and yields null when the found item is not a description
            // element.
            return ((object)((TBoldUnOrderedIndexableList)(this))[Eco.Internal.Units.BoldPSDescriptionsSQL.IndexSqlName] as SqlNameIndex).FindByString(SQLName) as TBoldSQLDescriptionElement;
		}
        [System.Runtime.CompilerServices.SpecialName]
        public TBoldSQLDescriptionElement get_ItemsBySQLName(string SQLName)
		{
			return ElementBySqlName(SQLName);
		}

        /// <summary>
        /// Set once by the constructor to the system description that the list was built for.
        /// </summary>
        internal TBoldSQLSystemDescription SystemDescription;

		public TBoldSQLDescriptionList(TBoldSQLSystemDescription SystemDescription) : base()
        {
			// Room for one index is reserved before AddIndex runs. The slot number that AddIndex
			// returns is handed, with a reference to IndexSqlName, to SetIndexVariable.
			SetIndexCapacity(1);
			Eco.Internal.Units.BoldIndexableList.SetIndexVariable(ref Eco.Internal.Units.BoldPSDescriptionsSQL.IndexSqlName,AddIndex(new SqlNameIndex()));
            this.SystemDescription = SystemDescription;
		}
    }

    internal class SqlNameIndex : TBoldStringHashIndex
    {
		/// <summary>
		/// Items are keyed by their SQLName, so FindByString matches on that name.
		/// </summary>
		protected internal override string ItemAsKeyString(object Item)
		{
            return (Item as TBoldSQLDescriptionElement).SQLName;
		}

		public SqlNameIndex()
		{
		}
    }


    public class TBoldSQLTableDescriptionList : TBoldSQLDescriptionList
    {

        /// <summary>
        /// Because this is declared with new, a caller holding the list as TBoldSQLDescriptionList
        /// gets the base method instead. Here a non-table item gives null.
        /// </summary>
        internal new TBoldSQLTableDescription ElementByIndex(int index)
		{
            return (object)base[index] as TBoldSQLTableDescription;
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
		public new TBoldSQLTableDescription this[int index]
		{
			get
			{
				return ElementByIndex(index);
			}
		}

		internal new TBoldSQLTableDescription ElementBySqlName(string SQLName)
		{
            // Uses the same SQL-name index slot as the base class, but the result is null when the
            // found element is not a table description.
            return ((object)((TBoldUnOrderedIndexableList)(this))[Eco.Internal.Units.BoldPSDescriptionsSQL.IndexSqlName] as SqlNameIndex).FindByString(SQLName) as TBoldSQLTableDescription;
		}
        [System.Runtime.CompilerServices.SpecialName]
        public new TBoldSQLTableDescription get_ItemsBySQLName(string SQLName)
		{
			return ElementBySqlName(SQLName);
		}

		/// <summary>
		/// Walks positions 0 through Count-1 in order, adding each table's SQLName. For Count 3,
		/// TempInt is 2 and then 3, so i visits 0, 1 and 2. On an empty list TempInt is -1, so the
		/// loop is skipped and an empty collection is returned.
		/// </summary>
		public StringCollection AsStringCollection()
		{
			int TempInt;
			TempInt = Count - 1;
			int i = 0;
            StringCollection Result = new StringCollection();
			if (TempInt >= i)
			{
				TempInt++;
				do
				{
					Result.Add(this[i].SQLName);
					i++;
				}
				while (!(i == TempInt));
			}
			return Result;
		}

		/// <summary>
		/// The base constructor also registers the SQL-name index that this class's lookups rely
		/// on.
		/// </summary>
		public TBoldSQLTableDescriptionList(TBoldSQLSystemDescription SystemDescription) : base(SystemDescription)
		{
		}
    }
}
