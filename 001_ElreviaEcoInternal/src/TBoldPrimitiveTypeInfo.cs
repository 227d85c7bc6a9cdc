using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// An attribute type of plain values (string, numbers, dates ...). Besides the conversions
	/// every attribute type has, it keeps conversions that are only allowed when assigning
	/// (narrowing ones).
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldPrimitiveTypeInfo : TBoldAttributeTypeInfo, IPrimitiveType
	{
		private Hashtable assignConversions;

		public TBoldPrimitiveTypeInfo(string ExpressionName, Type BoxedContentType, TBoldSystemTypeInfo SystemTypeInfo, object DefaultContent)
			: base(ExpressionName, BoxedContentType, SystemTypeInfo, DefaultContent)
		{
			assignConversions = new Hashtable(ModelElementSameHash.HashCodeProvider, ModelElementSameHash.Comparer);
		}

		public override ClassifierType ClassifierType
		{
			get { return ClassifierType.DataType; }
		}

		public void AddAssignConversion(IClassifier ToType, ITypeConverter Converter)
		{
			assignConversions[ToType] = Converter;
		}

		/// <summary>The converter for assigning a value of this type to the other type, or null.</summary>
		public ITypeConverter GetAssignConverter(IClassifier ToType)
		{
			ITypeConverter result = assignConversions[ToType] as ITypeConverter;
			if (result == null)
				result = conversions[ToType] as ITypeConverter;
			return result;
		}

		/// <summary>A value of this type can be assigned to the other type: it conforms or has an assign conversion.</summary>
		public bool CanAssignTo(IClassifier ToType)
		{
			return ConformsTo(ToType) || assignConversions[ToType] != null;
		}
	}
}
