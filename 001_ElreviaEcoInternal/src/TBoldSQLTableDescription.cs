namespace Eco.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Text;

    /// <summary>
    /// A table of the database the persistence layer describes: its columns and indexes. Making one
    /// adds it to its system description; Dispose takes it out again.
    /// </summary>
    public partial class TBoldSQLTableDescription : TBoldSQLDescriptionElement, IDisposable
    {
        /// <summary>
        /// One index of the table: its columns (separated by commas, as given), whether it is the
        /// primary key and whether it is unique.
        /// </summary>
        private class IndexDescription
        {
            public string Fields;
            public bool Primary;
            public bool Unique;
        }

        private TBoldSQLSystemDescription systemDescription;
        private TBoldSQLColumnDescriptionList columnsList;
        private ArrayList indexes = new ArrayList();

        public TBoldSQLTableDescription(TBoldSQLSystemDescription aOwner, string TableName) : base(TableName)
        {
            this.systemDescription = aOwner;
            this.columnsList = new TBoldSQLColumnDescriptionList(aOwner);
            if (aOwner != null)
            {
                aOwner.SQLTablesList.Add(this);
            }
        }

        [Browsable(false)]
        public TBoldSQLSystemDescription SystemDescription
        {
            get
            {
                return this.systemDescription;
            }
        }

        [Browsable(false)]
        public TBoldSQLColumnDescriptionList ColumnsList
        {
            get
            {
                return this.columnsList;
            }
        }

        public TBoldSQLColumnDescription AddColumn(string ColumnName, string SQLType, bool AllowNull, string DefaultDBValue)
        {
            TBoldSQLColumnDescription column = new TBoldSQLColumnDescription(this, ColumnName);
            column.SQLType = SQLType;
            column.AllowNull = AllowNull;
            column.DefaultDBValue = DefaultDBValue;
            return column;
        }

        /// <summary>
        /// Adds an index over Fields (column names separated by commas) unless the table has one
        /// over the same columns; an index that is there already becomes primary or unique when
        /// asked to.
        /// </summary>
        public void EnsureIndex(string Fields, bool PrimaryIndex, bool Unique)
        {
            string key = NormalizedFields(Fields);
            foreach (IndexDescription index in this.indexes)
            {
                if (string.Compare(NormalizedFields(index.Fields), key, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    index.Primary = index.Primary || PrimaryIndex;
                    index.Unique = index.Unique || Unique || PrimaryIndex;
                    return;
                }
            }
            IndexDescription newIndex = new IndexDescription();
            newIndex.Fields = Fields;
            newIndex.Primary = PrimaryIndex;
            newIndex.Unique = Unique || PrimaryIndex;
            this.indexes.Add(newIndex);
        }

        private static string NormalizedFields(string Fields)
        {
            StringBuilder result = new StringBuilder();
            foreach (string field in Fields.Split(','))
            {
                if (field.Trim().Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result.Append(", ");
                    }
                    result.Append(field.Trim());
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// The statements that make the table and its indexes: the primary index becomes the
        /// table's primary key, every other index a create index statement.
        /// </summary>
        public void SQLForCreateTable(StringCollection Script, bool WithDefaults)
        {
            StringBuilder create = new StringBuilder();
            create.Append("CREATE TABLE ");
            create.Append(SQLName);
            create.Append(" (");
            for (int i = 0; i < ColumnsList.Count; i++)
            {
                if (i > 0)
                {
                    create.Append(", ");
                }
                create.Append(ColumnsList[i].SQLForCreate(WithDefaults));
            }
            foreach (IndexDescription index in this.indexes)
            {
                if (index.Primary)
                {
                    create.Append(", PRIMARY KEY (");
                    create.Append(NormalizedFields(index.Fields));
                    create.Append(")");
                    break;
                }
            }
            create.Append(")");
            Script.Add(create.ToString());
            int number = 0;
            foreach (IndexDescription index in this.indexes)
            {
                if (!index.Primary)
                {
                    number++;
                    Script.Add(string.Format("CREATE {0}INDEX {1} ON {2} ({3})", index.Unique ? "UNIQUE " : "", IndexName(number), SQLName, NormalizedFields(index.Fields)));
                }
            }
        }

        /// <summary>
        /// IX_table_n, cut to the longest name the database takes (the number kept).
        /// </summary>
        private string IndexName(int Number)
        {
            string suffix = "_" + Number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            string name = "IX_" + SQLName;
            int maxLength = SystemDescription == null || SystemDescription.SQLDatabaseConfig == null ? 0 : SystemDescription.SQLDatabaseConfig.MaxDbIdentifierLength;
            if (maxLength > 0 && name.Length + suffix.Length > maxLength)
            {
                name = name.Substring(0, Math.Max(0, maxLength - suffix.Length));
            }
            return name + suffix;
        }

        public void Dispose()
        {
            if (this.systemDescription != null)
            {
                this.systemDescription.SQLTablesList.Remove(this);
                this.systemDescription = null;
            }
        }
    }
}
