using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// A structural member of a model class (an attribute or an association end that the class
	/// holds): its class, visibility, derivation and persistence, and the loopback index the
	/// class's code uses to reach it.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public abstract class TMoldMember : TMoldElement
	{
		/// <summary>The loopback index of a member whose code gave none.</summary>
		public const int NoLoopbackIndex = -1;

		private TMoldClass moldClass;
		private VisibilityKind visibility = VisibilityKind.Public;
		private bool derived;
		private bool reverseDerived;
		private bool persistent = true;
		private bool delayedFetch;
		private string derivationOCL = "";
		private int loopbackIndex = NoLoopbackIndex;
		private bool loopbackIndexGiven;
		private Type boxedType;

		protected TMoldMember(TMoldClass moldClass, string name)
			: base(name)
		{
			this.moldClass = moldClass;
		}

		public TMoldClass MoldClass
		{
			get { return moldClass; }
			set { moldClass = value; }
		}

		public override TMoldModel Model
		{
			get { return moldClass == null ? null : moldClass.Model; }
		}

		public VisibilityKind Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}

		/// <summary>True when the member is computed (it has a derivation, in OCL or in code).</summary>
		public bool Derived
		{
			get { return derived; }
			set { derived = value; }
		}

		/// <summary>True when a derived member can also be set (its setter writes back).</summary>
		public bool ReverseDerived
		{
			get { return reverseDerived; }
			set { reverseDerived = value; }
		}

		public string DerivationOCL
		{
			get { return derivationOCL; }
			set { derivationOCL = value ?? ""; }
		}

		public bool Persistent
		{
			get { return persistent; }
			set { persistent = value; }
		}

		/// <summary>Stored in the database: persistent, not derived, and in a persistent class.</summary>
		public virtual bool EffectivePersistent
		{
			get { return persistent && !derived && (moldClass == null || moldClass.EffectivePersistent); }
		}

		public bool DelayedFetch
		{
			get { return delayedFetch; }
			set { delayedFetch = value; }
		}

		public virtual bool EffectiveDelayedFetch
		{
			get { return delayedFetch; }
		}

		/// <summary>The index the class's code uses for this member; -1 when it gave none.</summary>
		public int LoopbackIndex
		{
			get { return loopbackIndex; }
			set
			{
				loopbackIndex = value;
				loopbackIndexGiven = true;
			}
		}

		/// <summary>True when the loopback index was set (by the code or by the model).</summary>
		public bool LoopbackIndexGiven
		{
			get { return loopbackIndexGiven; }
		}

		/// <summary>The code type of the member's value (the property's type), or null.</summary>
		public Type BoxedType
		{
			get { return boxedType; }
			set { boxedType = value; }
		}
	}
}
