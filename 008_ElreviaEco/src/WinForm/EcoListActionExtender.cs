/*
 * Turns designer-chosen buttons into navigation and editing commands for a bound list of Eco
 * elements. Per-button settings (action, root handle, binding-context control and action
 * expression) live in hashtables keyed by the button. Setting an action hooks OnClick, may set the
 * caption and picks an image. On click, the button's root handle is used as a key into a control's
 * BindingContext to get a CurrencyManager, the current row's element is pulled out, and the stored
 * action is dispatched through a switch. Caption setters rename only buttons still showing the old
 * caption, and the ImageList setter re-points buttons that share the extender's list.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using Eco.Persistence;
using Eco.Handles;
using Eco.Services;
using Eco.AutoContainers;
using Eco.ObjectRepresentation;
using Eco.Globalization;
using LocalizableCategoryAttribute = Eco.Handles.LocalizableCategoryAttribute;
using LocalizableDescriptionAttribute = Eco.Handles.LocalizableDescriptionAttribute;

namespace Eco.WinForm
{
	/// <summary>
	/// Extends a <see cref="Button"/> with functionality to move and
	/// select objects in a collection.
	/// </summary>
	/// <remarks>
	/// <para/><b>To use</b>:
	/// <br/>1. Select a <see cref="Button"/> on a <see cref="Form"/>.
	/// <br/>2. Set BindingContext and RootHandle of the button
	/// in order to connect it to the database through the model. 
	/// <br/>The RootHandle is used together with the binding context
	/// to get hold of a snapshot of the list.
	/// <br/>3. Set EcoListAction to an action for the button to perform. 
	/// </remarks>
	[ToolboxItem(true), ToolboxBitmap(typeof(EcoListActionExtender), "Elrevia.Eco.WinForm.EcoListActionExtender.bmp"), ProvideProperty("EcoListAction", typeof(System.Windows.Forms.Control)), ProvideProperty("RootHandle", typeof(System.Windows.Forms.Control)), ProvideProperty("BindingContext", typeof(System.Windows.Forms.Control)), ProvideProperty("ActionExpression", typeof(System.Windows.Forms.Control)), ToolboxItemFilter("System.Windows.Forms")]
	public sealed class EcoListActionExtender : Component , IExtenderProvider
	{	    
		// Hashtables are used to hold the information, each entry is
		// added to the table whenever a control is given a value.
		//
		// Example:  SetBindingContext(control, value) => 
		//			 BindingContexts[control] = value        
		private readonly Hashtable m_ExtendedComponents = new Hashtable();
		/// <summary>
		/// ElementHandle per button, used as the data-source key in OnClick; a click on a button
		/// without one throws sHandleNotSet.
		/// </summary>
		private readonly Hashtable m_RootHandles		 = new Hashtable();
		/// <summary>
		/// Control whose BindingContext supplies the CurrencyManager; when a button has no entry,
		/// OnClick uses the button's own BindingContext.
		/// </summary>
		private readonly Hashtable m_BindingContexts	= new Hashtable();
		/// <summary>
		/// Expression text per button, read only by the ExecuteMethod action.
		/// </summary>
		private readonly Hashtable m_ActionExpressions = new Hashtable();
        /// <summary>
        /// Checked through EffectiveEnabled at the start of every click.
        /// </summary>
        private bool m_Enabled = true;

        /// <summary>
        /// A button counts as using the extender's images when its ImageList is this same
        /// reference; SetEcoListAction and the ImageList setter both compare by identity.
        /// </summary>
        private ImageList m_imageList = null;

        /// <summary>
        /// Captions are loaded from resources when the component is constructed; each serves both
        /// as a button's default text and as a marker MaySetCaption recognises as replaceable.
        /// </summary>
        private string m_CaptionAdd = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionAdd");
        private string m_CaptionDelete = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionDelete");
        private string m_CaptionMovePrev = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionMovePrev");
        private string m_CaptionMoveNext = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionMoveNext");
        private string m_CaptionMoveFirst = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionMoveFirst");
        private string m_CaptionMoveLast = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionMoveLast");
        private string m_CaptionUnlink = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionUnlink");
        private string m_CaptionReload = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionReload");
        private string m_CaptionShowAutoForm = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionShowAutoForm");
        private string m_CaptionMoveUp = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionMoveUp");
        private string m_CaptionMoveDown = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionMoveDown");
        private string m_CaptionExecuteMethod = ResManager.GetString(typeof(EcoListActionExtender), "sCaptionExecuteMethod");

        /// <summary>
        /// A null or empty question skips the confirmation dialog and performs the action at once.
        /// </summary>
        private string m_UnlinkQuestion = ResManager.GetString(typeof(EcoListActionExtender), "sUnlinkQuestion");
        private string m_DeleteQuestion = ResManager.GetString(typeof(EcoListActionExtender), "sDeleteQuestion");


		#region IExtenderProvider members

		bool IExtenderProvider.CanExtend(Object target)
		{
			// Only buttons are extended, which the casts to Button in SetEcoListAction and the
			// ImageList setter depend on.
			return target is Button;
		}

        //----------------------

        [LocalizableCategory("sCategoryECOListAction"),
        LocalizableDescription("sPropertyEcoListAction"),
        DefaultValue(ListAction.None)]
        public ListAction GetEcoListAction(Control control)
        {
            // A Hashtable returns null for an unknown key, so a button that was never given an
            // action reports None instead of failing the cast below.
            if (m_ExtendedComponents[control] == null)
            {
                return ListAction.None;
            }
            return (ListAction)m_ExtendedComponents[control];
        }

        //----------------------

        private string ActionCaption(ListAction value)
        {
            PropertyInfo pi;
            // The property name is built from the enum member name, e.g. ListAction.MoveUp reads
            // CaptionMoveUp, so every action passed in needs a matching public Caption property;
            // None never reaches here because SetEcoListAction handles it separately.
            pi = this.GetType().GetProperty("Caption" + value.ToString());
            return (string)pi.GetValue(this, null);
        }

        //----------------------

        private bool MaySetCaption(Control control)
        {
            // Text may be overwritten only while it is still the designer default (the control's
            // Name) or one of this extender's captions, so text typed by hand survives a change of
            // action.
            return (control.Text == control.Name ||
                 control.Text == CaptionAdd ||
                 control.Text == CaptionDelete ||
                 control.Text == CaptionMovePrev ||
                 control.Text == CaptionMoveNext ||
                 control.Text == CaptionMoveFirst ||
                 control.Text == CaptionMoveLast ||
                 control.Text == CaptionUnlink ||
                 control.Text == CaptionReload ||
				 control.Text == CaptionShowAutoForm ||
                 control.Text == CaptionMoveUp ||
                 control.Text == CaptionExecuteMethod ||
                 control.Text == CaptionMoveDown);
        }

        //----------------------

        public void SetEcoListAction(Control control, ListAction value)
        {
            // The cast throws for anything but a Button; CanExtend keeps the designer from
            // offering the property elsewhere.
            Button button = (Button)control;
			if(value == ListAction.None)
			{
				// Removing the entry makes GetEcoListAction return None and takes the button out
				// of later ImageList and caption updates.
				m_ExtendedComponents.Remove(control);
				control.Click -= new EventHandler(OnClick);
				// Resetting to the Name restores the default that MaySetCaption accepts, so a
				// later action can caption the button again.
				control.Text = control.Name;
                if (button.ImageList == m_imageList)
                {
                    button.ImageList = null;
                    button.ImageIndex = 0;
                }
			}
			else
			{
				// Storing the action makes the button a key of m_ExtendedComponents, which the
				// ImageList and caption setters enumerate.
				m_ExtendedComponents[control] = value;
				// Detaching first keeps a single handler when a button that already has an
				// action is given another one.
				control.Click -= new EventHandler(OnClick);
				control.Click += new EventHandler(OnClick);

                if (MaySetCaption(control))
                {
                    control.Text = ActionCaption(value);
                }

                // A button without a list adopts the extender's, which may itself still be null.
                if (button.ImageList == null)
                {
                    button.ImageList = ImageList;
                }
                // The action's numeric enum value is the image index, so the extender's images
                // must follow the order of ListAction's members; a button with its own list keeps
                // its index.
                if (button.ImageList == m_imageList)
                {
                    button.ImageIndex = (int)value;
                }
			}
        }

        //----------------------

		/// <summary>The expression an ExecuteMethod button evaluates on the current element.</summary>
		[LocalizableCategory("sCategoryECOListAction"),
        DefaultValue(null)]
		public string GetActionExpression(Control control)
		{
			// Returns null when no expression was set for the control.
			return (string)m_ActionExpressions[control];
		}

		public void SetActionExpression(Control control, string value)
		{
			// Unlike the other setters, a null value is stored rather than removed; lookups give
			// null either way.
			m_ActionExpressions[control] = value;
		}

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionExecuteMethod"),
        DefaultValue("Execute")]
        public string CaptionExecuteMethod
        {
            get
            {
                return m_CaptionExecuteMethod;
            }
            set
            {
                // The update runs before the field changes because it needs the old caption to
                // find buttons still showing it.
                UpdateConnectedComponents(ListAction.ExecuteMethod, m_CaptionExecuteMethod, value);
                m_CaptionExecuteMethod = value;
            }
        }

        //----------------------

		[LocalizableCategory("sCategoryECOListAction"),
        LocalizableDescription("sPropertyRootHandle"),
        DefaultValue(null),
        Editor("Elrevia.Eco.Handles.Design.RootHandleEditor, Elrevia.Eco.Handles.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public ElementHandle GetRootHandle(Control control)
        {
			// The as-cast yields null for buttons without an entry.
			return m_RootHandles[control] as ElementHandle;
        }

        //----------------------

        public void SetRootHandle(Control control, ElementHandle value)
        {
			// Null removes the entry so the table holds only configured buttons; a click on this
			// button then throws sHandleNotSet.
			if(value == null)
			{
				m_RootHandles.Remove(control);
			}
			else
			{
				m_RootHandles[control] = value;
			}
        }

        //----------------------

		[LocalizableCategory("sCategoryECOListAction"),
        LocalizableDescription("sBindingContextControl"),
        DefaultValue(null)]
		public Control GetBindingContext(Control control)
		{
			return m_BindingContexts[control] as Control;
		}

        //----------------------

		public void SetBindingContext(Control control, Control value)
		{
			// Null removes the entry, so OnClick falls back to the button's own BindingContext.
			if(value == null)
			{
				m_BindingContexts.Remove(control);
			}
			else
			{
				m_BindingContexts[control] = value;
			}
		}

        #endregion IExtenderProvider members

        //----------------------

        private EcoSpace GetEffectiveEcoSpace(ElementHandle elementHandle)
        {
            // The helper follows RootedHandle.RootHandle links up to a RootHandle and returns its
            // EcoSpace; any other handle type gives null.
            EcoSpace ecoSpace = EcoWinFormHelper.ConnectedEcoSpace(elementHandle);
            if (ecoSpace == null)
            {
                // Both failures raise InvalidOperationException with a localized message;
                // ShowAutoForm and ExecuteMethod are the actions that reach here.
                throw new InvalidOperationException(ResManager.GetString(this, "sErrorEcoSpaceNotSet"));
            }
            if (!ecoSpace.Active)
            {
                throw new InvalidOperationException(ResManager.GetString(this, "sErrorSystemInactive"));
            }
            return ecoSpace;
        }

        //----------------------
		
		private void DeleteObject(IObject o)
		{
			// A null object is ignored without showing a dialog.
			if(o != null)
			{
                // Short-circuit order matters: an empty question deletes at once, otherwise only
                // OK deletes and Cancel leaves the object.
                if (DeleteQuestion == null || DeleteQuestion.Length == 0 ||
                    MessageBox.Show(DeleteQuestion, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    o.Delete();
                }
			}
		}

        //----------------------

        private void Remove(IList list, Object o)
		{
			if(o != null)
			{
                // Same confirmation pattern as DeleteObject; the row is taken out of the bound
                // list, and the object itself is not deleted here.
                if (UnlinkQuestion == null || UnlinkQuestion.Length == 0 ||
                    MessageBox.Show(UnlinkQuestion, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    list.Remove(o);
                }
			}
		}

        //----------------------

        private void Reload(IObject o)
        {
            if (o == null)
            {
                return;
            }
            // The service is looked up through the object's own service provider; when none is
            // registered the click has no effect.
            IPersistenceService persistenceService = (IPersistenceService)o.ServiceProvider.GetEcoService(typeof(IPersistenceService));
            if (persistenceService != null)
            {
                persistenceService.Unload(o);
            }
        }

        //----------------------

        private void ShowAutoForm(EcoSpace effectiveEcoSpace, IElement o)
        {
			// The container is requested with ProtectedOrHigher member visibility and shown
			// non-modally through Control.Show; a null container shows nothing.
			IAutoContainer autocontainer = AutoContainerService.Instance.RetrieveContainer(o, new AutoContainerArgs(effectiveEcoSpace, false, AutoContainerMemberVisibility.ProtectedOrHigher));
            if (autocontainer != null)
            {
                (autocontainer as Control).Show();
            }
        }

        //----------------------

        private IElementCollection GetCollectionFromCurrencyManager(CurrencyManager cm)
        {
            IElementCollection collection = null;
            // cm.List qualifies only if it is an IElementProvider whose Element is an
            // IElementCollection; anything else throws sHandleHasNoList, so Add, MoveUp and
            // MoveDown need a list-valued handle.
            IElementProvider provider = cm.List as IElementProvider;
            if (provider != null)
            {
                collection = provider.Element as IElementCollection;
            }
            if (collection == null)
            {
                throw new InvalidOperationException(ResManager.GetString(this, "sHandleHasNoList"));
            }
            return collection;
        }

        //----------------------

        private void MoveObject(CurrencyManager cm, IElement o, int delta)
        {
            IElementCollection collection = GetCollectionFromCurrencyManager(cm);
            // Target index is the current position plus delta. With Count 4 and Position 3, delta
            // +1 gives 4, which fails the bound and does nothing; Position 2 with delta -1 gives
            // 1, the element is inserted at 1 and the position follows it so the same element
            // stays current.
            int index = cm.Position + delta;
            if (index >= 0 && index < cm.Count)
            {
                collection.Insert(index, o);
                cm.Position = index;
            }
        }

        //----------------------

		private void OnClick(object sender,System.EventArgs e)
		{
			// A disabled extender ignores clicks silently instead of throwing.
			if(!EffectiveEnabled())
			{
				return;
			}

            // A separate binding-context control lets the button reach the CurrencyManager of a
            // list bound under that control; the same data source in the same BindingContext gives
            // the same manager.
            Control context = (m_BindingContexts[sender] != null) ? 
                (Control)m_BindingContexts[sender] : (Control)sender;

            // The handle object itself is the data-source key, so it must be the object the list
            // control was bound to for both to share a position.
            Object rootObject = m_RootHandles[sender];
            if(rootObject == null)
            {
                throw new InvalidOperationException(ResManager.GetString(this, "sHandleNotSet"));
            }
           
            // Get the position 'pointer'
            CurrencyManager currencyManager = context.BindingContext[rootObject]
                                                  as CurrencyManager;
            // BindingContext returns a PropertyManager rather than a CurrencyManager for a
            // non-list source; the as-cast then yields null and this throws.
            if (currencyManager == null)
            {
                throw new Exception(ResManager.GetString(this, "sCannotFindBindingContext"));
            }
            
            // Get current IElement
            IElement element = null;
            object current = null;
            // Position is -1 when the list is empty, so element and current stay null and the item
            // actions below do nothing.
            if (currencyManager.Position > -1)
            {
                current = currencyManager.Current;
                // The raw row in current is kept for Unlink, which removes it from
                // currencyManager.List; the other item actions work on the element it provides.
                IElementProvider provider = (IElementProvider)current;
                if (provider != null)
                {
                    element = provider.Element;
                }
            }

        	// The action is read back through the getter, so a button with no stored action falls
        	// into the None case.
        	switch(GetEcoListAction((Control)sender))
        	{
        	case ListAction.None:
        		break;
            case ListAction.Add:
            {
                // New items are created only when the collection reports SupportsAddNew; otherwise
                // the click does nothing.
                IElementCollection collection = GetCollectionFromCurrencyManager(currencyManager);
                if (collection.SupportsAddNew)
                {
                    collection.AddNew();
                }
                break;
            }
            case ListAction.Delete:
                // Elements that are not IObject are ignored by Delete and Reload.
                if (element is IObject)
                {
                    DeleteObject(element as IObject);
                }
        		break;
        	case ListAction.MovePrev:
        		// Navigation only changes the position, which every control bound through the same
        		// CurrencyManager follows.
        		currencyManager.Position -= 1;
        		break;
        	case ListAction.MoveNext:
        		currencyManager.Position += 1;
        		break;
        	case ListAction.MoveFirst:
        		currencyManager.Position = 0;
        		break;
        	case ListAction.MoveLast:
        		// Count is assigned rather than Count - 1; the CurrencyManager's Position setter
        		// decides the resulting position.
        		currencyManager.Position = currencyManager.Count;
        		break;
        	case ListAction.Unlink:
                // The confirmation and removal happen in Remove; a null current (empty list) is
                // skipped there.
                Remove(currencyManager.List, current);
        		break;
            case ListAction.Reload:
                if (element is IObject)
                {
                    Reload(element as IObject);
                }
                break;
			case ListAction.ShowAutoForm:
                // The EcoSpace is resolved only for the actions that need it, so the others work
                // without an active EcoSpace.
                ShowAutoForm(GetEffectiveEcoSpace(m_RootHandles[sender] as ElementHandle), element);
				break;
            case ListAction.MoveUp:
                // MoveUp moves toward index 0 (delta -1), MoveDown away from it (delta +1).
                MoveObject(currencyManager, element, -1);
                break;
            case ListAction.MoveDown:
                MoveObject(currencyManager, element, 1);
                break;
            case ListAction.ExecuteMethod:
                // The button's expression is evaluated with the current element as context through
                // Ocl.Evaluate, and the result is discarded; with no current element nothing runs.
                if (element != null)
                    GetEffectiveEcoSpace(m_RootHandles[sender] as ElementHandle).Ocl.Evaluate(element, GetActionExpression((Control)sender));
                break;
        	}
        }

        //-----------------------------------------------------------------

        [LocalizableCategory("sCategoryBehaviour"),
        LocalizableDescription("sPropertyExtenderEnabled"),
        DefaultValue(true), Browsable(true)]
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
            }
        }

        //----------------------

        private bool EffectiveEnabled()
        {
            // The single check OnClick consults; at present it returns Enabled unchanged.
            return Enabled;
        }

        //-----------------------------------------------------------------

        [LocalizableCategory("sCategoryBehaviour"),
        LocalizableDescription("sPropertyExtenderEnabled"),
        DefaultValue(null),Browsable(true)]
        public ImageList ImageList
        {
            get
            {
                return m_imageList;
            }
            set
            {
                // Buttons whose ImageList is the old list are switched and get their index back
                // from the stored action; while the old list is null, every extended button
                // without a list matches and receives the new one.
                ICollection c = m_ExtendedComponents.Keys;
                foreach (Button button in c)
                {
                    if (button.ImageList == m_imageList)
                    {
                        button.ImageList = value;
                        button.ImageIndex = (int)m_ExtendedComponents[button];
                    }
                }
                // The field changes only after the loop, which compares against the old value.
                m_imageList = value;
            }
        }

        //-----------------------------------------------------------------

        private void UpdateConnectedComponents(ListAction action, string oldText, string newText)
        {
            // Only buttons with this action whose text exactly equals the old caption are renamed;
            // hand-edited text is left alone.
            ICollection c = m_ExtendedComponents.Keys;
            foreach (Control control in c)
            {
                if ((ListAction)m_ExtendedComponents[control] == action && control.Text == oldText)
                {
                    control.Text = newText;
                }
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionAdd"),
        DefaultValue("Add")]
        public string CaptionAdd
        {
            get
            {
                return m_CaptionAdd;
            }
            set
            {
                UpdateConnectedComponents(ListAction.Add, m_CaptionAdd, value);
                m_CaptionAdd = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionDelete"),
        DefaultValue("Delete")]
        public string CaptionDelete
        {
            get
            {
                return m_CaptionDelete;
            }
            set
            {
                UpdateConnectedComponents(ListAction.Delete, m_CaptionDelete, value);
                m_CaptionDelete = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionMovePrev"),
        DefaultValue("Prev")]
        public string CaptionMovePrev
        {
            get
            {
                return m_CaptionMovePrev;
            }
            set
            {
                UpdateConnectedComponents(ListAction.MovePrev, m_CaptionMovePrev, value);
                m_CaptionMovePrev = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionMoveNext"),
        DefaultValue("Next")]
        public string CaptionMoveNext
        {
            get
            {
                return m_CaptionMoveNext;
            }
            set
            {
                UpdateConnectedComponents(ListAction.MoveNext, m_CaptionMoveNext, value);
                m_CaptionMoveNext = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionMoveFirst"),
        DefaultValue("First")]
        public string CaptionMoveFirst
        {
            get
            {
                return m_CaptionMoveFirst;
            }
            set
            {
                UpdateConnectedComponents(ListAction.MoveFirst, m_CaptionMoveFirst, value);
                m_CaptionMoveFirst = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionMoveLast"),
        DefaultValue("Last")]
        public string CaptionMoveLast
        {
            get
            {
                return m_CaptionMoveLast;
            }
            set
            {
                UpdateConnectedComponents(ListAction.MoveLast, m_CaptionMoveLast, value);
                m_CaptionMoveLast = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionUnlink"),
        DefaultValue("Unlink")]
        public string CaptionUnlink
        {
            get
            {
                return m_CaptionUnlink;
            }
            set
            {
                UpdateConnectedComponents(ListAction.Unlink, m_CaptionUnlink, value);
                m_CaptionUnlink = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionReload"),
        DefaultValue("Reload")]
        public string CaptionReload
        {
            get
            {
                return m_CaptionReload;
            }
            set
            {
                UpdateConnectedComponents(ListAction.Reload, m_CaptionReload, value);
                m_CaptionReload = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionShowAutoForm"),
        DefaultValue("Show Autoform")]
        public string CaptionShowAutoForm
        {
            get
            {
                return m_CaptionShowAutoForm;
            }
            set
            {
                UpdateConnectedComponents(ListAction.ShowAutoForm, m_CaptionShowAutoForm, value);
                m_CaptionShowAutoForm = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionMoveUp"),
        DefaultValue("Up")]
        public string CaptionMoveUp
        {
            get
            {
                return m_CaptionMoveUp;
            }
            set
            {
                UpdateConnectedComponents(ListAction.MoveUp, m_CaptionMoveUp, value);
                m_CaptionMoveUp = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyCaptionMoveDown"),
        DefaultValue("Down")]
        public string CaptionMoveDown
        {
            get
            {
                return m_CaptionMoveDown;
            }
            set
            {
                UpdateConnectedComponents(ListAction.MoveDown, m_CaptionMoveDown, value);
                m_CaptionMoveDown = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyUnlinkQuestion"),
        DefaultValue("Unlink object?")]
        public string UnlinkQuestion
        {
            get
            {
                return m_UnlinkQuestion;
            }
            set
            {
                m_UnlinkQuestion = value;
            }
        }

        //----------------------

        [LocalizableCategory("sCategoryECOGUI"),
        LocalizableDescription("sPropertyDeleteQuestion"),
        DefaultValue("Delete object?")]
        public string DeleteQuestion
        {
            get
            {
                return m_DeleteQuestion;
            }
            set
            {
                m_DeleteQuestion = value;
            }
        }

        //----------------------
#pragma warning disable
        [Obsolete("Connect the Extender to a handle using the extendee's RootHandle property. Do not use this property."),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public EcoSpace EcoSpace
		{
			// The setter discards the value; the property is marked Obsolete and hidden from
			// serialization and the property browser, since the EcoSpace now comes from each
			// button's RootHandle.
			set
			{
			}
		}
#pragma warning restore
        //----------------------
    }
}
