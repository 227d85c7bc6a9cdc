/*
 * Reconciles the UmlTaggedValue custom attributes of a generated element with a model element's
 * tagged values. The constructor gathers explicit values by tag and adds implicit ones only for
 * tags not set explicitly. It then pairs each existing attribute with the value named by its first
 * argument, taking that value off the pending table, and turns the unmatched values into create
 * mappings. Perform runs every pairing, each of which rewrites, deletes or appends one attribute.
 */
#region

using System;
using System.Collections;
using System.CodeDom;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;
using Eco.UmlRt.Impl;

#endregion

namespace Eco.ModelLayer.Bds
{
	public class EcoTaggedValuesToCodeMapping : EcoCodeMapping 
	{
		private IEcoModelElementToCodeMapping elementMapping;
		private ModelElement ecoModelElement;
		private Hashtable codeTaggedValues = new Hashtable();
		internal IList taggedValueMappings = new ArrayList();

		public EcoTaggedValuesToCodeMapping(ModelElement me, IEcoModelElementToCodeMapping elementMapping, bool repair) 
		{
			this.elementMapping = elementMapping;
			this.ecoModelElement = me;
			Hashtable currentEcoTaggedValues = new Hashtable();
			foreach (Eco.ModelLayer.TaggedValue tv in me.TaggedValue)
			{
				ITaggedValue xtv = new XTaggedValueImpl(tv.Tag, tv.Value);
				currentEcoTaggedValues[tv.Tag] = xtv;
			}
			// An explicit tagged value wins over an implicit one with the same tag.
			foreach(ITaggedValue tv in elementMapping.ImplicitTaggedValues)
				if (currentEcoTaggedValues[tv.Tag] == null)
					currentEcoTaggedValues[tv.Tag] = tv;

			// Null when the element has no code yet, in which case every tagged value becomes a
			// create.
			if (elementMapping.CustomAttributes != null)
				foreach(CodeAttributeDeclaration cad in elementMapping.CustomAttributes)
					if (cad.Name == "UmlTaggedValue")
					{
						if (cad.Arguments.Count >= 1)
						{
							// Since a matched value leaves the table, a second attribute with the
							// same tag finds nothing and is paired with null, so it is deleted.
							ITaggedValue ecoTagValue = currentEcoTaggedValues[CodeGenerator.MakeStringFromExpression(cad.Arguments[0].Value)] as ITaggedValue;
							if (ecoTagValue != null)
							{
								currentEcoTaggedValues.Remove(ecoTagValue.Tag);
							}
							taggedValueMappings.Add(new TaggedValueMapping(cad, ecoTagValue, elementMapping));
						}

					}
			foreach(ITaggedValue tv in currentEcoTaggedValues.Values)
				taggedValueMappings.Add(new TaggedValueMapping(null, tv, elementMapping));
		}


		public override void Perform()
		{
			foreach(TaggedValueMapping mapping in taggedValueMappings)
				mapping.Perform();
		}

		internal class TaggedValueMapping
		{
			private CodeAttributeDeclaration tvAttribute;
			internal ITaggedValue tv;
			private IEcoModelElementToCodeMapping elementMapping;
			internal bool isModify= false;
			internal bool isDelete = false;
			internal bool isCreate = false;
			internal TaggedValueMapping(CodeAttributeDeclaration tvAttribute, ITaggedValue tv, IEcoModelElementToCodeMapping elementMapping)
			{
				this.tvAttribute = tvAttribute;
				this.tv = tv;
				this.elementMapping = elementMapping;

				// No attribute means create and no value means delete; otherwise it is a modify
				// unless the attribute has exactly two arguments and its second equals the value,
				// e.g. an attribute (Tag, "A") against the value "B" is a modify.
				if (tvAttribute == null)
					isCreate = true;
				else
					if (tv == null)
					isDelete = true;
				else
					if (tvAttribute.Arguments.Count != 2)
					isModify = true;
				else
					isModify = CodeGenerator.MakeStringFromExpression(tvAttribute.Arguments[1].Value) != tv.Value;
			}


			private CodeAttributeDeclaration CreateNewTV(ITaggedValue tv)
			{
				CodeAttributeDeclaration ca = new CodeAttributeDeclaration("UmlTaggedValue");
				ca.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(tv.Tag)));
				ca.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(tv.Value)));
				return ca;
			}


			internal string Tag {
				get 
				{
					if (tv != null)
						return tv.Tag;
					// Falls back to the attribute's first argument, then to an empty string.
					if (tvAttribute != null && tvAttribute.Arguments.Count > 0)
						return CodeGenerator.MakeStringFromExpression(tvAttribute.Arguments[0].Value);
					return "";
				}
			}
			internal void Perform()
			{
				// A modify puts a new attribute at the old one's index, keeping the attribute
				// order.
				if (isModify)
				{
					int index = elementMapping.CustomAttributes.IndexOf(tvAttribute);
					elementMapping.CustomAttributes[index] = CreateNewTV(tv);
				}
				if (isDelete)
				{
					if (elementMapping.CustomAttributes.Contains(tvAttribute))
						elementMapping.CustomAttributes.Remove(tvAttribute);
				}
				if (isCreate)
				{	
					elementMapping.CustomAttributes.Add(CreateNewTV(tv));
				}
			}
		}
	}
}
