/*
 * Wraps a com.quavavio.starteam.Project so .NET code can use it. Every method and property
 * forwards to the wrapped object held in m_impl, converting wrapper arguments down to wrapped
 * types and wrapping returned objects back up. Each call into the wrapped project catches
 * java.lang.Throwable and rethrows the exception that Util.JSharp.Wrapper.Wrap builds from it, so
 * callers handle .NET exceptions rather than Java ones. Dates pass through Util.OLEDateAdapter to
 * become DateTime. Two nested event sources connect view and project listeners to the wrapped
 * project, and register them only once a handler is attached.
 */
namespace Elrevia.StarTeam
{
	using System;

	public class Project : SimpleTypedResource, ISecurableObject, ISecurable, ISecurableContainer
	{
		/// <summary>
		/// Lets a Project be passed wherever the wrapped type is expected. A null wrapper converts
		/// to null, so IsEqualTo and the event sources can hand wrappers straight to the wrapped
		/// API.
		/// </summary>
		static public implicit operator com.quavavio.starteam.Project( // Wrapped Type
			Project arg ) 
		{ 
			return (arg == null) ? null : arg.m_impl;
		}

		/// <summary>
		/// The wrapped project that every member delegates to; the constructor also hands this same
		/// object to the base class.
		/// </summary>
		private com.quavavio.starteam.Project m_impl = null;

		/// <summary>
		/// Stores impl without a null check; Wrap is the route that turns a null wrapped project
		/// into a null wrapper.
		/// </summary>
		public Project( com.quavavio.starteam.Project impl ) // Wrapped Type
			: base( impl )
		{ 
			m_impl = impl; 
		}
		/// <summary>
		/// Used by Copy, ProjectEventArgs and ProjectCollection to wrap results, so a null from the
		/// wrapped API stays null instead of becoming a wrapper around nothing.
		/// </summary>
		static public Project Wrap( com.quavavio.starteam.Project impl ) // Wrapped Type
		{ 
			return (impl == null) ? null : new Project( impl );
		}

		/// <summary>
		/// Builds a new wrapped project from the given settings and then wraps it through the
		/// one-argument constructor; casts convert the Server and Folder wrappers to their wrapped
		/// types before the call.
		/// </summary>
		public Project( Server server, string name, string description, int
			nCompaction, int nEncryption, bool bUseMail, string rootDirectory,
			int projectType, string configSource1, string configSource2, Folder
			folderTree )
			: this( 
			new com.quavavio.starteam.Project( 
			(com.quavavio.starteam.Server)
			server, name, description, nCompaction, nEncryption, bUseMail, 
			rootDirectory, projectType, configSource1, configSource2, (
			com.quavavio.starteam.Folder)
			folderTree
			)
			)
		{
		}

		/// <summary>
		/// Shorter form that passes only the server, name and root directory to the wrapped
		/// constructor, then wraps the result the same way.
		/// </summary>
		public Project( Server server, string name, string rootDirectory )
			: this( 
			new com.quavavio.starteam.Project( 
			(com.quavavio.starteam.Server)
			server, name, rootDirectory
			)
			)
		{
		}

		/// <summary>
		/// Passes the permission value and type name through unchanged, so the answer comes
		/// entirely from the wrapped project.
		/// </summary>
		public virtual bool HasPermission( int permissions, string typeName ) 
		{
			try
			{
				return m_impl.hasPermission(
					permissions, typeName
					);
			}
			catch ( java.lang.Throwable e )
			{
				// Rethrowing the result of Wrapper.Wrap turns the Java throwable into the
				// exception type callers catch; the other calls on m_impl below follow the same
				// pattern.
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public virtual void SetContainerLevelACL( ACL acl, string typeName ) 
		{
			try
			{
				// The ACL wrapper is cast to an array of wrapped AclEntry objects through the ACL
				// type's own conversion before the container-level list for typeName is set.
				m_impl.setContainerLevelACL(
					(com.quavavio.starteam.AclEntry[]) acl, // Wrapper 
					typeName
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public virtual ACL GetContainerLevelACL( string typeName ) 
		{
			try
			{
				// The entries the wrapped project returns are wrapped back into an ACL through
				// ACL.Wrap.
				return ACL.Wrap(
					// Wrapper (ACL)
					m_impl.getContainerLevelACL(
					typeName
					)
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public virtual bool HasPermission( int permissions ) 
		{
			try
			{
				return m_impl.hasPermission(
					permissions
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public virtual void AcquireOwnership() 
		{
			try
			{
				m_impl.acquireOwnership(
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public virtual void Remove() 
		{
			try
			{
				m_impl.remove(
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		/// <summary>
		/// Values given to the setters go straight to the wrapped project and this wrapper keeps no
		/// copy of them, so Update and Discard act on whatever the wrapped object holds.
		/// </summary>
		public virtual void Update() 
		{
			try
			{
				m_impl.update(
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public virtual void Discard() 
		{
			try
			{
				m_impl.discard(
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		/// <summary>
		/// The argument goes through the implicit operator, so a null project reaches the wrapped
		/// comparison as null.
		/// </summary>
		public virtual bool IsEqualTo( Project project ) // Wrapped Type
		{
			try
			{
				return m_impl.isEqualTo(
					(com.quavavio.starteam.Project) project
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public string KeywordExpansionFileExtensions
		{
			get
			{
				try
				{
					// The extension list is a single string that passes through unchanged in both
					// directions.
					return m_impl.getKeywordExpansionFileExtensions(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					m_impl.setKeywordExpansionFileExtensions(
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public ViewCollection Views // Wrapped Type
		{
			get
			{
				try
				{
					// Each read asks the wrapped project again and wraps the returned array
					// through ViewCollection.Wrap.
					return ViewCollection.Wrap(
						// Wrapper (ViewCollection)
						m_impl.getViews(
						)
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsMailUsed 
		{
			get
			{
				try
				{
					return m_impl.isMailUsed(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public ViewCollection AccessibleViews // Wrapped Type
		{
			get
			{
				try
				{
					// Same wrapping as Views, but the array comes from getAccessibleViews.
					return ViewCollection.Wrap(
						// Wrapper (ViewCollection)
						m_impl.getAccessibleViews(
						)
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public virtual Project Copy() 
		{
			try
			{
				// The wrapped project makes the copy, and Project.Wrap wraps it; a null result
				// stays null.
				return Project.Wrap(
					// Wrapper (Project)
					m_impl.copy(
					)
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public DateTime CreatedTime 
		{
			get
			{
				try
				{
					// An Util.OLEDateAdapter is built around the wrapped creation time and cast
					// explicitly to DateTime for the result.
					return (DateTime) new Util.OLEDateAdapter(
						m_impl.getCreatedTime(
						)
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public string ConfigSource2 
		{ get
			{
				try
				{
					return m_impl.getConfigSource2(
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public ISecurableContainer ParentContainer
		{
			get
			{
				try
				{
					// Every read creates a new ISecurableContainerAdapter around the wrapped
					// parent, so two reads return distinct adapter objects.
					return new ISecurableContainerAdapter( // Wrapper
						m_impl.getParentContainer()
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public Server Server // Wrapped Type
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.Server.Wrap(
						// Wrapper (Server)
						m_impl.getServer(
						)
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsNew 
		{
			get
			{
				try
				{
					return m_impl.isNew(
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public int CreatedBy 
		{
			get
			{
				try
				{
					return m_impl.getCreatedBy(
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public ACL ACL
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.ACL.Wrap(
						// Wrapper (ACL)
						m_impl.getACL(
						)
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					// The setter converts the ACL wrapper to an AclEntry array the same way
					// SetContainerLevelACL does.
					m_impl.setACL(
						(com.quavavio.starteam.AclEntry[]) value // Wrapper 
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public View DefaultView // Wrapped Type
		{
			get
			{
				try
				{
					return View.Wrap(
						// Wrapper (View)
						m_impl.getDefaultView(
						)
						);
				}
				catch (java.lang.Throwable e)
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public int Owner 
		{
			get
			{
				try
				{
					return m_impl.getOwner(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsExpandKeywords 
		{ 
			get
			{
				try
				{
					return m_impl.isExpandKeywords(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					m_impl.setExpandKeywords(
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsDeleted 
		{
			get
			{
				try
				{
					return m_impl.isDeleted(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public virtual void Refresh() 
		{
			try
			{
				m_impl.refresh(
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		public string Name 
		{
			get
			{
				try
				{
					return m_impl.getName(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					m_impl.setName(
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsForceCheckinReason 
		{
			get
			{
				try
				{
					return m_impl.isForceCheckinReason(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					m_impl.setForceCheckinReason(
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsRequireLockForCheckin 
		{
			get
			{
				try
				{
					return m_impl.isRequireLockForCheckin(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					m_impl.setRequireLockForCheckin(
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public int ProjectType 
		{
			get
			{
				try
				{
					return m_impl.getProjectType(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public string ConfigSource1 
		{
			get
			{
				try
				{
					return m_impl.getConfigSource1(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public string Description 
		{
			get
			{
				try
				{
					return m_impl.getDescription(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			set
			{
				try
				{
					m_impl.setDescription(
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public bool IsRefreshRequired 
		{
			get
			{
				try
				{
					return m_impl.isRefreshRequired(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public virtual void Populate() 
		{
			try
			{
				m_impl.populate(
					);
			}
			catch ( java.lang.Throwable e )
			{
				throw Util.JSharp.Wrapper.Wrap( e );
			}
		}

		/// <summary>
		/// Each call returns a new source whose parent is this project. Each source registers its
		/// own listener with the wrapped project when its first handler is added, and removes it
		/// when its last handler goes.
		/// </summary>
		public ViewEventSource NewViewEventSource()
		{
			return new MyViewEventSource( this );
		}
		/// <summary>
		/// Supplies the project-specific registration that ViewEventSource leaves abstract.
		/// </summary>
		private class MyViewEventSource : ViewEventSource
		{
			internal MyViewEventSource( Project parent )
				: base( parent )
			{
			}

			internal override void addListener(
				com.quavavio.starteam.ViewListener L )
			{
				// Parent is held as object, so it is cast back to Project and then converted by
				// the implicit operator to reach addViewListener on the wrapped project.
				try
				{
					((com.quavavio.starteam.Project) ((Project) Parent)).addViewListener( L );
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			internal override void removeListener(
				com.quavavio.starteam.ViewListener L )
			{
				// Removal goes through the same casts, so it reaches the same wrapped project the
				// listener was added to.
				try
				{
					((com.quavavio.starteam.Project) ((Project) Parent)).removeViewListener( L );
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}
		/// <summary>
		/// Same pattern for project events: each call gives a fresh source that manages its own
		/// listener.
		/// </summary>
		public ProjectEventSource NewProjectEventSource()
		{
			return new MyProjectEventSource( this );
		}
		private class MyProjectEventSource : ProjectEventSource
		{
			internal MyProjectEventSource( Project parent )
				: base( parent )
			{
			}

			internal override void addListener(
				com.quavavio.starteam.ProjectListener L )
			{
				// Routes the listener to addProjectListener on the wrapped project, using the same
				// casts as the view source.
				try
				{
					((com.quavavio.starteam.Project) ((Project) Parent)).addProjectListener( L );
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
			internal override void removeListener(
				com.quavavio.starteam.ProjectListener L )
			{
				try
				{
					((com.quavavio.starteam.Project) ((Project) Parent)).removeProjectListener( L );
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}
	}
}
