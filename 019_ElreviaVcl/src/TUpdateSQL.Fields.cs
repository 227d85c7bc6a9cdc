using System;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public abstract partial class TDataSetUpdateObject
    {
        protected internal bool Disposed_;

        /// <summary>The dataset whose cached updates this object applies (kept by the subclass).</summary>
        protected internal abstract TDataSet GetDataSet();

        protected internal abstract void SetDataSet(TDataSet ADataSet);

        /// <summary>Applies the current record of the dataset for one kind of update.</summary>
        public abstract void Apply(TUpdateKind UpdateKind);
    }

    public abstract partial class TSQLUpdateObject
    {
        /// <summary>The SQL statement this object runs for one kind of update.</summary>
        protected internal abstract TStrings GetSQL(TUpdateKind UpdateKind);
    }

    public partial class TUpdateSQL
    {
        internal TDataSet FDataSet;
        internal TQuery[] FQueries;
        internal TStrings[] FSQLText;
        internal string FDatabaseName = "";
        internal string FSessionName = "";

        /// <summary>
        /// Fills the parameters of one update kind's query from the dataset: a parameter named
        /// OLD_name takes the field's value before the change, any other parameter the field's
        /// new value. Parameters without a matching field are left as they are.
        /// </summary>
        public void SetParams(TDataSet ADataSet, TUpdateKind UpdateKind)
        {
            if (ADataSet == null)
            {
                Db.DatabaseError(BDEConst.SNoDataSet);
            }
            TQuery query = GetQuery(UpdateKind);
            for (int i = 0; i < query.Params.Count; i++)
            {
                TParam param = query.Params.get_Items(i);
                string name = param.Name;
                bool old = name.Length > 4 && string.Compare(name.Substring(0, 4), "OLD_", true) == 0;
                if (old)
                {
                    name = name.Substring(4);
                }
                TField field = ADataSet.FindField(name);
                if (field == null)
                {
                    continue;
                }
                param.AssignFieldValue(field, old ? field.OldValue : field.NewValue);
            }
        }

        /// <summary>
        /// Runs the statement of one update kind with the parameters already set. Exactly one row
        /// must be affected; otherwise the update failed.
        /// </summary>
        public void ExecSQL(TUpdateKind UpdateKind)
        {
            TQuery query = GetQuery(UpdateKind);
            query.Prepared = true;
            query.ExecSQL();
            if (query.RowsAffected != 1)
            {
                Db.DatabaseError(BDEConst.SUpdateFailed);
            }
        }
    }
}
