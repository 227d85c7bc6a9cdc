namespace Eco.UmlRt
{
	/// <summary>The framework's own tags ("Eco." followed by the tag's name).</summary>
	public static class EcoTaggedValues
	{
		/// <summary>
		/// Every tag name is "Eco." followed by the tag's own name, e.g. "Eco.TableName".
		/// </summary>
		private const string Prefix = "Eco.";

		public static readonly TaggedValueDefinition AllowNULL = new TaggedValueDefinition(Prefix + "AllowNULL");
		public static readonly TaggedValueDefinition Body = new TaggedValueDefinition(Prefix + "Body");
		public static readonly TaggedValueDefinition ColumnName = new TaggedValueDefinition(Prefix + "ColumnName");
		public static readonly TaggedValueDefinition DatabaseName = new TaggedValueDefinition(Prefix + "DatabaseName");
		public static readonly TaggedValueDefinition DefaultDBValue = new TaggedValueDefinition(Prefix + "DefaultDBValue");
		public static readonly TaggedValueDefinition DefaultStringRepresentation = new TaggedValueDefinition(Prefix + "DefaultStringRepresentation");
		public static readonly TaggedValueDefinition DerivationOCL = new TaggedValueDefinition(Prefix + "DerivationOCL");
		/// <summary>
		/// Boolean tags here list "True" and "False" with capitals. AsBool compares without case,
		/// so both spellings read alike.
		/// </summary>
		public static readonly TaggedValueDefinition DerivedSettable = new TaggedValueDefinition(Prefix + "DerivedSettable", "False", "True");
		public static readonly TaggedValueDefinition Embed = new TaggedValueDefinition(Prefix + "Embed", "True", "False");
		public static readonly TaggedValueDefinition FormerNames = new TaggedValueDefinition(Prefix + "FormerNames");
		public static readonly TaggedValueDefinition GenerateDefaultRegion = new TaggedValueDefinition(Prefix + "GenerateDefaultRegion", "True", "False");
		public static readonly TaggedValueDefinition IsStateAttribute = new TaggedValueDefinition(Prefix + "IsStateAttribute", "False", "True");
		public static readonly TaggedValueDefinition IsTrigger = new TaggedValueDefinition(Prefix + "IsTrigger", "False", "True");
		public static readonly TaggedValueDefinition Length = new TaggedValueDefinition(Prefix + "Length");
		public static readonly TaggedValueDefinition OptimisticLocking = new TaggedValueDefinition(Prefix + "OptimisticLocking", "Default", "Off", "ModifiedMembers", "AllMembers", "TimeStamp");
		public static readonly TaggedValueDefinition TableMapping = new TaggedValueDefinition(Prefix + "TableMapping", "Own", "Parent", "Children");
		public static readonly TaggedValueDefinition TableName = new TaggedValueDefinition(Prefix + "TableName");
		public static readonly TaggedValueDefinition Versioned = new TaggedValueDefinition(Prefix + "Versioned", "False", "True");
	}

	/// <summary>The tags of UML itself, and how boolean tag values are written and read.</summary>
	public static class UmlTaggedValues
	{
		/// <summary>
		/// Lower-case spellings used for the UML tags; BoolAsString always writes these.
		/// </summary>
		public const string TrueString = "true";
		public const string FalseString = "false";

		/// <summary>
		/// A UML tag, so it carries no "Eco." prefix.
		/// </summary>
		public static readonly TaggedValueDefinition Derived = new TaggedValueDefinition("derived", FalseString, TrueString);

		/// <summary>A missing or empty value reads as false; otherwise "true" in any case.</summary>
		public static bool AsBool(string value)
		{
			// Trimmed before comparing, so " TRUE " reads as true. Any other text, such as "1" or
			// "yes", reads as false.
			return value != null && string.Compare(value.Trim(), TrueString, System.StringComparison.OrdinalIgnoreCase) == 0;
		}

		public static string BoolAsString(bool value)
		{
			return value ? TrueString : FalseString;
		}
	}
}
