using System;
using System.Collections;
using System.Collections.Specialized;
using Eco.UmlRt;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// The names classes and members had before (the "Eco.FormerNames" tag, names separated by
	/// commas), so that the database evolution can move their data instead of dropping it.
	/// </summary>
	public class FormerNamesHandler
	{
		private readonly Hashtable m_ClassNames = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private readonly Hashtable m_MemberNames = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public FormerNamesHandler() { }

		/// <summary>Reads the former names of the classes and members of the type system.</summary>
		public FormerNamesHandler(IEcoTypeSystem typeSystem)
		{
			if (typeSystem == null)
				return;
			foreach (IClass cls in typeSystem.AllClasses)
			{
				AddFormerClassNames(cls.Name, TagValue(cls));
				foreach (IFeature feature in cls.Features)
					if (feature is IStructuralFeature)
						AddFormerMemberNames(cls.Name, feature.Name, TagValue(feature));
			}
		}

		private static string TagValue(IModelElement element)
		{
			ITaggedValue tv = element.TaggedValues.GetItemByTag(EcoTaggedValues.FormerNames.Tag);
			return tv == null ? "" : tv.Value;
		}

		private static void Add(Hashtable table, string key, string names)
		{
			if (string.IsNullOrEmpty(names))
				return;
			StringCollection list = (StringCollection)table[key];
			if (list == null)
			{
				list = new StringCollection();
				table[key] = list;
			}
			foreach (string name in names.Split(','))
				if (name.Trim().Length > 0 && !list.Contains(name.Trim()))
					list.Add(name.Trim());
		}

		public void AddFormerClassNames(string className, string formerNames)
		{
			Add(m_ClassNames, className, formerNames);
		}

		public void AddFormerMemberNames(string className, string memberName, string formerNames)
		{
			Add(m_MemberNames, className + "." + memberName, formerNames);
		}

		/// <summary>The former names of the class, or null when it had none.</summary>
		public StringCollection FormerClassNames(string className)
		{
			return (StringCollection)m_ClassNames[className];
		}

		/// <summary>The former names of the member, or null when it had none.</summary>
		public StringCollection FormerMemberNames(string className, string memberName)
		{
			return (StringCollection)m_MemberNames[className + "." + memberName];
		}
	}
}
