using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Design
{
	/// <summary>
	/// The designer of the database persistence mappers. The designers of the mapper types register
	/// their configurators once; a mapper's designer offers as verbs those registered for its type
	/// that are for it (IsVerbFor), and a verb sets the mapper's SqlDatabaseConfig up for its engine.
	/// </summary>
	public class PersistenceHandleDesigner : ComponentDesigner
	{
		private static readonly List<IMapperVerbConfigurator> configurators = new List<IMapperVerbConfigurator>();

		protected static void RegisterConfigurator(IMapperVerbConfigurator configurator)
		{
			if (configurator == null)
				throw new ArgumentNullException("configurator");
			lock (configurators)
				configurators.Add(configurator);
		}

		private PersistenceMapperDb Mapper
		{
			get { return Component as PersistenceMapperDb; }
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
				Component component = Component as Component;
				if (Mapper == null || component == null)
					return verbs;
				IMapperVerbConfigurator[] all;
				lock (configurators)
					all = configurators.ToArray();
				foreach (IMapperVerbConfigurator configurator in all)
				{
					Type mapperType = configurator.PersistenceMapperType() as Type;
					if (mapperType != null && !mapperType.IsInstanceOfType(component))
						continue;
					if (!configurator.IsVerbFor(component))
						continue;
					IMapperVerbConfigurator verbConfigurator = configurator;
					verbs.Add(new DesignerVerb(configurator.Caption(), delegate { Configure(verbConfigurator); }));
				}
				return verbs;
			}
		}

		/// <summary>Sets the mapper's database settings up with the configurator, telling the designer host of the change.</summary>
		private void Configure(IMapperVerbConfigurator configurator)
		{
			PersistenceMapperDb mapper = Mapper;
			if (mapper == null)
				return;
			PropertyDescriptor property = TypeDescriptor.GetProperties(mapper)["SqlDatabaseConfig"];
			IComponentChangeService changes = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (changes != null)
				changes.OnComponentChanging(mapper, property);
			configurator.ConfigureBackend(mapper.SqlDatabaseConfig);
			if (changes != null)
				changes.OnComponentChanged(mapper, property, null, null);
		}
	}
}
