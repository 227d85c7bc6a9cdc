using System;
using System.Collections.Generic;
using Eco.ObjectRepresentation;
using Eco.Services;

namespace Eco.ModelLayer
{
	/// <summary>
	/// The data types a model's attributes and parameters may name: each entry knows its common
	/// name (as the model spells it), its CLR type and its spelling in each generated language.
	/// </summary>
	public class TypeDictionary
	{
		/// <summary>The language name of generated C# code.</summary>
		public const string CSharp = "C#";
		/// <summary>The language name of generated Delphi code.</summary>
		public const string Delphi = "Delphi";

		private readonly List<TypeDictionaryEntry> entries = new List<TypeDictionaryEntry>();
		private TypeDictionaryEntry defaultType;

		/// <summary>The entry used for a type the dictionary does not know; may be null.</summary>
		public TypeDictionaryEntry DefaultType
		{
			get { return defaultType; }
			set { defaultType = value; }
		}

		/// <summary>Adds an entry; an entry with the same common name is replaced.</summary>
		public void AddType(TypeDictionaryEntry entry)
		{
			if (entry == null)
				throw new ArgumentNullException("entry");
			TypeDictionaryEntry old = GetTypeByCommonName(entry.CommonName);
			if (old != null)
				entries.Remove(old);
			entries.Add(entry);
		}

		/// <summary>The entry with the common name (case-insensitive), or null.</summary>
		public TypeDictionaryEntry GetTypeByCommonName(string commonName)
		{
			foreach (TypeDictionaryEntry e in entries)
				if (string.Compare(e.CommonName, commonName, StringComparison.OrdinalIgnoreCase) == 0)
					return e;
			return null;
		}

		/// <summary>The entry a model names with typeName: by common name, else by CLR name, else by a language spelling; null when none fits.</summary>
		public TypeDictionaryEntry GetType(string typeName)
		{
			if (typeName == null || typeName.Length == 0)
				return null;
			TypeDictionaryEntry result = GetTypeByCommonName(typeName);
			if (result != null)
				return result;
			foreach (TypeDictionaryEntry e in entries)
				if (e.CanonicalName == typeName)
					return e;
			foreach (TypeDictionaryEntry e in entries)
				if (e.HasLanguageName(typeName))
					return e;
			return null;
		}

		/// <summary>
		/// The classifier of the model in the space named typeName: a class or data type already
		/// there, else a new data type with that name.
		/// </summary>
		public static Classifier LookupDatatype(string typeName, IEcoServiceProvider space)
		{
			IExtentService extents = (IExtentService)space.GetEcoService(typeof(IExtentService));
			if (extents != null)
			{
				foreach (IObject o in extents.AllInstances(typeof(Classifier)))
				{
					Classifier c = o.AsObject as Classifier;
					if (c != null && c.Name == typeName)
						return c;
				}
			}
			Datatype result = new Datatype(space);
			result.Name = typeName;
			return result;
		}
	}
}
