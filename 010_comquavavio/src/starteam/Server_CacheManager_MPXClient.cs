using System;

namespace com.quavavio.starteam
{
	/// <summary>
	/// The MPX client of a server's cache manager: it subscribes to the repository's event
	/// subjects and hands each message, as the event it carries, to the cache manager.
	/// </summary>
	internal class Server_CacheManager_MPXClient : MPXClient
	{
		private Server_CacheManager m_manager;

		internal Server_CacheManager_MPXClient(Server_CacheManager manager, Server server, EventHandlerProfile profile)
			: base(MPXClient.getSubjectForRepository(server), server, profile)
		{
			m_manager = manager;
		}

		protected internal override void addMPXMessageCbs()
		{
			addMPXMessageCb(new Handler(this, 0), "Class");
			addMPXMessageCb(new Handler(this, 1), "ViewConfig");
			addMPXMessageCb(new Handler(this, 2), "Folder/Hierarchy");
			addMPXMessageCb(new Handler(this, 3), "Folder/Content");
			addMPXMessageCb(new Handler(this, 4), "User");
			addMPXMessageCb(new Handler(this, 5), "Project");
			addMPXMessageCb(new Handler(this, 6), "View");
			addMPXMessageCb(new Handler(this, 7), "Label");
		}

		protected internal override void handleMPXServerControlEvent(MPXServerControlEvent controlEvent)
		{
			base.handleMPXServerControlEvent(controlEvent);
			m_manager.handleMPXServerControlEvent(controlEvent);
		}

		/// <summary>Turns the message of one subject into its event for the cache manager.</summary>
		private class Handler : MPXClient.MPXBinaryMessageCb
		{
			private Server_CacheManager_MPXClient m_client;
			private int m_kind;

			internal Handler(Server_CacheManager_MPXClient client, int kind)
			{
				m_client = client;
				m_kind = kind;
			}

			public virtual void handle(sbyte[] msg)
			{
				// The manager is set after the base constructor has registered the handlers.
				Server_CacheManager manager = m_client.m_manager;
				switch (m_kind)
				{
					case 0: manager.handleMPXClassEvent(new MPXClassEvent(msg)); break;
					case 1: manager.handleMPXViewConfigEvent(new MPXViewConfigEvent(msg)); break;
					case 2: manager.handleMPXFolderHierarchyEvent(new MPXFolderHierarchyEvent(msg)); break;
					case 3: manager.handleMPXFolderContentEvent(new MPXFolderContentEvent(msg)); break;
					case 4: manager.handleMPXUserEvent(new MPXObjectEvent(msg)); break;
					case 5: manager.handleMPXProjectEvent(new MPXObjectEvent(msg)); break;
					case 6: manager.handleMPXViewEvent(new MPXObjectEvent(msg)); break;
					case 7: manager.handleMPXLabelEvent(new MPXObjectEvent(msg)); break;
				}
			}
		}
	}
}
