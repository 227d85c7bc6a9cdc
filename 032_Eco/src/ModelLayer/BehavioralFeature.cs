using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A behavioral feature: a method or a constructor.</summary>
	[UmlElement]
	public class BehavioralFeature : Feature
	{
		/// <summary>An object of the class read from the space.</summary>
		public BehavioralFeature(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public BehavioralFeature(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>True for a constructor; a feature cannot be made into the other kind.</summary>
		public bool IsConstructor
		{
			// Follows the runtime type, so it cannot change on an existing object.
			get { return this is Constructor; }
			set
			{
				// Setting the current value does nothing; any other value throws, with the
				// feature's name as the message.
				if (value != IsConstructor)
					throw new InvalidOperationException(Name);
			}
		}

		/// <summary>
		/// The index in the attribute and in both accessors must agree; this class uses indices 26
		/// to 32.
		/// </summary>
		[UmlElement(Index = 26)]
		public bool IsStatic
		{
			get
			{
				// A member that was never set reads as false.
				object v = eco_Content.get_MemberByIndex(26);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(26, value); }
		}

		[UmlElement(Index = 27)]
		public bool IsAbstract
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(27);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(27, value); }
		}

		[UmlElement(Index = 28)]
		public bool IsVirtual
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(28);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(28, value); }
		}

		[UmlElement(Index = 29)]
		public bool IsOverride
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(29);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(29, value); }
		}

		[UmlElement(Index = 30)]
		public bool IsSealed
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(30);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(30, value); }
		}

		[UmlElement("AssociationEnd", Index = 31)]
		[UmlMetaAttribute("association", typeof(BehavioralFeatureParameter), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		[UmlMetaAttribute("ordering", "ordered")]
		public IList<Parameter> Parameter
		{
			// Each read wraps the live member list in a new ModelLayerList. The list is ordered
			// and composite, so the parameters belong to this feature.
			get { return new ModelLayerList<Parameter>((IList)eco_Content.get_MemberByIndex(31)); }
		}

		[UmlElement("AssociationEnd", Index = 32)]
		[UmlMetaAttribute("association", typeof(MethodTriggerMethod), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<MethodTrigger> Trigger
		{
			// Not composite: the triggers are only referenced, not owned.
			get { return new ModelLayerList<MethodTrigger>((IList)eco_Content.get_MemberByIndex(32)); }
		}
	}
}
