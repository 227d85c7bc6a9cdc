/*
 * Builds and keeps the ECO top-level menu in the IDE main menu, placed before the Tools menu.
 * Items registered through IMenuService are recorded as ProtoMenuitem definitions and chained,
 * each placed after the one registered before it. That record lets the whole menu be removed and
 * rebuilt in the same order. When the active project changes or a project closes, a one-shot idle
 * handler decides whether to show the menu. It shows it when the always-show option is set or the
 * active project is an ECO project, and otherwise removes it. MenuItemImpl wraps one IDE menu item
 * and relays its update event as OnPopup.
 */
using System;
using System.Collections.Generic;
using Elrevia.Studio.ToolsAPI;
using Eco.Handles.Design;

namespace Eco.Ide.Bds
{
	public class MenuServiceImpl: IMenuService
	{
		private const string EcoMenuName   = "EcoMenu";
		private const string ToolsMenuName = "ToolsMenu";
		/// <summary>
		/// True while an idle handler is attached and has not yet run; stops repeated notifications
		/// from attaching it more than once.
		/// </summary>
		private bool m_IdleHooked = false;
		private bool m_MenuVisible = false;
		/// <summary>
		/// Name of the last item or separator added; the next one is placed after it, and empty
		/// means the next goes in as a child of the ECO menu.
		/// </summary>
		private string lastMenuItemName = "";

		/// <summary>
		/// Remembers how to create one menu item, including its predecessor, so it can be created
		/// again after the ECO menu is removed.
		/// </summary>
		internal class ProtoMenuitem : MenuItemDef
		{
			private readonly string m_prevMenuItemName;

			public ProtoMenuitem( string name, string caption, EventHandler onClick, EventHandler onPopup, object bitmap, int preferedSortIndex, string prevMenuItemName )
				: base( name, caption, onClick, onPopup, bitmap, preferedSortIndex )
			{
				m_prevMenuItemName = prevMenuItemName;
			}

			internal void EnsureItem()
			{
				IOTAMainMenuService mms = (IOTAMainMenuService)ElreviaIDE.GetService(typeof(IOTAMainMenuService));
				IOTAMenuItem ideItem = mms.GetMenuItem(m_Name);

				// Creates the IDE item only when none with this name exists; an existing item is
				// left as it is, handlers included.
				if( ideItem == null )
				{
					if( m_prevMenuItemName == "")
						ideItem = mms.AddMenuItem( EcoMenuName, OTAMenuItemLocation.Child, m_Name, m_Caption, GetBitmapPointer() );
					else
						ideItem = mms.AddMenuItem( m_prevMenuItemName, OTAMenuItemLocation.After, m_Name, m_Caption, GetBitmapPointer() );
					// The wrapper relays the IDE's Updated event to the popup handler, with itself
					// as sender.
					MenuItemImpl mii = new MenuItemImpl( ideItem );
					ideItem.Visible = true;
					ideItem.Enabled = true;
					if( m_OnClick != null )
						ideItem.Executed +=  m_OnClick ;

					if( m_OnPopup != null )
					{
						ideItem.Updated +=  mii.DoOnPopup;
						mii.OnPopup +=  m_OnPopup;
					}
				}
			}			
		}

		private List<ProtoMenuitem> m_ProtoMenuitems = new List<ProtoMenuitem>();

		public MenuServiceImpl()
		{
			IOTAService s = ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService;
			if (s != null)
				s.FileNotification += new FileNotificationHandler(OnFileNotification);

			// OnProjectClosed is hooked only if an IIdeService is already registered when this
			// object is built.
			IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService( typeof(IIdeService) );
			if( ideService != null )
				ideService.ProjectClosed += new EventHandler( OnProjectClosed );
		}

		private void OnFileNotification(object sender, FileNotificationEventArgs args)
		{
			if( args.NotifyCode == OTAFileNotification.ofnActiveProjectChanged )
				HookOnIdle();
		}

		private void OnProjectClosed(object sender, EventArgs args)
		{
			HookOnIdle();
		}

		private void HookOnIdle()
		{
			if (!m_IdleHooked)
			{
				IOTAIdleNotifier notifier = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
				notifier.Idle += new EventHandler(this.OnIdeIdle);
				m_IdleHooked = true;
			}
		}

		/// <summary>
		/// Runs once per hook: detaches itself first, then shows or removes the menu depending on
		/// the option and the active project.
		/// </summary>
		private void OnIdeIdle(object sender, EventArgs args)
		{
			try
			{
				IOTAIdleNotifier notifier = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
				notifier.Idle -= new EventHandler(this.OnIdeIdle);

				bool isEco = EcoIdeOptions.AlwaysShowEcoMenu();
				IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService( typeof(IIdeService) );
				if( !isEco && ideService != null )
				{
					IIdeProject currentProject = ideService.GetActiveProject();
					isEco = ( currentProject != null && currentProject.IsEcoProject );
				}
				MenuVisible = isEco;
			}
			finally
			{
				// Cleared even when an exception escapes, so a later notification can hook the
				// idle event again.
				m_IdleHooked = false;
			}
		}
		
		private bool MenuVisible
		{
			get
			{
				return m_MenuVisible;
			}
			set
			{
				IOTAMainMenuService mms = ElreviaIDE.GetService(typeof(IOTAMainMenuService)) as IOTAMainMenuService;

				// Hiding removes the ECO menu from the main menu. Showing recreates the menu, then
				// each recorded item in registration order, which the After placement needs
				// because every item refers to the one before it.
				if( !value )
				{
					mms.RemoveMenuItem( EcoMenuName );
				}
				else
				{
					EnsureEcoMenu( true );
					foreach( ProtoMenuitem smi in m_ProtoMenuitems )
					{
						smi.EnsureItem();
					}
				}
				m_MenuVisible = value;
			}
		}

		private void EnsureEcoMenu( bool visible )
		{
			IOTAMainMenuService mms = ElreviaIDE.GetService(typeof(IOTAMainMenuService)) as IOTAMainMenuService;
			IOTAMenuItem ecoMenu = mms.GetMenuItem(EcoMenuName);

			// An existing but hidden menu is removed and added again when it must be visible,
			// rather than only having its flags changed.
			if( ecoMenu != null && visible && !ecoMenu.Visible )
			{
				mms.RemoveMenuItem(EcoMenuName);
				ecoMenu = null;
			}
			if( ecoMenu == null )
				ecoMenu = mms.AddMenuItem( ToolsMenuName, OTAMenuItemLocation.Before, EcoMenuName, BdsStringRes.EcoMenuName);
			ecoMenu.Visible = visible;
			ecoMenu.Enabled = visible;

			
		}

		
		void IMenuService.AddMenuItem( string name, string caption, EventHandler onClick, EventHandler onPopup, object bitmap, int preferedSortIndex )
		{
			// Sets the menu's visible and enabled state to the always-show option, so with it off
			// the menu stays hidden until the idle check shows it.
			EnsureEcoMenu( EcoIdeOptions.AlwaysShowEcoMenu() );
			ProtoMenuitem smi = new ProtoMenuitem( name, caption, onClick, onPopup, bitmap, preferedSortIndex, lastMenuItemName );
			m_ProtoMenuitems.Add( smi );
			smi.EnsureItem();
			lastMenuItemName = name;
		}

		void IMenuService.AddSeparator( string name, int preferedSortIndex )
		{
			EnsureEcoMenu( EcoIdeOptions.AlwaysShowEcoMenu() );
			// A separator is an item captioned "-" with no handlers, chained like any other item.
			ProtoMenuitem smi = new ProtoMenuitem( name, "-", null, null, null, preferedSortIndex, lastMenuItemName );
			m_ProtoMenuitems.Add( smi );
			smi.EnsureItem();
			lastMenuItemName = name;
		}
		
	}

	/// <summary>
	/// Exposes an IDE menu item's name, enabled and visible state, and relays its update
	/// notifications as OnPopup.
	/// </summary>
	public class MenuItemImpl : IMenuItem
	{
		private IOTAMenuItem mnuItem;

		public MenuItemImpl(IOTAMenuItem item)
		{
			mnuItem = item;
		}

		private event EventHandler m_OnPopup;
		public event EventHandler OnPopup
		{
			add
			{
				m_OnPopup += value;
			}
			remove
			{
				m_OnPopup -= value;
			}
		}
		/// <summary>
		/// Raises OnPopup with this wrapper as sender in place of the IDE's sender; does nothing
		/// when there are no subscribers.
		/// </summary>
		public void DoOnPopup( object sender, EventArgs args )
		{
			if( m_OnPopup != null )
				m_OnPopup( this, args );
		}
		
		string IMenuItem.Name
		{
			get
			{
				return mnuItem.Name;
			}
			set
			{
				mnuItem.Name = value;
			}
		}
		
		bool IMenuItem.Enabled
		{
			get
			{
				return mnuItem.Enabled;
			}
			set
			{
				mnuItem.Enabled = value;
			}
		}

		bool IMenuItem.Visible
		{
			get
			{
				return mnuItem.Visible;
			}
			set
			{
				mnuItem.Visible = value;
			}
		}



	}
}
