namespace Eco.Persistence.ORMapping
{
	using Eco.Persistence.Configuration;
	using Eco.UmlRt;
	using System;
	using System.Text;

	abstract partial class Common
	{
		//Methods
		internal static string TranslateName(
			string rawString,
			string className,
			SqlDatabaseConfig config,
			string combinedDbIdentifier)
		{
			string result = rawString;
			result = result.Replace("<Name>", className);

			// add combinedDbIdentifier to avoid reserved word conflict
			if (config.ReservedWordsHash.ContainsKey(result.ToUpper()))
				result += combinedDbIdentifier;
	
			// A limit of -1 means names are never shortened.
			if (config.MaxDbIdentifierLength != -1 && result.Length > config.MaxDbIdentifierLength)
			{
				// Example: with a limit of 30, a 40-character name keeps its first 27 characters
				// and up to 3 hash characters are added.
				StringBuilder sb = new StringBuilder();
				// 3 characters are reserved for appended charcters 
				// to hold unique identifier
				sb.Append(result.Substring(0, config.MaxDbIdentifierLength - 3));
				// create hash of identifier to keep truncated names distinct
				ushort hash = 0;
				// Each character is mixed in and the 16-bit value is rotated left by 3, so the
				// hash depends on the order of the characters.
				foreach(char temp in result)
				{
					hash ^= temp;
					hash = (ushort)(((hash << 3) & 0xffff) | (hash >> 13));
				}
				int tmp = hash;
				// The hash is written in base 37, lowest digit first, until the limit is reached;
				// a hash of 0 adds nothing.
				while (tmp > 0 && sb.Length < config.MaxDbIdentifierLength)
				{
					int reminder;
					tmp = Math.DivRem(tmp, 37, out reminder);
					sb.Append("ABCDEFGHIJKLMNOPQRSTUVXYZ01234567890_".Substring(reminder, 1)); 
				}
				result = sb.ToString();
			}
			return result;
		}

		internal static string ReadTaggedValue(
			IModelElement elem,
			string tag)
		{
			// The tag is looked up with the "Eco." prefix; a missing tag gives an empty string,
			// never null.
			ITaggedValue tv = elem.TaggedValues.GetItemByTag("Eco." + tag);
			if (tv == null)
				return "";
			return tv.Value;
		}

		/// <summary>
		/// The value of the framework's tag (Eco.&lt;tag&gt;, or the tag as written) on the element;
		/// a tag not set gives its default: "Own" for TableMapping, "&lt;Name&gt;" for TableName
		/// and ColumnName, an attribute's own AllowNull for AllowNULL, "" for the others.
		/// </summary>
		internal static string AttributeValue(IModelElement elem, string tag)
		{
			string result = ReadTaggedValue(elem, tag);
			if (result.Length == 0)
			{
				// A tag written without the prefix is used only when the prefixed one is missing
				// or empty.
				ITaggedValue tv = elem.TaggedValues.GetItemByTag(tag);
				if (tv != null && tv.Value != null)
					result = tv.Value;
			}
			if (result.Length > 0)
				return result;
			switch (tag)
			{
				case "TableMapping":
					return "Own";
				case "TableName":
				case "ColumnName":
					return "<Name>";
				case "AllowNULL":
					IAttribute attribute = elem as IAttribute;
					return attribute != null && attribute.AllowNull ? "True" : "False";
			}
			return "";
		}

		/// <summary>The SQL name of a raw name (a tag value): see TranslateName.</summary>
		internal static string AttributeValue(string rawString, string name, SqlDatabaseConfig config, string reservedWordSuffix)
		{
			return TranslateName(rawString, name, config, reservedWordSuffix);
		}

		/// <summary>The superclass of the class, or null for a root class.</summary>
		internal static IClass ToBase(IClass aClass)
		{
			return aClass.EcoClass.SuperClass;
		}

		internal static IClass FindSuperClassInMapping(IClass forClass)
		{
			IClass result = null;
			// When several supertypes are classes, the last one wins; null when there is none.
			for(int i = 0; i < forClass.SuperTypes.Count; i++)
			{
				if (forClass.SuperTypes[i] is IClass)
					result = forClass.SuperTypes[i] as IClass;
			}

			return result;
		}
	}
}
