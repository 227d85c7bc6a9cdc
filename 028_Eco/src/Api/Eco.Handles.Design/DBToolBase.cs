using System;
using System.ComponentModel;
using Eco.Persistence;

namespace Eco.Handles.Design
{
	/// <summary>
	/// A tool of the EcoSpace designer that works on the database of the component being designed
	/// (schema generation, evolution, wrapping a database). Execute runs the tool's DoExecute and
	/// reports what it throws under the tool's message caption.
	/// </summary>
	public abstract class DBToolBase
	{
		/// <summary>The caption of the tool's button.</summary>
		public abstract string GetCaption();

		/// <summary>The title of the tool's messages.</summary>
		protected abstract string GetMessageCaption();

		protected abstract void DoExecute(ExecuteArgs executeArgs);

		/// <summary>Runs the tool on the component of the arguments.</summary>
		public void Execute(ExecuteArgs executeArgs)
		{
			try
			{
				DoExecute(executeArgs);
			}
			catch (Exception e)
			{
				new MessageDisplay().AddMessage(GetMessageCaption(), e.Message);
			}
		}

		/// <summary>
		/// The database mapper of the designed component: the component itself, the mapper of a
		/// PersistenceMapperProvider, or an EcoSpace's mapper (directly or through the provider its
		/// PersistenceMapperSharer names). Null when there is none. When requireCompiledModel is set
		/// and the project must be rebuilt first, says so for the action and gives null.
		/// </summary>
		protected PersistenceMapperDb GetPersistenceMapper(ExecuteArgs executeArgs, string action, bool requireCompiledModel)
		{
			if (requireCompiledModel && IdeHelper.ProjectNeedsRebuild())
			{
				new MessageDisplay().AddMessage(action, HandlesStringRes.sProjectNeedsRebuild);
				return null;
			}
			if (executeArgs == null)
				return null;
			IComponent component = executeArgs.Component;
			if (component is PersistenceMapperProvider)
				return ((PersistenceMapperProvider)component).PersistenceMapper;
			PersistenceMapper mapper = component as PersistenceMapper;
			if (component is DefaultEcoSpace)
				mapper = ((DefaultEcoSpace)component).PersistenceMapper;
			if (mapper is PersistenceMapperSharer)
			{
				Type providerType = ((PersistenceMapperSharer)mapper).MapperProviderType;
				return providerType == null ? null : PersistenceMapperProvider.GetInstance(providerType).PersistenceMapper;
			}
			return mapper as PersistenceMapperDb;
		}
	}
}
