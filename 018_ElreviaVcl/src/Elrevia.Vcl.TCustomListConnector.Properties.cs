/*
 * Exposes the list connector's capabilities and its data object as properties hidden from the
 * property browser. Each capability getter asks the IBindingList when the data object implements
 * it, and otherwise falls back to the plain IList or false. Setting DataObject goes through
 * SetDataObject, which closes the dataset when a different list is assigned.
 */
namespace Elrevia.Vcl
{
    public partial class TCustomListConnector
    {
        [global::System.ComponentModel.Browsable(false)]
        public bool AllowEdit
        {
            // Without a binding list, edit, add and remove are allowed whenever the plain list is
            // not read-only.
            get => GetCanModify();
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool AllowNew
        {
            get => GetAllowNew();
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool AllowRemove
        {
            get => GetAllowRemove();
        }

        [global::System.ComponentModel.Browsable(false)]
        public System.Collections.IList DataObject
        {
            get => FDataObject;
            set => SetDataObject(value);
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool SupportsChangeNotification
        {
            get => GetSupportsChangeNotification();
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool SupportsSearching
        {
            get => GetSupportSearch();
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool SupportsSorting
        {
            get => GetSupportSort();
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool IsSorted
        {
            get => GetIsSorted();
        }
    }
}
