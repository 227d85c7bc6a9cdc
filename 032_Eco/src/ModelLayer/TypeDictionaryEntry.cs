using System;
using System.Collections.Generic;
using Eco.UmlRt;

namespace Eco.ModelLayer
{
	/// <summary>A data type of a TypeDictionary: its common name, its CLR type, its spelling in each generated language and its tagged values.</summary>
	public class TypeDictionaryEntry
	{
		private readonly string commonName;
		private readonly TypeDictionary dictionary;
		private Type type;
		private readonly Dictionary<string, string> languageNames = new Dictionary<string, string>();
		private readonly List<ITaggedValue> taggedValues = new List<ITaggedValue>();

		public TypeDictionaryEntry(string commonName, TypeDictionary dictionary)
		{
			this.commonName = commonName;
			this.dictionary = dictionary;
		}

		public string CommonName { get { return commonName; } }
		public TypeDictionary Dictionary { get { return dictionary; } }

		/// <summary>The CLR type.</summary>
		public Type Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>The full CLR name of the type, or the common name while it has none.</summary>
		public string CanonicalName
		{
			get { return type != null ? type.FullName : commonName; }
		}

		/// <summary>Sets how the type is spelled in a language (TypeDictionary.CSharp, TypeDictionary.Delphi).</summary>
		public void SetLanguageName(string language, string name)
		{
			languageNames[language] = name;
		}

		/// <summary>How the type is spelled in the language; its full CLR name when no spelling is set.</summary>
		public string GetLanguageName(string language)
		{
			string result;
			if (language != null && languageNames.TryGetValue(language, out result) && result != null && result.Length > 0)
				return result;
			return CanonicalName;
		}

		internal bool HasLanguageName(string name)
		{
			return languageNames.ContainsValue(name);
		}

		/// <summary>The tagged values every attribute of the type gets.</summary>
		public ITaggedValue[] AllTaggedValues()
		{
			return taggedValues.ToArray();
		}
	}
}
