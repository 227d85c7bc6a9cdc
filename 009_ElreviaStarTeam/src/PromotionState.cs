/*
 * Presents a promotion state to .NET callers as a thin wrapper around an implementation object
 * held in m_impl, which is also handed to the base resource so both layers share that one object.
 * Each method and property forwards a single call to that object and turns its result into the
 * matching .NET or wrapper type: ACL, PromotionModel, a container adapter or DateTime. Any Java
 * Throwable raised along the way is caught and rethrown in the form Wrapper.Wrap produces. Wrap
 * and the implicit conversion move values between wrapper and implementation, mapping null to null
 * in both directions.
 */
using System;
namespace Elrevia.StarTeam
{
	public class PromotionState : SimpleTypedResource , ISecurableObject , ISecurable {

		/// <summary>
		/// Lets a wrapper be passed wherever the implementation type is expected; a null wrapper
		/// converts to null rather than throwing.
		/// </summary>
		public static implicit operator com.quavavio.starteam.PromotionState (PromotionState arg)
		{ return ((arg != null) ?
				arg.m_impl :
				null);
		}

		/// <summary>
		/// The object every member forwards to; in this class only the constructor assigns it.
		/// </summary>
		private com.quavavio.starteam.PromotionState m_impl = null;
		public PromotionState (com.quavavio.starteam.PromotionState impl)
			: base ((com.quavavio.starteam.SimpleTypedResource) impl)
		{ m_impl = impl; }

		/// <summary>
		/// Used when wrapping values returned by the implementation, so a null result stays null
		/// instead of becoming a wrapper around null.
		/// </summary>
		public static PromotionState Wrap (com.quavavio.starteam.PromotionState impl)
		{ return ((impl != null) ?
				new PromotionState (impl) :
				null);
		}

		// Constructor
		public
		PromotionState (PromotionModel model)
			: this (new com.quavavio.starteam.PromotionState(((com.quavavio.starteam.PromotionModel) (model))))
		{}

		// Methods
		public virtual bool
		HasPermission (int permissions)
		{
			// Java exceptions from the implementation are caught as Throwable and replaced by what
			// Wrapper.Wrap returns, so callers deal only with the converted exception; every
			// member below follows this pattern.
			try {
				return m_impl.hasPermission (permissions);
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		public virtual void
		AcquireOwnership ()
		{
			try {
				m_impl.acquireOwnership();
			}
			catch(	java.lang.Throwable _ex) {
				throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
			}
		}

		//Properties

		public ISecurableContainer
		ParentContainer {
			get {		
				try { 
					// A new adapter is built around the parent container on each read, so two
					// reads return distinct adapter objects.
					return new ISecurableContainerAdapter( m_impl.getParentContainer() );
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public ACL
		ACL {
			get {
				try {
					return Elrevia.StarTeam.ACL.Wrap (m_impl.getACL());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
			set {
				try {
					// The cast relies on a conversion defined by the ACL type to turn the wrapper
					// back into the entry array the implementation accepts.
					m_impl.setACL (((com.quavavio.starteam.AclEntry[]) value));
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public DateTime
		CreatedOn {
			get {
				try {
					// The implementation's date passes through OLEDateAdapter, whose conversion to
					// DateTime yields the .NET value; DeletedOn below works the same way.
					return ((DateTime) new Elrevia.StarTeam.Util.OLEDateAdapter (m_impl.getCreatedOn()));
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		CreatedBy {
			get {
				try {
					return m_impl.getCreatedBy();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public string
		Description {
			get {
				try {
					return m_impl.getDescription();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
			set {
				try {
					m_impl.setDescription (value);
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		Owner {
			get {
				try {
					return m_impl.getOwner();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		DeletedBy {
			get {
				try {
					return m_impl.getDeletedBy();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public DateTime
		DeletedOn {
			get {
				try {
					return ((DateTime) new Elrevia.StarTeam.Util.OLEDateAdapter (m_impl.getDeletedOn()));
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public string
		Name {
			get {
				try {
					return m_impl.getName();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
			set {
				try {
					m_impl.setName (value);
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		LabelID {
			get {
				try {
					return m_impl.getLabelID();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
			set {
				try {
					m_impl.setLabelID (value);
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public int
		ObjectID {
			get {
				try {
					return m_impl.getObjectID();
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}

		public PromotionModel
		PromotionModel {
			get {
				try {
					// The model is wrapped again on each read, so repeated reads give separate
					// wrapper objects.
					return Elrevia.StarTeam.PromotionModel.Wrap (m_impl.getPromotionModel());
				}
				catch(	java.lang.Throwable _ex) {
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap (_ex);
				}
			}
		}
	}
}
