/*
 * Wraps a com.quavavio.starteam.PromotionModel, forwarding each property and Update to the wrapped
 * object held in m_impl. Every call catches java.lang.Throwable and rethrows the exception that
 * Util.JSharp.Wrapper.Wrap builds from it. Creation and deletion times are converted to DateTime
 * through Util.OLEDateAdapter. Promotion states and the view cross the boundary as wrapper types.
 */
namespace Elrevia.StarTeam
{
	using System;

	public class PromotionModel : SimpleTypedResource
	{
		/// <summary>
		/// A null wrapper converts to null, so the model can be passed straight to wrapped APIs.
		/// </summary>
		static public implicit operator com.quavavio.starteam.PromotionModel( // Wrapped Type
			PromotionModel arg ) 
		{ 
			return (arg == null) ? null : arg.m_impl;
		}

		private com.quavavio.starteam.PromotionModel m_impl = null;
		/// <summary>
		/// impl goes both to the base class and to m_impl; no null check is made here, unlike in
		/// Wrap.
		/// </summary>
		public PromotionModel( com.quavavio.starteam.PromotionModel impl ) // Wrapped Type
			: base( impl )
		{ 
			m_impl = impl; 
		}
		static public PromotionModel Wrap( com.quavavio.starteam.PromotionModel impl ) // Wrapped Type
		{ 
			return (impl == null) ? null : new PromotionModel( impl );
		}

		/// <summary>
		/// Forwards directly to the wrapped object; this wrapper keeps no copy of the values set
		/// through Name, Description or PromotionStates.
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

		public DateTime CreatedOn 
		{
			get
			{
				try
				{
					// The wrapped creation date is passed to OLEDateAdapter, and the result is
					// cast explicitly to DateTime; DeletedOn uses the same conversion.
					return (DateTime) new Util.OLEDateAdapter( 
						m_impl.getCreatedOn()
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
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

		public int CreatedBy 
		{
			get
			{
				try
				{
					return m_impl.getCreatedBy(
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

		public int DeletedBy 
		{
			get
			{
				try
				{
					return m_impl.getDeletedBy(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public DateTime DeletedOn 
		{
			get
			{
				try
				{
					return (DateTime) new Util.OLEDateAdapter( 
						m_impl.getDeletedOn()
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public PromotionStateCollection PromotionStates // Wrapped Type
		{
			get
			{
				try
				{
					// Each read wraps a freshly fetched array through
					// PromotionStateCollection.Wrap.
					return PromotionStateCollection.Wrap( // Wrapper
						m_impl.getPromotionStates()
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
					// The collection is cast to an array of wrapped PromotionState objects before
					// being passed in, relying on the collection type's own conversion.
					m_impl.setPromotionStates(
						(com.quavavio.starteam.PromotionState[]) // Wrapper
						value
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public View View // Wrapped Type
		{
			get
			{
				try
				{
					return Elrevia.StarTeam.View.Wrap( // Wrapper
						m_impl.getView()
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public int ObjectID 
		{
			get
			{
				try
				{
					return m_impl.getObjectID(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}

		public string DebugString 
		{
			get
			{
				try
				{
					// The text comes from the wrapped object's toDebugString.
					return m_impl.toDebugString(
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}
	}
}
