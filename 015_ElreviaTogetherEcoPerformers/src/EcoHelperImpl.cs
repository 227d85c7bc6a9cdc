using System;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.DocComments;
using ECO = Elrevia.Together.EcoPerformers.EcoHelperImpl;
using Elrevia.Together.Model3.EcoHelper;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using OP = Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration;
using Elrevia.Together.ModelDiagramPerformers;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Reverse;
using Elrevia.Together.OpenAPI3.IDECore;

using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.Utils;
using iNode = Elrevia.Together.OpenAPI3.Model.Elements.Link;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.IO;
using Elrevia.Together.OpenAPI3.Model.IO.Stream;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Geometry;
using Elrevia.Together.OpenAPI3.Diagram.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Base;
using Elrevia.Together.OpenAPI3.Diagram.Styles;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers {
	/// <summary>
	/// Static helpers that bind eco objects to model elements by id and convert between aggregation
	/// kinds and their link-type strings.
	/// </summary>
	public class EcoHelperImpl
	{
		// The key used by the EcoHelperImpl to store the model id inside the userData of any EcoObject
		public static String KEY_MODELID = "modelId";
	
		/// <summary>
		/// Binds an eco object with a diferent Together model element.
		/// </summary>
		/// <param name="ecoObject">The eco object to which a model element will be binded.</param>
		/// <param name="modelId">The id of a Together model element with wich EcoObject will be binded.</param>
		public static void BindEcoObject(EcoObject ecoObject, int modelId)
		{
			// Replaces any earlier binding; the id is stored boxed as an int, which
			// FindModelElement unboxes.
			ecoObject.UserData[KEY_MODELID] = modelId;
		}
		
		/// <summary>
		/// Returns the model element binded with the given EcoObject.
		/// </summary>
		/// <param name="ecoObject">The EcoObject for which the binded model element are searched for.</param>
		/// <returns>The found model element.</returns>
		public static Elrevia.Together.OpenAPI3.Model.Elements.Element FindModelElement(EcoObject ecoObject)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Element element = null;
			if(ecoObject != null)
			{
				// -1 stands for no binding; it is still passed to findElement.
				int modelId = -1;
				// A missing entry or a value that is not a boxed int leaves modelId at -1; any
				// exception from reading or unboxing is swallowed.
				try
				{
					Object tempModelId = ecoObject.UserData[KEY_MODELID];
					if(tempModelId != null)
						modelId = (int) tempModelId;
				}
				catch
				{
				}					
				element = ModelAccess.getInstance().findElement(modelId);  							 
			}	
			return element;
		}
		
		/// <summary>
		/// Returns the EcoObject binded with the current Together model element.
		/// </summary>
		/// <param name="element">The Together model element.</param>
		/// <returns>The binded EcoObject.</returns>
		public static EcoObject FindEcoObject(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
		{
			EcoObject ecoObject = null;
 			// This direction goes through the Model3 helper's source object and does not read
 			// KEY_MODELID.
 			object eco = Elrevia.Together.Model3.EcoHelper.EcoHelperImpl.FindSourceObject(element);
			// A source object that is not an EcoObject gives null.
			if(eco != null && eco is EcoObject)
				ecoObject = (EcoObject) eco;
			return ecoObject;
		}
		
		/// <summary>
		/// Returns the EcoElement binded with the current Together model element.		
		/// </summary>
		/// <param name="element">The Together model element.</param>
		/// <returns>The binded EcoElement.</returns>
		public static EcoElement FindEcoElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
		{
			EcoObject sObj = FindEcoObject(element);
			// An EcoObject that is not an EcoElement gives null as well.
			if(sObj == null || !(sObj is EcoElement))
				return null;
			return (EcoElement) sObj;
		}
		
		/// <summary>
		/// Converts AggregationKind dfinition of the ECO to link type using ECO standards
		/// </summary>
		/// <param name="aggregation">Aggregation kind definition according to ECO</param>		
		/// <returns>ECO link type same as <see cref="EcoPropertiesValue.AggregationValues"/> </returns>
		public static String AggregationKindToLinkType(AggregationKind aggregation)
		{
			// Composite maps to "2", Shared to "1", and any other kind, None included, to "0".
			switch (aggregation)
			{
				case AggregationKind.Composite :
					return EcoPropertiesValue.AggregationValues.COMPOSITE;
				case AggregationKind.Shared :
					return EcoPropertiesValue.AggregationValues.AGGREGATE;
				default :
					return EcoPropertiesValue.AggregationValues.NONE;
			}
		}		
		/// <summary>
		/// Converts an eco property value as defined in <see cref="EcoPropertiesValue.AggregationValues"/> to
		/// AggregationKind dfinition of the ECO
		/// </summary>
		/// <param name="linktype">ECO link type same as <see cref="EcoPropertiesValue.AggregationValues"/> </param>
		/// <returns>The corestpondant value according to ECO</returns>
		public static AggregationKind LinkTypeToAggregationKind(string linktype)
		{
			// Any string other than "0", "1" or "2", null included, maps to None, so every kind
			// survives a round trip through AggregationKindToLinkType.
			switch (linktype)
			{
				case EcoPropertiesValue.AggregationValues.NONE: 
					return AggregationKind.None;
				case EcoPropertiesValue.AggregationValues.AGGREGATE: 
					return AggregationKind.Shared;
				case EcoPropertiesValue.AggregationValues.COMPOSITE: 
					return AggregationKind.Composite;
				default:
					return AggregationKind.None;
			}
	
		}


	}	
}
