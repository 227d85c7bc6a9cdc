namespace Eco.Internal
{
    using System.ComponentModel;
    using System.Text;

    /// <summary>
    /// A column of a table description: its SQL type, whether it takes null and its default value
    /// in the database (empty for none). Making one adds it to its table.
    /// </summary>
    public partial class TBoldSQLColumnDescription : TBoldSQLDescriptionElement
    {
        private TBoldSQLTableDescription table;
        private string sqlType = "";
        private bool allowNull = true;
        private string defaultDBValue = "";

        public TBoldSQLColumnDescription(TBoldSQLTableDescription aOwner, string ColumnName) : base(ColumnName)
        {
            this.table = aOwner;
            if (aOwner != null)
            {
                aOwner.ColumnsList.Add(this);
            }
        }

        [Browsable(false)]
        public TBoldSQLTableDescription Table
        {
            get
            {
                return this.table;
            }
        }

        public string SQLType
        {
            get
            {
                return this.sqlType;
            }
            set
            {
                this.sqlType = value == null ? "" : value;
            }
        }

        public bool AllowNull
        {
            get
            {
                return this.allowNull;
            }
            set
            {
                this.allowNull = value;
            }
        }

        public string DefaultDBValue
        {
            get
            {
                return this.defaultDBValue;
            }
            set
            {
                this.defaultDBValue = value == null ? "" : value;
            }
        }

        /// <summary>
        /// The column as a create table statement lists it: name, type, NOT NULL when it takes no
        /// null, and the default when there is one and the database takes defaults.
        /// </summary>
        public string SQLForCreate(bool WithDefault)
        {
            StringBuilder result = new StringBuilder();
            result.Append(SQLName);
            result.Append(' ');
            result.Append(SQLType);
            if (WithDefault && DefaultDBValue.Length > 0)
            {
                result.Append(" DEFAULT ");
                result.Append(DefaultDBValue);
            }
            if (!AllowNull)
            {
                result.Append(" NOT NULL");
            }
            return result.ToString();
        }
    }
}
