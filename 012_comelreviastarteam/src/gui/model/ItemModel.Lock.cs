using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
    public partial class ItemModel
    {
        /// <summary>
        /// Writes the edited values into the item and saves it; true when there was something
        /// to save and it was saved. A failure is reported to the handler and gives false.
        /// </summary>
        public virtual bool updateItem(ErrorHandler handler)
        {
            try
            {
                return updateItemFromBindings(true);
            }
            catch (System.Exception e)
            {
                java.lang.Throwable t = e as java.lang.Throwable;
                handler.handleError(null, null, t != null ? t : new java.lang.RuntimeException(e.Message), this, null, 0, 0, ErrorHandler.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Whether the item's type has a custom layout to show it with.
        /// </summary>
        public static bool isNewLayoutInfoAvailable(Item item)
        {
            return com.elrevia.starteam.gui.model.customlayout.RendererUtils.findRendererInfo(item) != null;
        }

        /// <summary>
        /// The personal option of the item's component ("Task Component::Lock Item On Edit", ...);
        /// files and folders have none.
        /// </summary>
        private static bool getComponentOption(Item item, string option)
        {
            string component;
            if (item is ChangeRequest) component = "Change Component";
            else if (item is Task) component = "Task Component";
            else if (item is Topic) component = "Topic Component";
            else if (SDKTypeUtils.isRequirement(item.getType())) component = "Requirement Component";
            else return false;
            StarTeamClientOptions options = StarTeamClientOptions.getDefault();
            options.reloadIfNeeded();
            return "1".Equals(options.getOption(component + "::" + option, "0"));
        }

        /// <summary>
        /// When the item's component asks for it (Lock Item On Edit), an item that can be edited
        /// here and that nobody holds is locked for the edit; the lock is remembered so
        /// unlockAfterEdit gives back only a lock taken here.
        /// </summary>
        private void lockForEdit(ErrorHandler handle)
        {
            m_acquiredLock = false;
            if (m_item.isNew() || m_item is Folder || m_isReadOnly || isFromReadOnlyView() || m_item.getLocker() >= 0)
                return;
            if (!getComponentOption(m_item, "Lock Item On Edit"))
                return;
            m_item.@lock();
            m_acquiredLock = true;
        }

        /// <summary>
        /// Gives back the lock lockForEdit took, if the item still holds it and its component
        /// asks for that (Clear Item Lock After Edit).
        /// </summary>
        private void unlockAfterEdit()
        {
            if (m_acquiredLock && m_item != null && isMyLock() && getComponentOption(m_item, "Clear Item Lock After Edit"))
                m_item.unlock();
            m_acquiredLock = false;
        }
    }
}
