using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>The root of the model-layer metaclasses: a named element, owned by a package, with tagged values.</summary>
	[UmlElement]
	public class ModelElement : ModelLayerObjectBase
	{
		/// <summary>An object of the class read from the space.</summary>
		public ModelElement(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public ModelElement(IEcoServiceProvider serviceProvider) : base(serviceProvider)
		{
			id = Guid.NewGuid().ToString();
		}

		[UmlElement(Index = 0)]
		public string id
		{
			get { return (string)eco_Content.get_MemberByIndex(0); }
			set { eco_Content.set_MemberByIndex(0, value); }
		}

		[UmlElement(Index = 1)]
		public string Name
		{
			get { return (string)eco_Content.get_MemberByIndex(1); }
			set { eco_Content.set_MemberByIndex(1, value); }
		}

		[UmlElement(Index = 2)]
		public string Stereotype
		{
			get { return (string)eco_Content.get_MemberByIndex(2); }
			set { eco_Content.set_MemberByIndex(2, value); }
		}

		[UmlElement("AssociationEnd", Index = 3)]
		[UmlMetaAttribute("association", typeof(ElementOwnership), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Package Package_
		{
			get { return (Package)eco_Content.get_MemberByIndex(3); }
			set { eco_Content.set_MemberByIndex(3, value); }
		}

		[UmlElement("AssociationEnd", Index = 4)]
		[UmlMetaAttribute("association", typeof(ElementTaggedValue), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<TaggedValue> TaggedValue
		{
			get { return new ModelLayerList<TaggedValue>((IList)eco_Content.get_MemberByIndex(4)); }
		}

		/// <summary>The name the element has in generated code and at run time: its name, or for an unnamed association or end the name it gets by default.</summary>
		public virtual string RuntimeName
		{
			get { return Name == null ? string.Empty : Name; }
		}

		/// <summary>The value of the tagged value with the tag, or an empty string when the element has none.</summary>
		public string GetTaggedValue(string tag)
		{
			TaggedValue tv = FindTaggedValue(tag);
			if (tv == null || tv.Value == null)
				return string.Empty;
			return tv.Value;
		}

		/// <summary>Sets the tagged value with the tag, adding it when the element has none.</summary>
		public void SetTaggedValue(string tag, string value)
		{
			TaggedValue tv = FindTaggedValue(tag);
			if (tv == null)
			{
				tv = new TaggedValue(AsIObject().ServiceProvider);
				tv.Tag = tag;
				tv.ModelElement = this;
			}
			tv.Value = value;
		}

		/// <summary>Adds each tagged value that the element's kind carries by default (DefaultTaggedValues) and the element lacks, with its default value.</summary>
		public void ExpandTaggedValues()
		{
			foreach (Eco.UmlRt.ITaggedValue def in Eco.UmlRt.Impl.DefaultTaggedValues.GetDefaultForUmlClassName(GetType().Name))
				if (FindTaggedValue(def.Tag) == null)
					SetTaggedValue(def.Tag, def.Value);
		}

		/// <summary>Removes the tagged values that hold their default value, the ones ExpandTaggedValues would add back.</summary>
		public void ShrinkTaggedValues()
		{
			foreach (Eco.UmlRt.ITaggedValue def in Eco.UmlRt.Impl.DefaultTaggedValues.GetDefaultForUmlClassName(GetType().Name))
			{
				TaggedValue tv = FindTaggedValue(def.Tag);
				if (tv != null && (tv.Value == null ? string.Empty : tv.Value) == def.Value)
					tv.AsIObject().Delete();
			}
		}

		private TaggedValue FindTaggedValue(string tag)
		{
			foreach (TaggedValue tv in TaggedValue)
				if (tv.Tag == tag)
					return tv;
			return null;
		}

		/// <summary>The element that owns this one: its package, unless a subclass names another owner.</summary>
		public virtual ModelElement GetOwner()
		{
			return Package_;
		}
	}
}
