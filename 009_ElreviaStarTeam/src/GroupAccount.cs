/*
 * Wraps an SDK group account and lets .NET code both read and edit it. An instance comes either
 * from Wrap or GroupCollection-style wrapping of an existing SDK object, or from the Server
 * constructor, which creates a fresh SDK account. Setters (Name, Description, Parent) and the
 * permission methods change the wrapped object, and Update and Remove forward to its update and
 * remove calls. Every forwarding member converts any java.lang.Throwable through
 * JSharp.Wrapper.Wrap. Related objects such as the parent, the sub-accounts, the user accounts and
 * the server are wrapped again on each read, so a new wrapper is returned every time.
 */
using System;

using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class GroupAccount: IWrapper
	{
		/// <summary>
		/// Ensures SDKWrapper.Init has run before any account is wrapped or created.
		/// </summary>
		static GroupAccount()
		{
			SDKWrapper.Init();
		}

		/// <summary>
		/// Holds the single SDK account that every member below forwards to; it is set only by the
		/// constructors.
		/// </summary>
		private com.quavavio.starteam.GroupAccount m_impl = null;

		#region JSharp.IWrapper

			object IWrapper.Unwrap()
			{
				return m_impl;
			}

			public override string ToString()
			{
				return m_impl.ToString();
			}

			/// <summary>
			/// Equality is the SDK object's equality after unwrapping; null or a different wrapper
			/// type gives false.
			/// </summary>
			public override bool Equals(object obj)
			{
				GroupAccount other = obj as GroupAccount;

				return other != null && m_impl.Equals((com.quavavio.starteam.GroupAccount)other);
			
			}

			public override int GetHashCode()
			{
				return m_impl.GetHashCode();
			}

			/// <summary>
			/// Null-safe unwrapping used by IsEqualTo, the Parent setter and collection
			/// conversions.
			/// </summary>
			public static implicit operator com.quavavio.starteam.GroupAccount(GroupAccount arg)
			{
				if (arg != null)
					return arg.m_impl;
				else
					return null;

			}

		#endregion JSharp.IWrapper

		public GroupAccount(com.quavavio.starteam.GroupAccount impl)
		{
			m_impl = impl;
		}
		
		public static GroupAccount Wrap(com.quavavio.starteam.GroupAccount impl)
		{
			if (impl != null)
				return new GroupAccount(impl);
			else
				return null;
		}

		/// <summary>
		/// The server wrapper is cast to its SDK type, and the new SDK account is built from it.
		/// This constructor has no try/catch, so anything the SDK constructor throws reaches the
		/// caller unconverted.
		/// </summary>
		public GroupAccount(Server server)
		{
			m_impl = new com.quavavio.starteam.GroupAccount((com.quavavio.starteam.Server)server);
		
		}

		/// <summary>
		/// Cloning goes through System.ICloneable, and the clone is wrapped by the generic mapping,
		/// so the result is typed only as object.
		/// </summary>
		public virtual object Clone()
		{
			try
			{
				return JSharp.Wrapper.Wrap(((System.ICloneable)m_impl).Clone());
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public virtual bool IsEqualTo(GroupAccount account)
		{
			try
			{
				return m_impl.isEqualTo((com.quavavio.starteam.GroupAccount)account);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// Forwards to the SDK's remove; CanRemove exposes the SDK's own check, and this method
		/// does not consult it first.
		/// </summary>
		public virtual void Remove()
		{
			try
			{
				m_impl.remove();
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// Forwards to the SDK's update; the setters above only change the wrapped object.
		/// </summary>
		public virtual void Update()
		{
			try
			{
				m_impl.update();
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public virtual bool IsMember(int userID)
		{
			try
			{
				return m_impl.isMember(userID);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// The permission value is an SDK integer passed through unchanged, as in AddPermission and
		/// HasPermission.
		/// </summary>
		public virtual void RemovePermission(int permission)
		{
			try
			{
				m_impl.removePermission(permission);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public virtual void AddPermission(int permission)
		{
			try
			{
				m_impl.addPermission(permission);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public virtual bool HasPermission(int permission)
		{
			try
			{
				return m_impl.hasPermission(permission);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public virtual GroupAccount Copy()
		{
			try
			{
				return GroupAccount.Wrap(m_impl.copy());
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public UserAccountCollection UserAccounts
		{
			get
			{
				try
				{
					return UserAccountCollection.Wrap(m_impl.getUserAccounts());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string FullName
		{
			get
			{
				try
				{
					return m_impl.getFullName();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// Returns the SDK's raw integer with no interpretation here.
		/// </summary>
		public int PermissionsFlags
		{
			get
			{
				try
				{
					return m_impl.getPermissionsFlags();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public Server Server
		{
			get
			{
				try
				{
					return Server.Wrap(m_impl.getServer());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// The getter gives null when the SDK reports no parent, because Wrap maps null to null.
		/// The setter unwraps the value, so null is passed to the SDK as null.
		/// </summary>
		public GroupAccount Parent
		{
			get
			{
				try
				{
					return GroupAccount.Wrap(m_impl.getParent());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			} 
			set
			{
				try
				{
					m_impl.setParent((com.quavavio.starteam.GroupAccount)value);
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsNew
		{
			get
			{
				try
				{
					return m_impl.isNew();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int ID
		{
			get
			{
				try
				{
					return m_impl.getID();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool CanRemove
		{
			get
			{
				try
				{
					return m_impl.canRemove();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string Description
		{
			get
			{
				try
				{
					return m_impl.getDescription();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
			set
			{
				try
				{
					m_impl.setDescription(value);
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// GroupAccountCollection.Wrap turns a null SDK array into null, and otherwise builds a new
		/// collection over that array on each read.
		/// </summary>
		public GroupAccountCollection SubGroupAccounts
		{
			get
			{
				try
				{
					return GroupAccountCollection.Wrap(m_impl.getSubGroupAccounts());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsRoot
		{
			get
			{
				try
				{
					return m_impl.isRoot();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string Name
		{
			get
			{
				try
				{
					return m_impl.getName();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
			set
			{
				try
				{
					m_impl.setName(value);
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsBuiltin
		{
			get
			{
				try
				{
					return m_impl.isBuiltin();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsDeleted
		{
			get
			{
				try
				{
					return m_impl.isDeleted();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}
	}
}
