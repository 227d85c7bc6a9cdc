namespace Eco.Internal
{
    using System.ComponentModel;

    /// <summary>
    /// A named part of the database the persistence layer describes (a table or a column); the
    /// description lists find their elements by SQLName.
    /// </summary>
    public abstract partial class TBoldSQLDescriptionElement
    {
        private string sqlName;

        protected TBoldSQLDescriptionElement()
        {
            this.sqlName = "";
        }

        protected TBoldSQLDescriptionElement(string SQLName)
        {
            this.sqlName = SQLName;
        }

        /// <summary>
        /// The name in the database.
        /// </summary>
        [Browsable(false)]
        public string SQLName
        {
            get
            {
                return this.sqlName;
            }
        }
    }
}
