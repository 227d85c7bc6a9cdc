using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.UmlRt;
using Eco.UmlRt.Impl;

namespace Eco.Internal
{
	/// <summary>
	/// The base of every element of the run-time type system: its expression name (the name OCL
	/// uses), tagged values and constraints, and a word of flags the subclasses keep their
	/// booleans in.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TModelElementImpl : IModelElement
	{
		private string expressionName;
		private uint elementFlags;
		private TaggedValueCollectionImpl taggedValues;
		private TBoldConstraintRTInfoList constraints;

		public TModelElementImpl(string ExpressionName)
		{
			expressionName = ExpressionName ?? "";
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public string ExpressionName
		{
			get { return expressionName; }
		}

		public virtual string Name
		{
			get { return expressionName; }
		}

		public ITaggedValueCollection TaggedValues
		{
			get { return taggedValues == null ? TaggedValueCollectionImpl.Empty : taggedValues; }
		}

		public IConstraintCollection Constraints
		{
			get { return ConstraintList; }
		}

		/// <summary>The element's constraints, created on first use.</summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TBoldConstraintRTInfoList ConstraintList
		{
			get
			{
				if (constraints == null)
					constraints = new TBoldConstraintRTInfoList();
				return constraints;
			}
		}

		/// <summary>Elements of the type system are the same only when they are the same object.</summary>
		public virtual bool IsSame(IModelElement value)
		{
			return object.ReferenceEquals(BoldBase.ObjectForInterface(value), this);
		}

		public virtual int GetIsSameHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>The value of a tag, or "" when the element has none.</summary>
		public string TaggedValue(string tag)
		{
			ITaggedValue value = TaggedValues.GetItemByTag(tag);
			return value == null || value.Value == null ? "" : value.Value;
		}

		protected internal bool GetElementFlag(uint flag)
		{
			return (elementFlags & flag) != 0;
		}

		protected internal bool GetElementFlag(int flag)
		{
			return GetElementFlag(unchecked((uint)flag));
		}

		protected internal void SetElementFlag(int flag, bool value)
		{
			SetElementFlag(unchecked((uint)flag), value);
		}

		protected internal void SetElementFlag(uint flag, bool value)
		{
			if (value)
				elementFlags |= flag;
			else
				elementFlags &= ~flag;
		}

		/// <summary>Takes over the model element's tagged values and constraints.</summary>
		protected internal void InitFromMoldElement(TMoldElement MoldElement, TBoldSystemTypeInfo SystemTypeInfo)
		{
			if (MoldElement == null)
				return;
			foreach (System.Collections.DictionaryEntry entry in MoldElement.TaggedValues)
			{
				if (taggedValues == null)
					taggedValues = new TaggedValueCollectionImpl();
				taggedValues.SetValue((string)entry.Key, entry.Value as string);
			}
			foreach (TMoldConstraint constraint in MoldElement.Constraints)
				ConstraintList.Add(new TBoldConstraintRTInfo(constraint.Name, constraint.Body, constraint.Description));
		}

		public override string ToString()
		{
			return expressionName;
		}
	}
}
