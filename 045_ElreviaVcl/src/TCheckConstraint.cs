using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// One record-level check of a dataset (Db unit): the constraint imported from the server's
    /// dictionary, the one the application adds, and the message shown when a record breaks it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TCheckConstraint : TCollectionItem
    {
        private string FCustomConstraint = "";
        private string FErrorMessage = "";
        private string FImportedConstraint = "";
        private bool FFromDictionary;

        public TCheckConstraint(TCollection Collection) : base(Collection)
        {
        }

        public string CustomConstraint
        {
            get { return FCustomConstraint; }
            set { FCustomConstraint = value ?? ""; Changed(false); }
        }

        public string ErrorMessage
        {
            get { return FErrorMessage; }
            set { FErrorMessage = value ?? ""; Changed(false); }
        }

        public bool FromDictionary
        {
            get { return FFromDictionary; }
            set { FFromDictionary = value; Changed(false); }
        }

        public string ImportedConstraint
        {
            get { return FImportedConstraint; }
            set { FImportedConstraint = value ?? ""; Changed(false); }
        }

        /// <summary>
        /// The imported constraint, else the custom one, else the class name.
        /// </summary>
        protected internal override string GetDisplayName()
        {
            string result = FImportedConstraint;
            if (result.Length == 0)
            {
                result = FCustomConstraint;
            }
            if (result.Length == 0)
            {
                result = base.GetDisplayName();
            }
            return result;
        }

        public override void Assign(TPersistent Source)
        {
            TCheckConstraint source = Source as TCheckConstraint;
            if (source == null)
            {
                base.Assign(Source);
                return;
            }
            FCustomConstraint = source.FCustomConstraint;
            FErrorMessage = source.FErrorMessage;
            FImportedConstraint = source.FImportedConstraint;
            FFromDictionary = source.FFromDictionary;
            Changed(false);
        }
    }
}
