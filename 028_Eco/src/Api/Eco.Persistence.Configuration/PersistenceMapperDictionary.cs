using System;
using System.Collections;
using Eco.Persistence;

namespace Eco.Persistence.Configuration
{
	/// <summary>
	/// The attribute mappers of a configuration as instances: one of each name, made when first
	/// asked for. A mapper is found by the name a model gives, else by the attribute type's full
	/// name (then its base types' names).
	/// </summary>
	public class PersistenceMapperDictionary
	{
		private readonly PersistenceMapperDefinitionCollection m_Definitions;
		private readonly Hashtable m_Instances = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public PersistenceMapperDictionary(PersistenceMapperDefinitionCollection definitions)
		{
			m_Definitions = definitions;
		}

		/// <summary>The mapper of the name, or null when the configuration has none.</summary>
		public object FindMappingByName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			lock (m_Instances)
			{
				object result = m_Instances[name];
				if (result == null)
				{
					PersistenceMapperDefinition definition = m_Definitions.FindByName(name);
					if (definition == null || definition.Mapper == null)
						return null;
					result = Activator.CreateInstance(definition.Mapper);
					m_Instances[name] = result;
				}
				return result;
			}
		}

		/// <summary>The mapper of the type's full name or of the nearest base type's, or null.</summary>
		public object FindMappingByType(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				object result = FindMappingByName(t.FullName);
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>
		/// The mapper a member uses: the one named (when a name is given, which must exist), else the
		/// one of the attribute's type. expressionName names the member in the error.
		/// </summary>
		public object FindMapping(string mapperName, string expressionName, Type type)
		{
			object result;
			if (!string.IsNullOrEmpty(mapperName) && mapperName != "<Default>")
			{
				result = FindMappingByName(mapperName);
				if (result == null)
					throw new InvalidOperationException(string.Format("No persistence mapper named {0} (used by {1})", mapperName, expressionName));
				return result;
			}
			result = FindMappingByType(type);
			if (result == null)
				throw new InvalidOperationException(string.Format("No persistence mapper for type {0} (used by {1})", type, expressionName));
			return result;
		}

		public ISingleColumnAttributemapping FindSingleColumnMappingByType(Type type)
		{
			return FindMappingByType(type) as ISingleColumnAttributemapping;
		}

		public ISingleColumnAttributemapping FindEnsuredSingleColumnMappingByType(Type type)
		{
			ISingleColumnAttributemapping result = FindSingleColumnMappingByType(type);
			if (result == null)
				throw new InvalidOperationException(string.Format("No single column persistence mapper for type {0}", type));
			return result;
		}

		public ISingleColumnAttributemapping FindSingleColumnMappingByName(string name)
		{
			return FindMappingByName(name) as ISingleColumnAttributemapping;
		}

		/// <summary>The single-column mapper of the name (a mapper name or a type's full name); throws when none.</summary>
		public ISingleColumnAttributemapping FindEnsuredSingleColumnMappingByName(string name)
		{
			ISingleColumnAttributemapping result = FindSingleColumnMappingByName(name);
			if (result == null)
				throw new InvalidOperationException(string.Format("No single column persistence mapper named {0}", name));
			return result;
		}
	}
}
