using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// The types every type system has: the standard attribute types (registered in the type
	/// system when it is created, before the model's classes), the root class and the type of
	/// null.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldPredefinedTypes : IEcoPredefinedTypes
	{
		/// <summary>The attribute types every type system holds.</summary>
		public static readonly Type[] StandardTypes = new Type[] {
			typeof(string), typeof(bool), typeof(byte), typeof(sbyte), typeof(short), typeof(ushort),
			typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double),
			typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(char), typeof(Guid), typeof(byte[]) };

		private TBoldSystemTypeInfo systemTypeInfo;
		private NullTypeInfo nullType;

		public TBoldPredefinedTypes(TBoldSystemTypeInfo SystemTypeInfo)
		{
			systemTypeInfo = SystemTypeInfo;
			foreach (Type t in StandardTypes)
				SystemTypeInfo.GetEnsuredAttributeType(t.FullName, t, null);
			nullType = new NullTypeInfo(SystemTypeInfo);
		}

		/// <summary>The class all others inherit from: the first of the sorted classes.</summary>
		public IClass RootClassType
		{
			get { return systemTypeInfo.TopSortedClasses.Count > 0 ? systemTypeInfo.TopSortedClasses[0] : null; }
		}

		public IClassifier NullType
		{
			get { return nullType; }
		}

		public TBoldAttributeTypeInfo StringType
		{
			get { return systemTypeInfo[typeof(string).FullName]; }
		}

		public TBoldAttributeTypeInfo IntegerType
		{
			get { return systemTypeInfo[typeof(int).FullName]; }
		}

		public TBoldAttributeTypeInfo DoubleType
		{
			get { return systemTypeInfo[typeof(double).FullName]; }
		}

		public TBoldAttributeTypeInfo BooleanType
		{
			get { return systemTypeInfo[typeof(bool).FullName]; }
		}

		public TBoldAttributeTypeInfo DateTimeType
		{
			get { return systemTypeInfo[typeof(DateTime).FullName]; }
		}

		/// <summary>The type of null: it conforms to every type.</summary>
		public class NullTypeInfo : TModelElementWithSystem, IClassifier, IEcoClassifier
		{
			public NullTypeInfo(TBoldSystemTypeInfo SystemTypeInfo)
				: base("null", SystemTypeInfo)
			{
			}

			public ClassifierType ClassifierType { get { return ClassifierType.DataType; } }
			public ICollectionType CollectionType { get { return SystemTypeInfo.listTypeInfo; } }
			public IEcoClassifier EcoClassifier { get { return this; } }
			public IFeatureCollection Features { get { return new TBoldFeatureRTInfoList(); } }
			public Type ObjectType { get { return null; } }
			public IClassifierCollection SubTypes { get { return new TBoldAttributeTypeInfoList(); } }
			public IClassifierCollection SuperTypes { get { return new TBoldAttributeTypeInfoList(); } }
			public IEcoTypeSystem TypeSystem { get { return SystemTypeInfo; } }
			public bool IsAbstract { get { return true; } }

			public bool IsA(IClassifier aType)
			{
				return aType != null;
			}

			public bool ConformsTo(IClassifier aType)
			{
				return aType != null;
			}

			public IClassifier LeastCommonType(IClassifier Classifier)
			{
				return Classifier;
			}
		}
	}
}
