using System;
using System.Collections;

using Elrevia.SCI;

using Elrevia.Together.EcoSourceModel;

using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using AttributeAdapter = Elrevia.Together.OpenAPI3.Model.Utils.Properties.AttributeAdapter;

namespace Elrevia.Together.EcoPerformers.Basics
{
	public abstract class SciPropertyPerformer : BasicPropertyPerformer
	{
		public SciPropertyPerformer()
		{
		}

		#region Helper members to handle TaggedValues

		protected void ClearProperties(EcoElement ecoEl)
		{
			Element ele = EcoUtil.FindModelElement(ecoEl);
			if(ele != null)
			{
				PropertyCache propCache = ele as PropertyCache;
				propCache.ClearPropertyCache(null, true);
			}
		}

		/// <summary>
		/// Tells if the property is a TaggedValue - is starting with [TV]
		/// </summary>
		protected bool PropIsTaggedValue(string sPropName, EcoElement element)
		{
			return sPropName.StartsWith("[TV]");
		}

		/// <summary>
		/// Sets the value for a TaggedValue - it assumes that the given property name is starting with [TV] followed by the short name of the TaggedValue
		/// </summary>
		protected void HandleTaggedValue(string sPropName, string sPropValue, EcoElement element)
		{
			if (PropIsTaggedValue(sPropName, element))
			{
				element.TaggedValues.SetTaggedValue(sPropName.Substring("[TV]".Length), sPropValue);
			}
		}

		/// <summary>
		/// Gets the value for a TaggedValue - it assumes that the given property name is starting with [TV] followed by the short name of the TaggedValue
		/// </summary>
		protected string GetTaggedValue(string sPropName, EcoElement element)
		{
			if (PropIsTaggedValue(sPropName, element))
			{
				return element.TaggedValues.GetTaggedValue(sPropName.Substring("[TV]".Length));
			}
			return "";
		}

		/// <summary>
		/// Tells if the property is a SubTaggedValue - is starting with [TV][SubName]
		/// </summary>
		/// <param name="sPropName">This is the name of the Property</param>
		/// <param name="subname">This is the Name of the SubTaggedValues</param>
		protected bool PropIsSubTaggedValue(string sPropName, string subname, EcoElement element)
		{
			return sPropName.StartsWith("[TV][" + subname + "]");
		}

		/// <summary>
		/// Gets the value for a SubTaggedValue - it assumes that the given property name is starting with [TV][SubName]followed by the short name of the TaggedValue
		/// </summary>
		/// <param name="sPropName">This is the name of the Property</param>
		/// <param name="subname">This is the Name of the SubTaggedValues</param>
		protected string GetSubTaggedValue(string sPropName, string subname, EcoElement element)
		{
			if (PropIsSubTaggedValue(sPropName, subname, element))
			{
				return element.TaggedValues.GetTaggedValue(
					 sPropName.Substring("[TV]".Length + subname.Length + 2));
			}
			return "";
		}

		/// <summary>
		/// Sets the value for a SubTaggedValue - it assumes that the given property name is starting with [TV][SubName]followed by the short name of the TaggedValue
		/// </summary>
		/// <param name="sPropName">This is the name of the Property</param>
		/// <param name="subname">This is the Name of the SubTaggedValues</param>
		protected void HandleSubTaggedValue(string sPropName, string sPropValue, string subname, EcoElement element)
		{
			if (PropIsSubTaggedValue(sPropName, subname, element))
			{
				element.TaggedValues.SetTaggedValue(sPropName.Substring("[TV]".Length +	 subname.Length + 2), sPropValue);
			}
		}

		#endregion Helper members to handle TaggedValues

		protected override String GetValue(Element objElement, String sPropertyName)
		{
			String result = null;
			return result;
		}

		protected override Property SetValue(Element objElement, string sPropName, String sPropValue)
		{
			return null;
		}

		#region AddProperty methods

		protected override bool CanAddProperty(Element element, string propName, string propValue)
		{
			bool canAdd = false;
			EcoElement ece = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(element);
			try
			{
				canAdd = false;
			}
			catch (Exception ex)
			{

			}
			return canAdd;
		}

		protected override Property AddProperty(Element element, string propertyName, string propertyValue)
		{
			Property prop = null;
			EcoElement ece = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(element);
			if (ece != null)
			{
#if !JBUILDER
				SciElement sciElement = EcoUtil.FindCodeElement(element)?.GetSciElement();
				if (sciElement != null && SciUtils.AddDocCommentProperty(sciElement, propertyName, propertyValue))
				{
						prop = new PropertyAdapter(propertyName, propertyValue, element);
				}
#endif
			}
			return prop;
		}
		#endregion AddProperty methods

		#region ModelMaster Specific

		protected override PropertyEnumeration Properties(Element objElement, string sPropertyName)
		{
			if (sPropertyName == null || (String.Empty.Equals(sPropertyName)))
			{
				return null;
			}
			ArrayList propertyValues = new ArrayList();

			PropertyEnumeration enm = null;
#if !JBUILDER
			EcoElement ele = EcoUtil.FindCodeElement(objElement);
			enm = EnumerationConverter.CreatePropertyEnumeration(propertyValues);
#endif
			return enm;
		}

		protected bool IsReadOnly(Element objElement)
		{
			return false;
		}

		#endregion ModelMaster Specific

		protected EcoElement FindCodeParticipant(Element objLink, String sRole)
		{
			EcoElement ecoElm = null;
			Entity entity = objLink as Entity;
			if(entity != null)
			{
				if(sRole == String.Intern("Client"))
				{
					ecoElm = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(((Link) entity).Source);
				}
				else if(sRole == String.Intern("Supplier"))
				{
					ecoElm = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(((Link) entity).Destination);
				}
			}
			return ecoElm;
		}

		protected Element GetLinkParticipant(Element objLink, String sRole)
		{
			Element ele = null;
			Entity entity = objLink as Entity;
			if(entity != null)
			{
				if(sRole == String.Intern("Client"))
				{
					ele = ((Link) entity).Source;
				}
				else if(sRole == String.Intern("Supplier"))
				{
					ele = ((Link) entity).Destination;
				}
			}
			return ele;
		}

	}
}
