using System;

namespace Eco.Persistence.Configuration
{
	/// <summary>
	/// One attribute mapper that a provider assembly registers for a database engine: the mapper
	/// type to use for the attribute type (or mapper) name on that engine.
	/// </summary>
	public sealed class MapperDefinition
	{
		private readonly DataBaseEngine engine;
		private readonly string name;
		private readonly Type mapperType;

		public MapperDefinition(DataBaseEngine engine, string name, Type mapperType)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (mapperType == null)
				throw new ArgumentNullException("mapperType");
			this.engine = engine;
			this.name = name;
			this.mapperType = mapperType;
		}

		public DataBaseEngine Engine
		{
			get { return engine; }
		}

		/// <summary>The attribute type name (e.g. "System.Byte[]") or mapper name (e.g. "StringAsText").</summary>
		public string Name
		{
			get { return name; }
		}

		public Type MapperType
		{
			get { return mapperType; }
		}
	}
}
