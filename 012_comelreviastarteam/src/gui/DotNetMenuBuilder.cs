using System;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui
{
    /**
     * This menu builder builds context menus.
     *
     * To use this class:
     * 1) call startContextMenu to start building a context menu.
     * 2) Use startSubMenu and endSubMenu to build sub-menus
     * 3) Use addSeparator to add a separator.
     * 4) Use addMenuItem to add a command to the menu.
     *
     * Sub menus can nested to an arbitrary depth, so the following menu:
     *
     * - Menu 1         -> startSubMenu("Menu 1")
     *    SubMenu 1     -> startSubMenu("SubMenu 1")
     *    Command 1     -> addMenuItem("Command 1")
     *    -->  separator     addSeparator()
     *    Subsubmenu    -> startSubMenu("Subsubmenu")
     *    Command 3     -> addMenuItem("Command 3");
     *                  -> endSubMenu()
     *                  -> endSubMenu()
     *                  -> endSubMenu()
     */
    public class DotNetMenuBuilder
        : com.elrevia.starteam.gui.model.action.MenuBuilder
    {
        /// <summary>
        /// The menu receiving new entries; ancestors are saved on the stack.
        /// </summary>
        private System.Windows.Forms.Menu m_current = null;
        private java.util.Stack m_stack = null;

        private Object m_context = null;
    
        private ErrorHandler m_handler = null;
    
        public DotNetMenuBuilder(Object context, ErrorHandler h)
        {
            m_context = context;
            m_handler = h;
        }

        public virtual System.Windows.Forms.ContextMenu startContextMenu()
        {
            System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();

            // Each call discards any previous nesting and starts afresh with the new root.
            m_current = menu;
            m_stack = new java.util.Stack();
            // The root is pushed as well, so the stack holds one more entry than the open
            // submenus.
            m_stack.push(menu);
            return menu;
        }

        public virtual void startSubMenu(ActionInfo info)
        {
            System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem();
            menu.Text = info.getText();

            // With no current menu the submenu is attached to nothing and becomes the current
            // target alone.
            if(m_current != null)
            {
                m_stack.push(m_current);
                m_current.MenuItems.Add(menu);
            }
            m_current = menu;

        }

        /// <summary>
        /// Each call must pair with a startSubMenu; extra calls pop the root and then set the
        /// current menu to null.
        /// </summary>
        public virtual void endSubMenu()
        {
            if(m_stack.empty())
                m_current = null;
            else
                m_current = (System.Windows.Forms.Menu)m_stack.pop();

        }

        public virtual void addSeparator()
        {
            // A "-" caption makes Windows Forms draw a separator.
            m_current.MenuItems.Add(new System.Windows.Forms.MenuItem("-"));
        }

        public virtual void addMenuItem(ActionInfo name, Operation op)
        {
            System.Windows.Forms.MenuItem item = new OpMenuItem(name, op, m_context, m_handler);
            // Throws if the current menu is null, as before startContextMenu or after too many
            // endSubMenu calls.
            m_current.MenuItems.Add(item);
        }

        public virtual void addCheckMenuItem(ActionInfo name, ToggleOperation op)
        {
            System.Windows.Forms.MenuItem item = new ToggleOpMenuItem(name, op, m_context, m_handler);
            m_current.MenuItems.Add(item);
        }
    }
}
