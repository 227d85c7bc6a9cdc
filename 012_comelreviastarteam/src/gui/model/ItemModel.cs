using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.customlayout;
using Type = com.quavavio.starteam.Type;
using View = com.quavavio.starteam.View;
namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    /// ItemModel is concrete model that is used to provide the item information with its properties and values, It is also
    /// responsible for providing the workflow rules associated with the item. 
    /// </summary>
    public partial class ItemModel : ItemModelListener
    {
        /// <summary>
        /// Nothing in this class reads EMPTY or SDK_FALSE.
        /// </summary>
        private const String EMPTY = "";
        private const String SDK_FALSE = "0";

        // Memebers fot workflow
        private ElementInfo m_currentInfo; //the ElementInfo determined by the RendererUtils after getting the item
        /// <summary>
        /// Null when the item's type has no workflow handler. Every use of it is null-checked.
        /// </summary>
        private WorkflowHandler m_workflowHandler;
        /// <summary>
        /// These three record the item that m_currentInfo was built for. They are compared in
        /// isCachedLayoutInfoValid to decide whether the layout can be reused.
        /// </summary>
        private Type m_lastItemType; // used to tell if layout information has changed
        private View m_lastItemView; // ""
        private Server m_lastItemServer; // ""

        //Members for item data
        private Item m_item; // for the item associated with this model
        /// <summary>
        /// Receivers of the property change, value limit and enable events that the workflow
        /// handler sends back through this model.
        /// </summary>
        private java.util.Vector m_listeners = new java.util.Vector();

        /// <summary>
        /// While set, further property changes are ignored until it is unset again,
        /// which happens after the property change has been handled by the workflow.
        /// </summary>
        public bool m_isProcessing = false;
        private bool m_isReadOnly = false; // for the component
        private bool m_acquiredLock = false;
        private bool m_isNewItem = false;
        /// <summary>
        /// The UI bindings that the layout registers. Dirty checks and saves walk this list in
        /// insertion order.
        /// </summary>
        private java.util.Vector m_bindings = new java.util.Vector();
        private bool m_currentItemChanged = false;


        /// <summary>
        /// Constructor, used to create an empty ItemModel
        /// </summary>
        public ItemModel()
        { }

        /// <summary>
        /// Sets the item of this model, locks it for editing and returns the layout information of the item
        /// </summary>
        public virtual ElementInfo setItem(Item item, ErrorHandler handle)
        {
            // The previous item's lock is released before the new item is taken, including when
            // the new item is null.
            unlockAfterEdit();
            m_item = item;

            if (m_item == null)
            {
                initItemModel(); // clears all data. does bot lock anything.
                return null;
            }

            // handle new items, we dont want them to display in error mode...
            if (m_item.isNew() && !(m_item is com.quavavio.starteam.File))
                m_isNewItem = true;

            // The layout and workflow setup comes before locking, so the model matches m_item
            // even if locking throws.
            initItemModel(); // sets up everything for this item, may throw an exception if something happens

            setWorkflowItem(); // sets the item in the type handler
            lockForEdit(handle); // may throw LockFailedException

            // Runs last, so a read-status change is made only after locking and setup have
            // succeeded.
            markAsRead();

            return m_currentInfo;
        }

        /// <summary>
        /// This function is used to initilise the item model and sets the m_currentInfo member with the layout information of the Item
        /// </summary>
        private void initItemModel()
        {
            if (m_item == null)
            {
                m_currentInfo = null;
				m_lastItemType = null;
				m_lastItemView = null;
				m_lastItemServer = null;
				m_workflowHandler = null;
				return;
            }

            // Layout lookup is skipped while the cached info still matches the server, type and
            // view. Otherwise it is rebuilt.
            if (m_currentInfo == null)
            {
                m_currentInfo = RendererUtils.findRendererInfo(m_item);
                if (m_currentInfo != null)
                {
                    m_lastItemType = m_item.getType();
                    m_lastItemView = m_item.getView();
                    m_lastItemServer = m_item.getServer();
                    setupWorkflowHandler();
                }
                else
                {
                    m_lastItemType = null;
                    m_lastItemView = null;
                    m_lastItemServer = null;
                    // The workflow handler is set up even when no layout was found, because the
                    // handler depends only on the item's class and type.
                    setupWorkflowHandler();
                }
            }
            else if (!isCachedLayoutInfoValid())
            {
                m_currentInfo = null;
				m_lastItemType = null;
				m_lastItemView = null;
				m_lastItemServer = null;
				m_workflowHandler = null;
				// Recursion runs once: with m_currentInfo now null, the branch above is taken.
				initItemModel();
            }
        }

        /// <summary>
        /// This function checks whether the current layout information is valid with respect to item or not
        /// and returns true if valid other wise false
        /// </summary>
        /// <returns>true/false</returns>
        private bool isCachedLayoutInfoValid()
        {
            // This assumes the m_last* fields are non-null. It is reached only when m_currentInfo
            // is set, and in that case they were set with it.
            if (m_lastItemServer.getAddress().Equals(m_item.getServer().getAddress()) &&
                m_lastItemServer.getPort() == m_item.getServer().getPort() &&
                m_lastItemType.getName().Equals(m_item.getType().getName()) &&
                m_lastItemView.getID() == m_item.getView().getID())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A simple check to see if we've been called to modify and save an item
        /// in the context of our last item.  We can have problems if the user
        /// saves an item, and then tries to select a new item and save without
        /// the model being reset.
        /// In short, the check is to make sure we've not got a valid item
        /// at this point, but we can't be sure of this context (we could do some
        /// checking to make sure we were definitely loaded before being in
        /// a valid state to perform an update)
        /// </summary>
        public virtual bool isFromSameServer(Item item)
        {
            // Without a cached server, such as after a null item or when no layout was found, the
            // answer is always false.
            if (m_lastItemServer == null)
                return false;
            if (m_lastItemServer.getAddress().Equals(item.getServer().getAddress()) &&
                m_lastItemServer.getPort() == item.getServer().getPort())
            {
                return true;
            }
            return false;
        }

        /* This method is makes item type workflow aware what it does is to set the corresponding workflow class
         * if no matching workflowhandler is found it assigns it to null
         */
        private void setupWorkflowHandler()
        {
            // The checks run in order, and the first matching class wins. Requirements are
            // recognized by type, not by class.
            if (m_item is com.quavavio.starteam.File)
                m_workflowHandler = new FileWorkflowHandler();
            else if (m_item is com.quavavio.starteam.Folder)
                m_workflowHandler = new FolderWorkflowHandler();
            else if (m_item is com.quavavio.starteam.ChangeRequest)
                m_workflowHandler = new CRWorkflowHandler();
            else if (m_item is com.quavavio.starteam.Task)
                m_workflowHandler = new TaskWorkflowHandler();
            else if (m_item is com.quavavio.starteam.Topic)
                m_workflowHandler = new TopicWorkflowHandler();
            else if (SDKTypeUtils.isRequirement(m_item.getType()))
                m_workflowHandler = new RequirementWorkflowHandler();
            else
                m_workflowHandler = null;

            if (m_workflowHandler != null)
                m_workflowHandler.addItemModelListener(this);
        }

        public virtual Item getItem()
        {
            return m_item;
        }

        public virtual ElementInfo getRenderingInfo()
        {
            return m_currentInfo;
        }

        ///<summary>
        /// Add an ItemModelListener to the list.  Listeners will be notified of certain
        /// events that cause changes to the model, and can thus update their UI accordingly.
        /// </summary>
        /// <param name="listener">the component listener to add</param>
        public virtual void addItemModelListener(ItemModelListener listener)
        {
            m_listeners.addElement(listener);
        }

        ///<summary>
        /// Remove an ItemModelListener from the list.  Listeners will be notified of certain
        /// events that cause changes to the model, and can thus update their UI accordingly.
        /// </summary>
        /// <param name="listener">the component listener to remove</param>
        public virtual void removeItemModelListener(ItemModelListener listener)
        {
            m_listeners.removeElement(listener);
        }

        ///<summary>
        /// Remove all the ItemModelListeners from the list.
        /// </summary>
        public virtual void removeAllItemModelListeners()
        {
            m_listeners.removeAllElements();
        }

        /// <summary>
        /// Adds an ItemBinding to the list. 
        /// </summary>
        /// <param name="binding">the item binding that may be bound to this item model</param>
        public virtual void addItemBinding(ItemBinding binding)
        {
            m_bindings.addElement(binding);
        }

        /// <summary>
        /// Removes an ItemBinding from the list. 
        /// </summary>
        /// <param name="binding">the item binding that was added</param>
        public virtual void removeItemBinding(ItemBinding binding)
        {
            m_bindings.removeElement(binding);
        }

        /// <summary>
        /// Removes all the Item bindings from the list for already created Itembindings. This is generally used when we need to
        /// create all the item bindings craeted to be destroyed and recreated again.
        /// </summary>
        public virtual void removeAllItemBindings()
        {
            m_bindings.removeAllElements();
        }

        /// <summary>
        /// The function propogates the property value changes to all attached ItemModelListeners by 
        /// calling their respective propertyChanged methods 
        /// </summary>
        /// <param name="prop">The property obj</param>
        /// <param name="value">value of the property</param>
        public virtual void propertyChanged(Property prop, Object value)
        {
            for (int i = 0; i < m_listeners.size(); i++)
                ((ItemModelListener)m_listeners.elementAt(i)).propertyChanged(prop, value);
        }

        /// <summary>
        /// Propagates a change in the allowable property values for a given property to all attached ItemModelListeners
        /// </summary>
        /// <param name="prop">The property obj</param>
        /// <param name="values">An array of objects which should be the same type returned from the getValue() method of the Property..</param>
        public virtual void limitValues(Property prop, Object[] values)
        {
            for (int i = 0; i < m_listeners.size(); i++)
                ((ItemModelListener)m_listeners.elementAt(i)).limitValues(prop, values);
        }

        /// <summary>
        /// Propagates the enabling or disabling of a given property to all attached ItemModelListeners
        /// </summary>
        /// <param name="prop">The property obj</param>
        /// <param name="enable">Weather to enable/disable..</param>
        public virtual void enableProperty(Property prop, bool enable)
        {
            for (int i = 0; i < m_listeners.size(); i++)
                ((ItemModelListener)m_listeners.elementAt(i)).enableProperty(prop, enable);
        }

        /// <summary>
        /// Returns the value of the Property for the item associated with this model
        /// </summary>
        /// <param name="prop">the property for which we need value</param>
        /// <returns>the value of the property</returns>
        public virtual Object getPropertyValue(Property prop)
        {
            return m_item.get(prop.getName());
        }

        /// <summary>
        /// Returns the value of the Property for the item associated with this model
        /// </summary>
        /// <param name="propName">the Property for which we need value</param>
        /// <returns>the value of the property</returns>
        public virtual Object getPropertyValue(String propName)
        {
            return m_item.get(propName);
        }

        /// <summary>
        /// Compares the item with the bindings and, if requested, applies the changes of the bindings to the item and updates it.
        /// This can throw BasicClientException.
        /// </summary>
        /// <param name="makeChanges">whether changes should be applied to the item or only checked.</param>
        /// <returns>whether changes were found</returns>
        private bool updateItemFromBindings(bool makeChanges)
        {
            bool genericChanges = false;
            ItemBinding commentBinder = null;
            PropertyNames pn = m_item.getPropertyNames();
            String blankRequired = null;
            for (int i = 0; i < m_bindings.size(); i++)
            {
                ItemBinding binding = (ItemBinding)m_bindings.elementAt(i);

                // The comment binding is held back. It is applied only when some other binding has
                // changed, so a comment is never saved on its own.
                if (binding.getPropertyName().Equals(pn.COMMENT))
                {
                    commentBinder = binding;
                    continue;
                }

                bool changed = false;
                if (makeChanges)
                    changed = binding.updateItem(m_item);
                else
                    changed = !binding.same(m_item);

                if (changed)
                    genericChanges = changed;

                // A required-but-blank check runs on every binding when saving, not only on
                // changed ones. Values are trimmed because an update may have set a space. Only
                // the last blank required property found is reported.
                if (makeChanges && !(binding.getPropertyName().Trim().Equals("")))
                {
                    // A field may become required later.  If your required
                    //    field is being edited by your custom binding then we may hit an error here if we
                    //    perform this check only if 'changed', also we need to trim the property value since
                    //    our update method may be setting to SpaceChar.  Still, we need to make sure dependent
                    //    fields blanked earlier are still good to save.   Also we must check for required
                    //    in the case the user has emptied the value, rather than changing it as that's the
                    //    only time we know for sure that the property must not be blanked. They may also
                    //    be opening the page intially and we will again not know as much.
                    Property prop = m_item.getType().propertyForName(binding.getPropertyName());
                    if (prop != null)
                    {
                        if (isRequired(prop) && m_item.get(binding.getPropertyName()).ToString().Trim().Equals(""))
                            blankRequired = prop.getDisplayName();
                        else if (prop.isRequired() && m_item.get(binding.getPropertyName()).ToString().Trim().Equals(""))
                            blankRequired = prop.getDisplayName();
                    }
                }
            }

            bool hasErrors = false;
            if (makeChanges)
            {

                if (genericChanges)
                {
                    if (commentBinder != null)
                        commentBinder.updateItem(m_item);
                }
                else
                {
                    // A comment edited with no other change cannot be saved, so the user gets a
                    // warning instead of losing it silently.
                    if (commentBinder != null && !commentBinder.same(m_item))
                        throw new BasicClientException(Res.getString(ResIDs.ITEM_EDITOR_COMMENT_NOT_SAVED_WARNING_MSG));
                }

                if (genericChanges)
                {
                    // Thrown before update, so the item is not saved and the lock is kept.
                    if (blankRequired != null)
                        throw new BasicClientException(Res.formatKey(ResIDs.REQUIRED_PROPERTY_FORMAT, new Object[] { blankRequired }));

                    m_item.update(); // this line is crucial -- if put at the beginning of the code in this method, then if an exception is thrown below about comments, the lock was already cleared by the SDK
                    m_currentItemChanged = genericChanges;
                    // Despite its name, hasErrors means that changes were found, or saved.
                    hasErrors = true;
                }
            }
            else
            {
                if (genericChanges)
                {
                    hasErrors = true;
                }
                else if (commentBinder != null)
                {
                    // With no other change, the item is dirty only if the comment differs.
                    hasErrors = !(commentBinder.same(m_item));
                }
                else
                {
                    hasErrors = false;
                }
            }

            return hasErrors;
        }

        /// <summary>
        /// This function is invoked when the user makes any changes to the value of the properties. and actually this function does the call to
        /// processPropertyChange.
        /// Sets the Item Property to the given value
        /// </summary>
        /// <param name="prop">the Property Name</param>
        /// <param name="value">the new value</param>
        public virtual void setPropertyValue(Property prop, Object value)
        {
            // Re-entrancy guard. Workflow processing calls back into setPropertyValue, and those
            // nested calls are dropped until the outer call finishes.
            if (m_isProcessing)
                return;

            m_isProcessing = true;
            try
            {
                propertyChanged(prop, value);
                processPropertyChange(prop, value); // this will call setPropertyValue() (this method).
            }
            finally
            {
                // Reset even if a listener or the handler throws.
                m_isProcessing = false;
            }
        }

        /// <summary>
        /// This function resets the item to its original value
        /// </summary>
        public virtual void resetItem()
        {

            if (m_item != null)
            {

                // Existing, writable items are simply discarded.
                if (shouldDiscard())
                    m_item.discard();
                else if (m_item.isNew())
                {

                    // For a new item, stored values of non-calculated properties are saved, the
                    // item is discarded, and the values are then put back, so values set through
                    // scripting survive the reset.
                    Hashtable val = new Hashtable();
                    Property[] props = m_item.getType().getProperties();

                    // for custom properties which are set via the scripting API, we need to keep
                    // those values around when we discard();
                    for (int i = 0; i < props.Length; i++)
                    {
                        if (!props[i].isClientCalculated() && !props[i].isServerCalculated())
                        {
                            String propName = props[i].getName();
                            if (m_item.hasValues(new String[] { propName }))
                                val[propName] = m_item.get(propName);
                        }
                    }

                    m_item.discard();

                    IEnumerator keys = val.Keys.GetEnumerator();
                    while (keys.MoveNext())
                    {
                        String key = (String)keys.Current;
                        Object vv = (Object)val[key];
                        m_item.put(key, vv);
                    }
                    // shouldDiscard is false for any new item, so this check never passes on this
                    // path.
                    if (shouldDiscard())
                        m_item.discard();
                }
            }

        }

        /// <summary>
        /// Used by the Layout mainly to determine whether or not a save might be needed
        /// </summary>
        /// <returns></returns>
        public virtual bool isItemDirty()
        {
            return updateItemFromBindings(false);
        }

        /// <summary>
        /// Determines whether or not the item can be edited, best used in conjuction with the workflow
        /// conditions
        /// </summary>
        /// <returns>whether the item is writeable or not</returns>
        public virtual bool isEditable()
        {
            if (m_item == null)
                return false;

            if (SDKTypeUtils.isRequirement(m_item.getType()))
            {
                if (RequirementModel.isRequirementDisabled(m_item))
                    return false;
            }
            if (m_item is com.quavavio.starteam.File)
            {
                com.quavavio.starteam.File f = (com.quavavio.starteam.File)m_item;
                if (f.isNew())
                    return false;
            }
            // An archived view is one that is read-only or whose configuration is not the tip.
            bool isArchivedView = m_item.getView().isReadOnly() || !m_item.getView().getConfiguration().isTip();
            bool isLockedByAnotherUser = this.isLockedByAnotherUser();
            return !m_isReadOnly && !isArchivedView && !isLockedByAnotherUser;
        }

        /// <summary>
        /// Sets the ItemModel to be solely read-only (this will override all other settings)
        /// </summary>
        public virtual void setReadOnly(bool @readonly)
        {
            m_isReadOnly = @readonly;
        }

        /// <summary>
        /// Should only be necessary in rare circumstances.... Allows us to ask "is this item read-only", even though
        /// we don't want to know about the internal read-onlyness due to lock status.
        /// </summary>
        /// <returns></returns>
        public virtual bool isReadOnly()
        {
            if (isEditable())
                return false;
            // Folders that are not editable only because of a read-only view or model are still
            // reported as not read-only.
            if (m_item is com.quavavio.starteam.Folder && isFromReadOnlyView())
                return false;
            return true;
        }

        /// <summary>
        /// This function will determine whether the object should be discarded or not...
        /// </summary>
        /// <returns>true/false</returns>
        private bool shouldDiscard()
        {
            // New items and read-only models are never discarded.
            return !(m_item.isNew() || m_isReadOnly);
        }

        /// <summary>
        /// This function marks the item as read when the user opens it in the editor/page
        /// if the item type supports the read status property
        /// </summary>
        private void markAsRead()
        {
            // Skipped when the model is read-only or the item is disembodied.
            if (!m_isReadOnly &&                          // model explicitly read only
                !m_item.isDisembodied())                  // detached renderer's model
            {
                // if the item doesn't support the read/unread property like audits, user, groups
                // then we shouldn't do anything


                if (m_item.isNew())
                    return;

                PropertyNames pn = m_item.getPropertyNames();
                PropertyEnums pe = m_item.getServer().getPropertyEnums();

                // Only types that have a read-status property are marked, so audits, users and
                // groups are left alone.
                if (m_item.getType().hasPropertyForName(pn.READ_STATUS))
                {
                    m_item.modifyReadStatusForUser(true);
                }
            }
        }

        /// <param name="prop">the property obj</param>
        /// <param name="value">the new value</param>
        public virtual void processPropertyChange(Property prop, Object value)
        {
            if (m_workflowHandler != null)
                m_workflowHandler.processPropertyChange(prop, value);
        }

        /// <summary>
        /// This function will check with the workflowhandler whether the this <CODE>prop</CODE> is required and return bool value 
        /// based on what the workflow handler tells.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns>bool</returns>
        public virtual bool isRequired(Property prop)
        {
            if (m_workflowHandler != null)
                return m_workflowHandler.isRequired(prop);
            else
                return false;
        }

        /// <summary>
        /// This function will trigger the initialisation of the properties and does the rest similar to setpropertychanges but to
        /// the inital status of the properties
        /// </summary>
        public virtual void initializeProperties()
        {

            if (m_workflowHandler != null)
                m_workflowHandler.initializeProperties();

            // we we are read-only because of something above the workflow, 
            //then we should disable all property editors
            if (!isEditable())
            {
                for (int i = 0; i < m_bindings.size(); i++)
                {
                    ItemBinding binding = (ItemBinding)m_bindings.elementAt(i);
                    binding.enableUI(false);
                }
            }
        }

        /// <summary>
        /// This function simply sets the item on the workflow handler
        /// </summary>
        private void setWorkflowItem()
        {
            if (m_workflowHandler != null)
                m_workflowHandler.setItem(m_item);
        }

        /// <summary>
        /// Determines whether or not the item is owned by the current user on the server
        /// </summary>
        /// <returns></returns>
        private bool isMyLock()
        {
            // Folders are never treated as locked.
            if (m_item is com.quavavio.starteam.Folder)
                return false;
            return m_item.getLocker() == m_item.getServer().getSession().getUserID();
        }

        /// <summary>
        /// Determines whether or not the item is owned by another user on the server
        /// </summary>
        /// <returns></returns>
        private bool isLockedByAnotherUser()
        {
            if (m_item is com.quavavio.starteam.Folder)
                return false;
            int lockedBy = m_item.getLocker();
            // A negative locker value means the item is unlocked.
            return lockedBy >= 0 && lockedBy != m_item.getServer().getSession().getUserID();
        }

        /// <param name="item">the item</param>
        /// <returns>whether the item is locked by another user or not</returns>
        public static bool isLockedByAnotherUser(Item item)
        {
            if (item is com.quavavio.starteam.Folder)
                return false;
            int lockedBy = item.getLocker();
            return lockedBy >= 0 && lockedBy != item.getServer().getSession().getUserID();
        }


        /// <summary>
        /// used by other functions to check whether item is from read only archived view and return the bool value to the calling function
        /// </summary>
        /// <returns>true/false</returns>
        private bool isFromReadOnlyView()
        {
            bool isArchivedView = m_item.getView().isReadOnly() || !m_item.getView().getConfiguration().isTip();
            return (m_isReadOnly || isArchivedView);
        }
    }
}
