using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Elrevia.Delphi.System;
using Eco.Collections;
using Eco.Handles;
using Eco.AutoContainers;
using Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.ModelLayer;
using Eco.Ide;
using Attribute = Eco.ModelLayer.Attribute;

namespace Eco.ModelEditor
{
  /// <summary>
  /// Main form for browsing and editing the model.
  /// </summary>
  public class ModelEditorForm : System.Windows.Forms.Form
	{
    #region variables
    /// <summary>
    /// Maps an element's exact runtime Type to its cached detail form. Lookup uses GetType(), so
    /// only these five types get a form.
    /// </summary>
    private Hashtable detailForms = new Hashtable();
    private EcoModelLayerSpace m_EcoSpace;
    public EcoModelLayerSpace EcoSpace
    {
      get { return m_EcoSpace; }
    }

    private System.ComponentModel.IContainer components;
    private Eco.Handles.ReferenceHandle rhRoot;
    private Eco.WinForm.EcoActionExtender EcoGlobalActions;
    private Eco.WinForm.EcoDragDropExtender EcoDragDrop;
    private Eco.WinForm.EcoAutoFormExtender EcoAutoForms;
    private Eco.WinForm.EcoListActionExtender EcoListActions;

    private Eco.Handles.ExpressionHandle ehTopLevelPackages;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ContextMenu contextMenu1;
    private System.Windows.Forms.MenuItem mnuAddClass;
    private System.Windows.Forms.MenuItem mnuRemoveClass;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem mnuAddAssoc;
    private System.Windows.Forms.MenuItem mnuRemoveAssoc;
    private System.Windows.Forms.MenuItem mnuAddAttribute;
    private System.Windows.Forms.MenuItem mnuAddMethod;
    private System.Windows.Forms.MenuItem mnuRemoveAttribute;
    private System.Windows.Forms.MenuItem mnuRemoveMethod;
    private System.Windows.Forms.MenuItem mnuAddPackage;
    private System.Windows.Forms.MenuItem mnuRemovePackage;
    private System.Windows.Forms.TreeView treeView1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private DataBoundEcoTreeView tv;
    private TaggedValueForm taggedValueForm;
    #endregion

    public ModelEditorForm(EcoModelLayerSpace space)
    {
      InitializeComponent();
      Eco.Windows.Forms.WinFormDequeuer.Active = true;
      EcoListActions.DeleteQuestion = Eco.Windows.Forms.FormsStringRes.sDeleteQuestion;
      
      // The space must be stored first: the EcoSpace property read below, by rhRoot and by every
      // detail form constructor, returns this field.
      m_EcoSpace = space;
      //Set the root handle's space.
      this.rhRoot.EcoSpace = (EcoSpace)m_EcoSpace;
      //Set the space active.
      m_EcoSpace.Active = true;

      #region Create and map DataBoundEcoTreeView
      tv = new DataBoundEcoTreeView();
      tv.Parent = splitContainer1.Panel1;
      tv.Dock = DockStyle.Fill;
      tv.ImageList = imageList1;
      tv.DataSource = ehTopLevelPackages;
      tv.ContextMenu = contextMenu1;
      // Index 6 is the image keyed "EMPTY.BMP" in InitializeComponent.
      tv.EmptyImageIndex = 6;
      tv.LabelEdit = true;
      tv.AfterSelect += new TreeViewEventHandler(AfterSelect);
      // MouseDown records the click point that GetPopupObject later uses, so context-menu actions
      // target the node under the click rather than the selected node.
      tv.MouseDown += new MouseEventHandler(panel1_MouseDown);
      tv.DoubleClick += new EventHandler(treeview_DoubleClick);
      tv.KeyDown += new KeyEventHandler(treeView1_KeyDown);
      tv.BeforeLabelEdit += new NodeLabelEditEventHandler(treeView1_BeforeLabelEdit);
      tv.AfterLabelEdit += new NodeLabelEditEventHandler(treeView1_AfterLabelEdit);
      #endregion

      #region Create and map detail forms
      detailForms[typeof(Class)] = new ClassForm(EcoSpace);
      detailForms[typeof(Package)] = new PackageForm(EcoSpace);
      detailForms[typeof(Association)] = new AssociationForm(EcoSpace);
      detailForms[typeof(Attribute)] = new AttributeForm(EcoSpace);
      detailForms[typeof(AssociationEnd)] = new AssociationEndForm(EcoSpace);

      taggedValueForm = new TaggedValueForm(EcoSpace);

      // Re-keys images 0–5 so their keys equal the type names produced by the "ImageKey" OCL
      // column (self.oclType.TypeName), letting each node find its icon by type. Index 6 keeps its
      // designer key.
      imageList1.Images.SetKeyName(0, "AssociationEnd");
      imageList1.Images.SetKeyName(1, "Association");
      imageList1.Images.SetKeyName(2, "Attribute");
      imageList1.Images.SetKeyName(3, "Class");
      imageList1.Images.SetKeyName(4, "Operation");
      imageList1.Images.SetKeyName(5, "Package");
      #endregion
    }

    /// <summary>
    /// Tree client coordinates of the most recent mouse-down; both are 0 until the first click.
    /// </summary>
    private int lastx=0, lasty=0;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Eco.Handles.OclColumn oclColumn1 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn2 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn3 = new Eco.Handles.OclColumn();
      Eco.Handles.Nesting nesting1 = new Eco.Handles.Nesting();
      Eco.Handles.OclColumn oclColumn4 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn5 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn6 = new Eco.Handles.OclColumn();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelEditorForm));
      Eco.Handles.Nesting nesting2 = new Eco.Handles.Nesting();
      Eco.Handles.OclColumn oclColumn7 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn8 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn9 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn10 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn11 = new Eco.Handles.OclColumn();
      Eco.Handles.Nesting nesting3 = new Eco.Handles.Nesting();
      Eco.Handles.OclColumn oclColumn12 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn13 = new Eco.Handles.OclColumn();
      Eco.Handles.Nesting nesting4 = new Eco.Handles.Nesting();
      Eco.Handles.OclColumn oclColumn14 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn15 = new Eco.Handles.OclColumn();
      Eco.Handles.Nesting nesting5 = new Eco.Handles.Nesting();
      Eco.Handles.OclColumn oclColumn16 = new Eco.Handles.OclColumn();
      Eco.Handles.OclColumn oclColumn17 = new Eco.Handles.OclColumn();
      this.rhRoot = new Eco.Handles.ReferenceHandle();
      this.EcoListActions = new Eco.WinForm.EcoListActionExtender();
      this.EcoDragDrop = new Eco.WinForm.EcoDragDropExtender();
      this.EcoGlobalActions = new Eco.WinForm.EcoActionExtender();
      this.EcoAutoForms = new Eco.WinForm.EcoAutoFormExtender();
      this.ehTopLevelPackages = new Eco.Handles.ExpressionHandle();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.contextMenu1 = new System.Windows.Forms.ContextMenu();
      this.mnuAddClass = new System.Windows.Forms.MenuItem();
      this.mnuRemoveClass = new System.Windows.Forms.MenuItem();
      this.mnuAddAssoc = new System.Windows.Forms.MenuItem();
      this.mnuRemoveAssoc = new System.Windows.Forms.MenuItem();
      this.mnuAddAttribute = new System.Windows.Forms.MenuItem();
      this.mnuAddMethod = new System.Windows.Forms.MenuItem();
      this.mnuRemoveAttribute = new System.Windows.Forms.MenuItem();
      this.mnuRemoveMethod = new System.Windows.Forms.MenuItem();
      this.mnuAddPackage = new System.Windows.Forms.MenuItem();
      this.mnuRemovePackage = new System.Windows.Forms.MenuItem();
      this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // rhRoot
      // 
      this.rhRoot.EcoSpaceTypeName = "Eco.ModelLayer.EcoModelLayerSpace";
      // 
      // EcoListActions
      // 
      this.EcoListActions.DeleteQuestion = "Delete object(s)?";
      // 
      // EcoGlobalActions
      // 
      this.EcoGlobalActions.RootHandle = this.rhRoot;
      // 
      // ehTopLevelPackages
      // 
      this.ehTopLevelPackages.AddDefaultProperties = false;
      this.ehTopLevelPackages.AddExternalId = true;
      oclColumn1.Expression = "self.Name";
      oclColumn1.Name = "Name";
      oclColumn1.TypeName = "n/a";
      oclColumn2.Expression = "self.oclType.TypeName";
      oclColumn2.Name = "ImageKey";
      oclColumn2.TypeName = "n/a";
      oclColumn3.Expression = "self.ownedElement->ordergeneric(me|me.oclType.TypeName, #Descending,\r\n   Name, #" +
          "Ascending)";
      oclColumn3.Name = "Children";
      oclColumn3.Nested = true;
      oclColumn3.NestingName = "SubNodes";
      oclColumn3.TypeName = "n/a";
      this.ehTopLevelPackages.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                  oclColumn1,
                  oclColumn2,
                  oclColumn3});
      this.ehTopLevelPackages.Expression = "Package.allInstances->select(p|p.Package_->IsEmpty)->orderBy(name)";
      nesting1.AddDefaultNestings = false;
      oclColumn4.Expression = "self.Name";
      oclColumn4.Name = "Name";
      oclColumn4.TypeName = "n/a";
      oclColumn5.Expression = "self.oclType.TypeName";
      oclColumn5.Name = "ImageKey";
      oclColumn5.TypeName = "n/a";
      oclColumn6.Expression = "if self.oclIsTypeOf(Package) then   self.oclAsType(Package).ownedElement else if s" +
          "elf.oclIsTypeOf(Class) then   let c = self.oclAsType(Class) in (c.Feature->union" +
          "(c.associationEnd.OtherEnd)) else   ModelElement.EmptyList endif endif->orderg" +
          "eneric(me|me.oclType.TypeName, #Descending,    Name, #Ascending)";
      oclColumn6.Name = "Children";
      oclColumn6.Nested = true;
      oclColumn6.NestingName = "SubNodes";
      oclColumn6.TypeName = "n/a";
      nesting1.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                  oclColumn4,
                  oclColumn5,
                  oclColumn6});
      nesting1.Name = "SubNodes";
      nesting1.TypeName = "ModelElement";
      nesting2.AddDefaultNestings = false;
      oclColumn7.Expression = "self.Name";
      oclColumn7.Name = "Name";
      oclColumn7.TypeName = "n/a";
      oclColumn8.Expression = "3";
      oclColumn8.Name = "ImageIndex";
      oclColumn8.TypeName = "n/a";
      oclColumn9.Expression = "self.feature->filterOnType(Attribute)";
      oclColumn9.Name = "Attributes";
      oclColumn9.Nested = true;
      oclColumn9.NestingName = "Attribute";
      oclColumn9.TypeName = "n/a";
      oclColumn10.Expression = "self.AssociationEnd.OtherEnd";
      oclColumn10.Name = "AssociationEnds";
      oclColumn10.Nested = true;
      oclColumn10.NestingName = "AssociationEnd";
      oclColumn10.TypeName = "n/a";
      oclColumn11.Expression = "self.feature->filterOnType(Method)";
      oclColumn11.Name = "Methods";
      oclColumn11.Nested = true;
      oclColumn11.NestingName = "Method";
      oclColumn11.TypeName = "n/a";
      nesting2.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                  oclColumn7,
                  oclColumn8,
                  oclColumn9,
                  oclColumn10,
                  oclColumn11});
      nesting2.Name = "Class";
      nesting2.TypeName = "Class";
      nesting3.AddDefaultNestings = false;
      oclColumn12.Expression = "self.Name";
      oclColumn12.Name = "Name";
      oclColumn12.TypeName = "n/a";
      oclColumn13.Expression = "2";
      oclColumn13.Name = "ImageIndex";
      oclColumn13.TypeName = "n/a";
      nesting3.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                  oclColumn12,
                  oclColumn13});
      nesting3.Name = "Attribute";
      nesting3.TypeName = "";
      nesting4.AddDefaultNestings = false;
      oclColumn14.Expression = "0";
      oclColumn14.Name = "ImageIndex";
      oclColumn14.TypeName = "n/a";
      oclColumn15.Expression = "self.RuntimeName";
      oclColumn15.Name = "Name";
      oclColumn15.TypeName = "n/a";
      nesting4.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                  oclColumn14,
                  oclColumn15});
      nesting4.Name = "Association";
      nesting4.TypeName = "Association";
      nesting5.AddDefaultNestings = false;
      oclColumn16.Expression = "self.RuntimeName";
      oclColumn16.Name = "Name";
      oclColumn16.TypeName = "n/a";
      oclColumn17.Expression = "4";
      oclColumn17.Name = "ImageIndex";
      oclColumn17.TypeName = "n/a";
      nesting5.Columns.AddRange(new Eco.Handles.AbstractColumn[] {
                  oclColumn16,
                  oclColumn17});
      nesting5.Name = "AssociationEnd";
      nesting5.TypeName = "AssociationEnd";
      this.ehTopLevelPackages.Nestings.AddRange(new Eco.Handles.Nesting[] {
                  nesting1,
                  nesting2,
                  nesting3,
                  nesting4,
                  nesting5});
      this.ehTopLevelPackages.RootHandle = this.rhRoot;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "umlRole16.bmp");
      this.imageList1.Images.SetKeyName(1, "umlAssociation16.bmp");
      this.imageList1.Images.SetKeyName(2, "umlAttribute16.bmp");
      this.imageList1.Images.SetKeyName(3, "umlClass16.bmp");
      this.imageList1.Images.SetKeyName(4, "umlOperation16.bmp");
      this.imageList1.Images.SetKeyName(5, "Package.bmp");
      this.imageList1.Images.SetKeyName(6, "EMPTY.BMP");
      // 
      // contextMenu1
      // 
      this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddClass,
            this.mnuRemoveClass,
            this.mnuAddAssoc,
            this.mnuRemoveAssoc,
            this.mnuAddAttribute,
            this.mnuAddMethod,
            this.mnuRemoveAttribute,
            this.mnuRemoveMethod,
            this.mnuAddPackage,
            this.mnuRemovePackage});
      this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
      // 
      // mnuAddClass
      // 
      this.mnuAddClass.Index = 0;
      resources.ApplyResources(this.mnuAddClass, "mnuAddClass");
      this.mnuAddClass.Click += new System.EventHandler(this.mnuItemAddClass_Click);
      // 
      // mnuRemoveClass
      // 
      this.mnuRemoveClass.Index = 1;
      resources.ApplyResources(this.mnuRemoveClass, "mnuRemoveClass");
      this.mnuRemoveClass.Click += new System.EventHandler(this.RemoveCurrentPopup_Click);
      // 
      // mnuAddAssoc
      // 
      this.mnuAddAssoc.Index = 2;
      resources.ApplyResources(this.mnuAddAssoc, "mnuAddAssoc");
      this.mnuAddAssoc.Click += new System.EventHandler(this.menuItem3_Click);
      // 
      // mnuRemoveAssoc
      // 
      this.mnuRemoveAssoc.Index = 3;
      resources.ApplyResources(this.mnuRemoveAssoc, "mnuRemoveAssoc");
      this.mnuRemoveAssoc.Click += new System.EventHandler(this.RemoveCurrentPopup_Click);
      // 
      // mnuAddAttribute
      // 
      this.mnuAddAttribute.Index = 4;
      resources.ApplyResources(this.mnuAddAttribute, "mnuAddAttribute");
      this.mnuAddAttribute.Click += new System.EventHandler(this.mnuAddAttribute_Click);
      // 
      // mnuAddMethod
      // 
      this.mnuAddMethod.Index = 5;
      resources.ApplyResources(this.mnuAddMethod, "mnuAddMethod");
      this.mnuAddMethod.Click += new System.EventHandler(this.mnuAddMethod_Click);
      // 
      // mnuRemoveAttribute
      // 
      this.mnuRemoveAttribute.Index = 6;
      resources.ApplyResources(this.mnuRemoveAttribute, "mnuRemoveAttribute");
      this.mnuRemoveAttribute.Click += new System.EventHandler(this.RemoveCurrentPopup_Click);
      // 
      // mnuRemoveMethod
      // 
      this.mnuRemoveMethod.Index = 7;
      resources.ApplyResources(this.mnuRemoveMethod, "mnuRemoveMethod");
      this.mnuRemoveMethod.Click += new System.EventHandler(this.RemoveCurrentPopup_Click);
      // 
      // mnuAddPackage
      // 
      this.mnuAddPackage.Index = 8;
      resources.ApplyResources(this.mnuAddPackage, "mnuAddPackage");
      this.mnuAddPackage.Click += new System.EventHandler(this.mnuAddPackage_Click);
      // 
      // mnuRemovePackage
      // 
      this.mnuRemovePackage.Index = 9;
      resources.ApplyResources(this.mnuRemovePackage, "mnuRemovePackage");
      this.mnuRemovePackage.Click += new System.EventHandler(this.RemoveCurrentPopup_Click);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 0;
      this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2});
      resources.ApplyResources(this.menuItem1, "menuItem1");
      // 
      // menuItem2
      // 
      this.menuItem2.Index = 0;
      resources.ApplyResources(this.menuItem2, "menuItem2");
      this.menuItem2.Click += new System.EventHandler(this.Exit_Click);
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.treeView1);
      // 
      // treeView1
      // 
      resources.ApplyResources(this.treeView1, "treeView1");
      this.treeView1.Name = "treeView1";
      this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
      this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
      this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
      // 
      // ModelEditorForm
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.splitContainer1);
      this.Menu = this.mainMenu1;
      this.Name = "ModelEditorForm";
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region General
    // Shows the detail form matching the type of the selected element.
    private void AfterSelect(object sender, TreeViewEventArgs e)
    {
      IObject current = GetCurrentObject();
      if (current != null)
      {
        ModelElement element = current.AsObject as ModelElement;
        // Types without an entry, such as Method, give null here, and the right panel keeps
        // whatever it showed before.
        IDetailForm detailForm = detailForms[element.GetType()] as IDetailForm;
        if (detailForm != null)
        {
          detailForm.SetRoot(current);
          taggedValueForm.SetRoot(current);
          // One TaggedValueForm is shared by all detail forms, so its panel is moved into the
          // chosen form's host on every selection.
          taggedValueForm.GetPanel().Parent = detailForm.GetTaggedValueHost();
          // Clearing before adding keeps a single detail control visible; the cached forms are
          // reused on later selections.
          splitContainer1.Panel2.Controls.Clear();
          detailForm.GetControl().Parent = splitContainer1.Panel2;
        }
      }
    }

    //Helper method
    private IObject GetObjFromNode(DataBoundTreeNode node)
    {
      // Only values that expose an IElementProvider yield an object; any other node value gives
      // null.
      IElementProvider ep = node.Value as IElementProvider;
      if (ep != null)
        return ep.Element as IObject;
      return null;
    }

    //Helper method
    private IObject GetObjectFromNode(DataBoundTreeNode node)
    {
      IObject io = null;
      if (node != null)
        io = GetObjFromNode(node);
      return io;
    }

    // Gets the element corresponding to the currently selected node in the tree.
    private IObject GetCurrentObject()
    {
      return tv.CurrentObject;
    }

    public IObject GetPopupObject()
    {
      // GetNodeAt returns null over empty tree space; the null passes through GetObjectFromNode,
      // and the Popup handler then hides every item.
      DataBoundTreeNode DBNode = tv.GetNodeAt(lastx, lasty) as DataBoundTreeNode;
      return GetObjectFromNode(DBNode);
    }

    private void contextMenu1_Popup(object sender, System.EventArgs e)
    {
      // For example, a Package shows add class, add association, add package and remove package; a
      // Class shows add attribute, add method and remove class.
      IObject io = GetPopupObject();
      if (io != null) {
        mnuAddClass.Visible = io.AsObject is Package;
        mnuAddAssoc.Visible = io.AsObject is Package;
        mnuAddPackage.Visible = io.AsObject is Package;
        mnuAddAttribute.Visible = io.AsObject is Class;
        mnuAddMethod.Visible = io.AsObject is Class;
        mnuRemoveClass.Visible = io.AsObject is Class;
        mnuRemoveAttribute.Visible = io.AsObject is Attribute;
        mnuRemovePackage.Visible = io.AsObject is Package;
        mnuRemoveAssoc.Visible = io.AsObject is Association;
        mnuRemoveMethod.Visible = io.AsObject is Method;
      }
      else {
        foreach (MenuItem item in contextMenu1.MenuItems)
          item.Visible = false;
      }
    }

    private void mnuItemAddClass_Click(object sender, System.EventArgs e)
    {
      // The Popup handler shows this item only for a Package, so the cast yields a package here.
      Package p = GetPopupObject().AsObject as Package;
      Class c = new Class(EcoSpace);
      c.Name = "NewClass";
      p.OwnedElement.Add(c);
    }

    private void RemoveCurrentPopup_Click(object sender, System.EventArgs e)
    {
      // Shared by all remove items; it deletes the element under the last mouse-down point,
      // whatever its type.
      GetPopupObject().Delete();
    }

    private void Exit_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      lastx = e.X;
      lasty = e.Y;
    }

    private void menuItem3_Click(object sender, System.EventArgs e)
    {
      Package p = GetPopupObject().AsObject as Package;
      Association assoc = new Association(EcoSpace);
      assoc.Name = "NewAssociation";
      // The association joins the package through its Package_ reference, while a new class is
      // added through OwnedElement instead.
      assoc.Package_ = p;
      AssociationEnd end1 = new AssociationEnd(EcoSpace);
      AssociationEnd end2 = new AssociationEnd(EcoSpace);
      // New associations default to a "*" end and a "1" end, both navigable and unordered; no
      // participant class is set on either end.
      end1.Multiplicity = "*";
      end1.IsNavigable = true;
      end1.Ordering = OrderingKind.Unordered;
      end2.Multiplicity = "1";
      end2.IsNavigable = true;
      end2.Ordering = OrderingKind.Unordered;
      assoc.AssociationEnd.Add(end1);
      assoc.AssociationEnd.Add(end2);
    }

    private void mnuAddAttribute_Click(object sender, System.EventArgs e)
    {
      Class cce = GetPopupObject().AsObject as Class;
      Attribute att = new Attribute(EcoSpace);
      att.Name = "NewAttribute";

      // New attributes start with type "String".
      att.AttributeType = "String";
      cce.Feature.Add(att);
    }

    private void mnuAddMethod_Click(object sender, System.EventArgs e)
    {
      Class cce = GetPopupObject().AsObject as Class;
      Method met = new Method(EcoSpace);
      met.Name = "NewMethod";

      cce.Feature.Add(met);
    }

    private void mnuAddPackage_Click(object sender, System.EventArgs e)
    {
      Package pce = GetPopupObject().AsObject as Package;
      Package np = new Package(EcoSpace);
      np.Name = "NewPackage";

      // Setting the parent reference nests the new package under the clicked one.
      np.Package_ = pce;
    }

    private void treeview_DoubleClick(object sender, System.EventArgs e)
    {
      // Unlike the menu handlers, a double-click acts on the selected object, not on the
      // mouse-down point.
      AutoContainerArgs args = new AutoContainerArgs(EcoSpace);
      IObject io = GetCurrentObject();
      if (io != null)
        AutoContainerService.Instance.RetrieveContainer(
          io, args).Show(args);
    }

    private void treeView1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        IObject current = GetCurrentObject();
        if (current != null)
          current.Delete();
        // The key is marked handled even when nothing is selected.
        e.Handled = true;
      }
    }

    private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      // Label is null when the edit is cancelled, and an empty label is ignored, so a name is
      // never blanked.
      if (!String.IsNullOrEmpty(e.Label))
      {
        IObject current = GetCurrentObject();
        (current.AsObject as ModelElement).Name = e.Label;
      }
    }

    private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      IObject current = GetCurrentObject();
      // Only ModelElement objects may be edited, which lets AfterLabelEdit cast the current object
      // to ModelElement.
      e.CancelEdit = current == null || !(current.AsObject is ModelElement);
    }
    #endregion

  }
}
