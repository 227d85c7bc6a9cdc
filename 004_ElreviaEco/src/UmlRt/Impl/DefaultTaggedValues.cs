using System.Collections;

namespace Eco.UmlRt.Impl
{
	/// <summary>
	/// The framework's own tags that each kind of model element (named by its model-layer metaclass:
	/// "Package", "Class", "Attribute", "Method", "Association", "AssociationEnd") carries, with the
	/// value the framework takes when the element does not set the tag. Unprefixed tags are UML's.
	/// </summary>
	public sealed class DefaultTaggedValues
	{
		private static readonly Hashtable m_Defaults = MakeDefaults();

		private DefaultTaggedValues()
		{
		}

		private static Hashtable MakeDefaults()
		{
			Hashtable result = new Hashtable();
			result["Package"] = new TaggedValueCollectionImpl();

			TaggedValueCollectionImpl c = new TaggedValueCollectionImpl();
			c.Add(EcoTaggedValues.TableMapping.Tag, EcoTaggedValues.TableMapping.DefaultValue);
			c.Add(EcoTaggedValues.TableName.Tag, "<Name>");
			c.Add(EcoTaggedValues.DefaultStringRepresentation.Tag, "");
			c.Add(EcoTaggedValues.Versioned.Tag, EcoTaggedValues.Versioned.DefaultValue);
			c.Add(EcoTaggedValues.OptimisticLocking.Tag, EcoTaggedValues.OptimisticLocking.DefaultValue);
			c.Add(EcoTaggedValues.FormerNames.Tag, "");
			c.Add(EcoTaggedValues.GenerateDefaultRegion.Tag, EcoTaggedValues.GenerateDefaultRegion.DefaultValue);
			result["Class"] = c;

			c = new TaggedValueCollectionImpl();
			c.Add(EcoTaggedValues.Length.Tag, "255");
			c.Add(EcoTaggedValues.AllowNULL.Tag, "False");
			c.Add(EcoTaggedValues.ColumnName.Tag, "<Name>");
			c.Add("Eco.PMapper", "<Default>");
			c.Add(EcoTaggedValues.DerivationOCL.Tag, "");
			c.Add(EcoTaggedValues.DerivedSettable.Tag, EcoTaggedValues.DerivedSettable.DefaultValue);
			c.Add(EcoTaggedValues.FormerNames.Tag, "");
			c.Add(EcoTaggedValues.DefaultDBValue.Tag, "");
			c.Add(EcoTaggedValues.IsStateAttribute.Tag, EcoTaggedValues.IsStateAttribute.DefaultValue);
			c.Add("persistence", "persistent");
			result["Attribute"] = c;

			c = new TaggedValueCollectionImpl();
			c.Add(EcoTaggedValues.IsTrigger.Tag, EcoTaggedValues.IsTrigger.DefaultValue);
			result["Method"] = c;

			c = new TaggedValueCollectionImpl();
			c.Add(EcoTaggedValues.FormerNames.Tag, "");
			c.Add("persistence", "persistent");
			result["Association"] = c;

			c = new TaggedValueCollectionImpl();
			c.Add(EcoTaggedValues.ColumnName.Tag, "<Name>");
			c.Add(EcoTaggedValues.Embed.Tag, EcoTaggedValues.Embed.DefaultValue);
			c.Add(EcoTaggedValues.DerivationOCL.Tag, "");
			c.Add(EcoTaggedValues.DerivedSettable.Tag, EcoTaggedValues.DerivedSettable.DefaultValue);
			c.Add(EcoTaggedValues.FormerNames.Tag, "");
			result["AssociationEnd"] = c;
			return result;
		}

		/// <summary>The defaults of the metaclass; an empty collection for a metaclass that has none (names are case-sensitive).</summary>
		public static ITaggedValueCollection GetDefaultForUmlClassName(string umlClassName)
		{
			ITaggedValueCollection result = umlClassName == null ? null : (ITaggedValueCollection)m_Defaults[umlClassName];
			return result == null ? TaggedValueCollectionImpl.Empty : result;
		}
	}
}
