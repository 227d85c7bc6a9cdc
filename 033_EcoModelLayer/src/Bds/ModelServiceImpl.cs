/*
 * Keeps one model per project file name and wires ECO code generation into the IDE. InstallIntoIDE
 * must be called once after construction. It registers the referred-packages menu and storage
 * notifiers, hooks the compile events and adds the update and regenerate menu items. GetModelImpl
 * creates models lazily for C# and Delphi .NET projects, and ProjectClosed and ProjectRenamed keep
 * the hashtable's keys in step. When sync-on-compile is set, source is updated before each
 * non-CodeInsight compile, and a successful compile marks the model as recently compiled.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using Eco.Ide.Bds;
using Eco.Licensing;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// This BDS IModelService implementation contains the Model registry and handles Eco code generation.
	/// </summary>
	public class ModelServiceImpl: IModelService, IModelCodeCompiledService
	{
		#region IComponent implementation

		public ModelServiceImpl()
		{
			// The license is checked as soon as the service is constructed, before InstallIntoIDE
			// wires anything into the IDE.
			LicenseHandler.CheckLicense();
		}

		public void InstallIntoIDE()
		{
			new ReferredPackagesMenuCreatorNotifier(this);
			IOTAProjectFileStorage projectStorage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof (IOTAProjectFileStorage));
			projectStorage.AddNotifier(new ReferredPackagesProjectStorage(this));

			IIdeService IdeInterface = EcoIdeIntegration.GetService(typeof (IIdeService)) as IIdeService;

			// Called directly once so that the current sync-on-compile setting decides whether
			// BeforeCompileEvent is subscribed.
			OnOptionsChanged(this, EventArgs.Empty);

			// AfterCompile is subscribed regardless of options, so recently-compiled tracking
			// works whether or not sync-on-compile is on.
			ElreviaIDE.OTAService.AfterCompile += new AfterCompileHandler(PostCompileEvent);

			IMenuService menuService = (IMenuService) EcoIdeIntegration.GetService(typeof (IMenuService));
			// The increasing values 300 to 303 are meant to place the two code generation items
			// between this separator and the one added after them.
			menuService.AddSeparator("mnuCodeGenSeparator1", 300);
			menuService.AddMenuItem("mnuEcoUpdateCode", 
				ModelLayer.ModelLayerStringRes.Updatecode, 
				new EventHandler(UpdateCodeClick), 
				new EventHandler(GenCodePopup), 
				new GenerateCode(),
				301);
			menuService.AddMenuItem("mnuEcoRegenerateCode", 
				ModelLayer.ModelLayerStringRes.Regeneratecode, 
				new EventHandler(RegenerateCodeClick), 
				new EventHandler(RegenCodePopup), 
				new ReGenerateCode(), 
				302);
			menuService.AddSeparator("mnuCodeGenSeparator2", 303);
		}
		
		private void OnOptionsChanged(object sender, EventArgs args)
		{
			// Delegate removal matches on target and method, so a newly created delegate removes
			// the earlier subscription; removing one that was never added does nothing.
			if (IdeOptions.SyncOnCompile())
				ElreviaIDE.OTAService.BeforeCompile += new BeforeCompileHandler(BeforeCompileEvent);
			else
				ElreviaIDE.OTAService.BeforeCompile -= new BeforeCompileHandler(BeforeCompileEvent);
		}
		#endregion

		private void UpdateCodeClick(object sender, EventArgs args)
		{
			CodeGenClick(false);
		}

		private void RegenerateCodeClick(object sender, EventArgs args)
		{
			CodeGenClick(true);
		}

		/// <summary>
		/// Returns null when no project is active or when the project's personality is not C# or
		/// Delphi .NET.
		/// </summary>
		private IModel GetActiveModel()
		{
			IIdeService IdeInterface = EcoIdeIntegration.GetService(typeof (IIdeService)) as IIdeService;
			IIdeProject project = IdeInterface.GetActiveProject();
			if (project == null)
				return null;
			else
				return ((IModelService) this).GetModelForProject(project);
		}

		private void GenCodePopup(object sender, EventArgs e)
		{
			IMenuItem item = sender as IMenuItem;
			IModel model = GetActiveModel();
			// Update Code is enabled only when the model reports NeedsRegen and has at least one
			// package; a model with zero packages keeps both items disabled.
			item.Enabled = (model != null && model.NeedsRegen == true && model.Space.AllPackages.Length > 0);

		}

		private void RegenCodePopup(object sender, EventArgs e)
		{
			IMenuItem item = sender as IMenuItem;
			IModel model = GetActiveModel();
			// Unlike Update Code, regeneration ignores NeedsRegen, so it stays available even when
			// nothing has changed.
			item.Enabled = (model != null && model.Space.AllPackages.Length > 0);
		}

		/// <summary>
		/// Update passes false and Regenerate passes true to GenerateSource; without an active
		/// supported model the click does nothing.
		/// </summary>
		private void CodeGenClick(bool all)
		{
			IModel model = GetActiveModel();
			if (model != null)
				model.GenerateSource(all);
		}

		#region IModelCodeCompiledService Members

		/// <summary>
		/// Projects without a model, such as those with an unsupported personality, report false.
		/// </summary>
		bool IModelCodeCompiledService.IsRecentlyCompiled(IIdeProject project)
		{
			IModel model = ((IModelService) this).GetModelForProject(project);
			if (model == null)
				return false;
			else
				return model.IsRecentlyCompiled;
		}

		#endregion

		#region Model Cache
		/// <summary>
		/// Maps project file name to ModelImpl; a model lives here from its first lookup until
		/// ProjectClosed removes it.
		/// </summary>
		private Hashtable models = new Hashtable();

		internal void ProjectClosed(IOTAProject project)
		{
			// A later GetModelImpl for the same file name will build a fresh ModelImpl.
			models.Remove(project.FileName);
		}

		internal ModelImpl GetModelImpl(IOTAProject project)
		{
			// Check for a supported personality
			if (project.Personality == OTAIDEPersonalities.sCSharpPersonality ||
				project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
			{
				// Lazy creation: repeated calls with the same file name return the same instance.
				if (!models.Contains(project.FileName))
	 			{	
					models[project.FileName] = new ModelImpl(project, this);
				}
				return (ModelImpl)models[project.FileName];
			}
			else
				return null;
		}

		IModel IModelService.GetModelForProject(IIdeProject project)
		{
			if (project != null)
				return GetModelImpl(((IdeProjectImpl) project).OtaProject);
			else
				return null;
		}

		internal void ProjectRenamed(string oldName, string newName)
		{
			// The Hashtable indexer yields null for a missing key and Remove ignores it, so
			// renaming an uncached project changes nothing.
			object model = models[oldName];
			models.Remove(oldName);
			if (model != null)
				models[newName] = model;
		}
		#endregion

		#region Event Handler
		private void BeforeCompileEvent(object sender, BeforeCompileArgs args)
		{
			if (!args.IsCodeInsight)
			{
				// Reads the cache directly rather than calling GetModelImpl, so a compile never
				// creates a model; projects not yet looked up are skipped.
				ModelImpl model = models[args.Project.FileName] as ModelImpl;
				if (model != null)
				{
					model.GenerateSource(false);
				}
			}
		}

		protected void PostCompileEvent(object sender, AfterCompileArgs args)
		{
			// Only successful, non-CodeInsight compiles set the flag; background CodeInsight
			// passes leave it untouched.
			if (args.Succeeded == true && !args.IsCodeInsight)
			{
				ModelImpl model = models[args.Project.FileName] as ModelImpl;
				if (model != null)
					model.isRecentlyCompiled = true;
			}
		}
		#endregion
	}
}
