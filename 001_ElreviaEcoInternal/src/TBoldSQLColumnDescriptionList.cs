namespace Eco.Internal
{
    using System.Collections.Specialized;
    using System.ComponentModel;
    using Elrevia.Delphi;

    /// <summary>
    /// The columns of a table description, in the order they were added, found by position or by
    /// SQLName.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldPSDescriptionsSQL")]
    public class TBoldSQLColumnDescriptionList : TBoldSQLDescriptionList
    {
        public TBoldSQLColumnDescriptionList(TBoldSQLSystemDescription SystemDescription) : base(SystemDescription)
        {
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TBoldSQLColumnDescription this[int index]
        {
            get
            {
                return base[index] as TBoldSQLColumnDescription;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public new TBoldSQLColumnDescription get_ItemsBySQLName(string SQLName)
        {
            return base.get_ItemsBySQLName(SQLName) as TBoldSQLColumnDescription;
        }

        /// <summary>
        /// The column names in list order.
        /// </summary>
        public StringCollection AsStringCollection()
        {
            StringCollection result = new StringCollection();
            for (int i = 0; i < Count; i++)
            {
                result.Add(this[i].SQLName);
            }
            return result;
        }
    }
}
