using System.Collections;
using Eco.UmlRt.Impl;

namespace Eco.UmlRt
{
	/// <summary>
	/// The framework's tags that each kind of model element ("Class", "Attribute",
	/// "AssociationEnd", "Package") carries, with their default values (see EcoTaggedValues).
	/// </summary>
	public sealed class DefaultTaggedValues
	{
		private static readonly Hashtable m_Defaults = new Hashtable();

		private DefaultTaggedValues()
		{
		}

		static DefaultTaggedValues()
		{
			Install("Class", EcoTaggedValues.TableMapping, EcoTaggedValues.TableName, EcoTaggedValues.DatabaseName,
				EcoTaggedValues.DefaultStringRepresentation, EcoTaggedValues.Versioned, EcoTaggedValues.OptimisticLocking,
				EcoTaggedValues.FormerNames, EcoTaggedValues.GenerateDefaultRegion);
			Install("Attribute", EcoTaggedValues.Length, EcoTaggedValues.AllowNULL, EcoTaggedValues.ColumnName,
				EcoTaggedValues.DerivationOCL, EcoTaggedValues.DerivedSettable, EcoTaggedValues.FormerNames,
				EcoTaggedValues.DefaultDBValue, EcoTaggedValues.IsStateAttribute);
			Install("AssociationEnd", EcoTaggedValues.ColumnName, EcoTaggedValues.Embed, EcoTaggedValues.DerivationOCL,
				EcoTaggedValues.DerivedSettable, EcoTaggedValues.FormerNames);
			Install("Package", EcoTaggedValues.OptimisticLocking, EcoTaggedValues.GenerateDefaultRegion);
		}

		private static void Install(string umlClassName, params TaggedValueDefinition[] definitions)
		{
			TaggedValueCollectionImpl values = new TaggedValueCollectionImpl();
			foreach (TaggedValueDefinition definition in definitions)
				values.SetValue(definition.Tag, definition.DefaultValue);
			m_Defaults[umlClassName] = values;
		}

		/// <summary>The default tagged values of the kind of element; an empty collection for a kind that has none.</summary>
		public static ITaggedValueCollection GetDefaultForUmlClassName(string umlClassName)
		{
			ITaggedValueCollection result = (ITaggedValueCollection)m_Defaults[umlClassName];
			return result == null ? TaggedValueCollectionImpl.Empty : result;
		}
	}
}
