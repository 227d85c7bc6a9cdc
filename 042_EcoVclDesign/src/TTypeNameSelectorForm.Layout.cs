namespace Eco.Vcl.Design {
    using Elrevia.Vcl;
    
    
    public partial class TTypeNameSelectorForm {
        
        /// <summary>
        /// The form's layout, which the VCL reads from the form's resource when the form is created
        /// (CreateNew makes the form without it): the tree of type names, the OK and Cancel buttons
        /// and the tree's images, wired to the form's handlers. OK starts disabled until a selectable
        /// node is selected.
        /// </summary>
        internal void ReadLayout() {
            this.BorderStyle = TFormBorderStyle.bsDialog;
            this.Position = TPosition.poScreenCenter;
            this.ImageList1 = new TImageList(this);
            this.ImageList1.Name = "ImageList1";
            this.TreeView1 = new TTreeView(this);
            this.TreeView1.Name = "TreeView1";
            this.TreeView1.Parent = this;
            this.TreeView1.OnChange = new TTVChangedEvent(this.TreeView1Change);
            this.TreeView1.OnDblClick = new Elrevia.Vcl.TNotifyEvent(this.TreeView1DblClick);
            this.btnOk = new TButton(this);
            this.btnOk.Name = "btnOk";
            this.btnOk.Parent = this;
            this.btnOk.Caption = "OK";
            this.btnOk.Default = true;
            this.btnOk.Enabled = false;
            this.btnOk.ModalResult = TModalResult.mrOk;
            this.btnOk.OnClick = new Elrevia.Vcl.TNotifyEvent(this.btnOkClick);
            this.btnCancel = new TButton(this);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Parent = this;
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Cancel = true;
            this.btnCancel.ModalResult = TModalResult.mrCancel;
            this.ActiveControl = this.TreeView1;
        }
    }
}
