using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// One index of a dataset (Db unit): its ';'-separated key fields, the fields sorted
    /// descending or case-insensitively, and its options.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TIndexDef : TCollectionItem
    {
        public TIndexDef(TCollection Collection) : base(Collection)
        {
        }

        public TIndexDef(TIndexDefs Owner, string Name, string Fields, TIndexOptions Options) : base(Owner)
        {
            this.Name = Name;
            this.Fields = Fields;
            this.Options = Options;
        }

        public string Name { get; set; } = "";
        public string Fields { get; set; } = "";
        public string DescFields { get; set; } = "";
        public string CaseInsFields { get; set; } = "";
        public string Expression { get; set; } = "";
        public string Source { get; set; } = "";
        public TIndexOptions Options { get; set; }

        /// <summary>
        /// What the index is built on: its expression for an expression index, else its key
        /// fields.
        /// </summary>
        public string FieldExpression
        {
            get { return (Options & TIndexOptions.ixExpression) != 0 ? Expression : Fields; }
        }
        public int GroupingLevel { get; set; }

        protected internal override string GetDisplayName()
        {
            return Name;
        }

        public override void Assign(TPersistent ASource)
        {
            TIndexDef source = ASource as TIndexDef;
            if (source == null)
            {
                base.Assign(ASource);
                return;
            }
            Name = source.Name;
            Fields = source.Fields;
            DescFields = source.DescFields;
            CaseInsFields = source.CaseInsFields;
            Expression = source.Expression;
            Source = source.Source;
            Options = source.Options;
            GroupingLevel = source.GroupingLevel;
        }
    }
}
