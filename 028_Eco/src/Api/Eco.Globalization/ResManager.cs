using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Eco.Globalization
{
	/// <summary>
	/// The framework's localized strings. A string is looked up in the resources named after the
	/// owner's type (the type itself, or the type of the object given), in the owner's assembly;
	/// a key that no resource holds resolves to the key itself.
	/// </summary>
	public static class ResManager
	{
		private static readonly Hashtable m_Managers = new Hashtable();

		public static string GetString(object owner, string key)
		{
			string result = Lookup(OwnerType(owner), key);
			return result == null ? key : result;
		}

		/// <summary>The string for <paramref name="key"/> with its placeholders filled from <paramref name="args"/>.</summary>
		public static string GetString(object owner, string key, params object[] args)
		{
			string result = Lookup(OwnerType(owner), key);
			if (result == null)
				return key;
			if (args == null || args.Length == 0)
				return result;
			return string.Format(CultureInfo.CurrentCulture, result, args);
		}

		private static Type OwnerType(object owner)
		{
			if (owner == null)
				return null;
			Type type = owner as Type;
			return type != null ? type : owner.GetType();
		}

		private static string Lookup(Type ownerType, string key)
		{
			if (ownerType == null || key == null)
				return null;
			ResourceManager manager = ManagerFor(ownerType);
			if (manager == null)
				return null;
			try
			{
				return manager.GetString(key, CultureInfo.CurrentUICulture);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}

		/// <summary>The resource manager of the owner type, or null if its assembly holds no resources of that name.</summary>
		private static ResourceManager ManagerFor(Type ownerType)
		{
			lock (m_Managers)
			{
				if (m_Managers.ContainsKey(ownerType))
					return (ResourceManager)m_Managers[ownerType];
				ResourceManager manager = null;
				Assembly assembly = ownerType.Assembly;
				string resourceName = ownerType.FullName + ".resources";
				foreach (string name in assembly.GetManifestResourceNames())
				{
					if (name == resourceName)
					{
						manager = new ResourceManager(ownerType.FullName, assembly);
						break;
					}
				}
				m_Managers[ownerType] = manager;
				return manager;
			}
		}
	}
}
