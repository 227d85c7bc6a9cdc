/*
 * Wraps an SDK tree node that carries a name, a start and a length, an expanded flag, a parent and
 * child nodes. A node comes either from Wrap over an existing SDK node or from the constructor
 * that builds a new SDK node. Children are attached with AddChild, which unwraps the child and
 * hands it to the SDK. Parent and Children wrap SDK results anew on each read, and every
 * forwarding member converts any java.lang.Throwable through JSharp.Wrapper.Wrap.
 */
using System;

using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class GroupNode: IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init once, before this type first touches the SDK.
		/// </summary>
		static GroupNode()
		{
			SDKWrapper.Init();
		}

		private com.quavavio.starteam.GroupNode m_impl = null;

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
			/// Equality defers to the SDK nodes after unwrapping; null or another type gives false.
			/// </summary>
			public override bool Equals(object obj)
			{
				GroupNode other = obj as GroupNode;

				return other != null && m_impl.Equals((com.quavavio.starteam.GroupNode)other);
			}

			public override int GetHashCode()
			{
				return m_impl.GetHashCode();
			}

			public static implicit operator com.quavavio.starteam.GroupNode(GroupNode arg)
			{
				if (arg != null)
					return arg.m_impl;
				else
					return null;

			}

		#endregion JSharp.IWrapper

		public GroupNode(com.quavavio.starteam.GroupNode impl)
		{
			m_impl = impl;
		}
		
		public static GroupNode Wrap(com.quavavio.starteam.GroupNode impl)
		{
			if (impl != null)
				return new GroupNode(impl);
			else
				return null;
		}

		/// <summary>
		/// name, start and length go to the SDK constructor unchanged. With no try/catch here, an
		/// SDK exception reaches the caller as thrown.
		/// </summary>
		public GroupNode(string name, int start, int length)
		{
			m_impl = new com.quavavio.starteam.GroupNode(name, start, length);
		
		}

		/// <summary>
		/// Calls the SDK's toDebugString; this wrapper returns nothing to the caller.
		/// </summary>
		public virtual void ToDebugString()
		{
			try
			{
				m_impl.toDebugString();
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// The child is unwrapped by the implicit operator, so a null child reaches the SDK as
		/// null.
		/// </summary>
		public virtual void AddChild(GroupNode child)
		{
			try
			{
				m_impl.addChild((com.quavavio.starteam.GroupNode)child);
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public int Start
		{
			get
			{
				try
				{
					return m_impl.getStart();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// A root node's missing parent comes back as null through Wrap.
		/// </summary>
		public GroupNode Parent
		{
			get
			{
				try
				{
					return GroupNode.Wrap(m_impl.getParent());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int NumVisibleLines
		{
			get
			{
				try
				{
					return m_impl.getNumVisibleLines();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int Length
		{
			get
			{
				try
				{
					return m_impl.getLength();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// The SDK's child array is wrapped by GroupNodeCollection.Wrap on each read.
		/// </summary>
		public GroupNodeCollection Children
		{
			get
			{
				try
				{
					return GroupNodeCollection.Wrap(m_impl.getChildren());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// Both get and set forward to the SDK node, so the expanded state lives only in the
		/// wrapped object.
		/// </summary>
		public bool IsExpanded
		{
			get
			{
				try
				{
					return m_impl.isExpanded();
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
					m_impl.setExpanded(value);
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
		}

		public int NumChildren
		{
			get
			{
				try
				{
					return m_impl.getNumChildren();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsLeafNode
		{
			get
			{
				try
				{
					return m_impl.isLeafNode();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int Depth
		{
			get
			{
				try
				{
					return m_impl.getDepth();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}
	}
}
