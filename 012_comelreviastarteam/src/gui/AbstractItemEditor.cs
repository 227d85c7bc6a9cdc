using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using com.quavavio.starteam.gui.basic;

namespace com.elrevia.starteam.gui
{
    public abstract partial class AbstractItemEditor : ItemEditor
    {
        protected internal java.util.Vector m_customList;
        protected internal System.ComponentModel.Container components;
        protected internal FormLayoutEngine engine;
        protected internal com.elrevia.starteam.gui.model.ErrorHandler m_handler;
        protected internal com.elrevia.starteam.gui.model.ItemModel m_itemModel;
        private TabControl tabs;

        /// <summary>
        /// Builds the editor's controls for the item in the model.
        /// </summary>
        public abstract void InitializeComponent();

        /// <summary>
        /// The tab control fills the editor.
        /// </summary>
        public virtual void layoutTabs()
        {
            engine.SetEnabled(this, true);
            // "tabs" matches the Name given to the tab control in addPropertiesTab.
            engine.setConstraints("tabs.left=form.left, tabs.top=form.top, tabs.bottom=form.bottom, tabs.right=form.right");
        }

        /// <summary>
        /// Binds the editor to the item: the old controls go, the model takes the item (and its
        /// edit lock), and the controls are built, laid out and filled from it.
        /// </summary>
        public virtual void setItem(Item item)
        {
            this.SuspendLayout();
            // The old controls and bindings go before the model takes the new item, so no binding
            // is left pointing at the previous item.
            this.wipeOutControls();
            this.tabs = null;
            this.m_customList.removeAllElements();
            this.m_itemModel.removeAllItemBindings();
            this.m_itemModel.setItem(item, this.m_handler);
            // A null item leaves the editor empty, with no controls.
            if (item != null)
            {
                // InitializeComponent creates the tabs and bindings. layoutTabs then needs the tab
                // control, and the initial values need the bindings.
                this.InitializeComponent();
                this.layoutTabs();
                this.setInitialControlValues();
                this.setWorkflowListeners(new AbstractItemEditor.WorkAction(this));
            }
            this.ResumeLayout(true);
        }

        public virtual Control getComponent()
        {
            return this;
        }

        /// <summary>
        /// Property-change listeners are accepted and ignored.
        /// </summary>
        public virtual void addPropertyChangeListener(java.beans.PropertyChangeListener listener)
        {
        }

        public virtual void addPropertyChangeListener(string propertyName, java.beans.PropertyChangeListener listener)
        {
        }

        public virtual void removePropertyChangeListener(java.beans.PropertyChangeListener listener)
        {
        }

        public virtual void removePropertyChangeListener(string propertyName, java.beans.PropertyChangeListener listener)
        {
        }

        /// <summary>
        /// Adds a tab holding a label and a bound text box for each named property the item's type
        /// has (the type's descriptors when no names are given); the first tab creates the tab
        /// control that layoutTabs lays out.
        /// </summary>
        protected internal virtual TabPage addPropertiesTab(string title, string[] propertyNames)
        {
            if (this.tabs == null)
            {
                this.tabs = new TabControl();
                this.tabs.Name = "tabs";
                this.Controls.Add(this.tabs);
            }
            TabPage page = new TabPage(title);
            page.Name = "tab" + this.tabs.TabPages.Count;
            // Needs an item in the model, which setItem ensures before InitializeComponent runs.
            Type type = this.m_itemModel.getItem().getType();
            java.util.Vector props = new java.util.Vector();
            if (propertyNames == null)
            {
                foreach (Property p in type.getProperties())
                    if (p.isDescriptor())
                        props.addElement(p);
            }
            else
            {
                foreach (string name in propertyNames)
                {
                    Property p = type.propertyForName(name);
                    // Names the type lacks are skipped. Rows are numbered by the properties kept,
                    // so the label and value names stay contiguous.
                    if (p != null)
                        props.addElement(p);
                }
            }
            string constraints = "";
            string above = null;
            for (int i = 0; i < props.size(); i++)
            {
                Property prop = (Property) props.elementAt(i);
                CustomControl label = new CustomLabelControl();
                label.getControl().Name = "label" + i;
                label.getControl().Text = SDKDisplayNames.getPropertyDisplayName(prop);
                CustomControl text = new CustomTextControl(false);
                this.m_customList.addElement(text);
                this.m_itemModel.addItemBinding(text);
                text.setPropertyAtt(prop.getName());
                text.getControl().Name = "value" + i;
                page.Controls.Add(label.getControl());
                page.Controls.Add(text.getControl());
                // The first row is 6 below the page top, and each later one is 6 below the
                // previous value box. E.g. label1.top=value0.bottom+6.
                string top = above == null ? "form.top+6" : above + ".bottom+6";
                // Labels are 150 wide at left 6. Values start at 162 (6 + 150 + 6) and stretch to
                // 6 from the right edge.
                constraints += "label" + i + ".left=form.left+6,label" + i + ".top=" + top + ",label" + i + ".width=150,"
                    + "value" + i + ".left=form.left+162,value" + i + ".top=label" + i + ".top,value" + i + ".right=form.right-6,";
                above = "value" + i;
            }
            // Each page gets its own engine, since the names label0, value0 and so on repeat on
            // every page.
            FormLayoutEngine pageEngine = new FormLayoutEngine();
            pageEngine.setConstraints(constraints);
            pageEngine.SetEnabled(page, true);
            this.tabs.TabPages.Add(page);
            return page;
        }
    }
}
