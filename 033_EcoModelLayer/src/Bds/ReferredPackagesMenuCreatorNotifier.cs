/*
 * Adds a referred-packages item to the project node's context menu for C# and Delphi .NET
 * projects. Choosing it opens ReferredPackagesSelector, seeded with the model's referred package
 * names and the project directory. On OK, the selection is compared with the current list: new
 * names go through AddReferredPackages, and dropped names are removed from referredPackageNames.
 * Any change marks the project modified and adds the ReferredEcoPackages section for
 * ReferredPackagesProjectStorage. The constructor registers the notifier and Destroyed unregisters
 * it by the stored index.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using Eco.ModelLayer;
using Eco.ModelLayer.Design;

namespace Eco.ModelLayer.Bds
{
	class ReferredPackagesMenuCreatorNotifier : IOTAProjectMenuCreatorNotifier
	{
		/// <summary>
		/// Index from AddMenuCreatorNotifier, passed back by Destroyed to unregister.
		/// </summary>
		int m_index;
		ModelServiceImpl modelService;

		internal ReferredPackagesMenuCreatorNotifier(ModelServiceImpl ms)
		{
			// Save the model service instance
			modelService = ms;

			// Get the project manager menu services and register a menu creator notifier.
			IOTAProjectManagerMenuServices projectManagerMenuServices = (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof (IOTAProjectManagerMenuServices));
			m_index = projectManagerMenuServices.AddMenuCreatorNotifier(this);
		}

		// IOTAProjectMenuCreatorNotifier methods. 
		IOTAMenuItem IOTAProjectMenuCreatorNotifier.AddMenu(string Ident)
		{

			IOTAProjectManagerMenuServices projectManagerMenuServices = (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof (IOTAProjectManagerMenuServices));
			IOTAMenuItem menu = projectManagerMenuServices.CreateMenuItem(
				"ReferredEcoPackages", 
				ModelLayerStringRes.sReferredPackages);

			menu.Executed += new EventHandler(MenuItemExecuted);

			return menu;
		}
		bool IOTAProjectMenuCreatorNotifier.CanHandle(string Ident)
		{
			IOTAProjectManager projectManager = (IOTAProjectManager) ElreviaIDE.GetService(typeof (IOTAProjectManager));
			IOTAProject project = projectManager.CurrentSelectionProject;
			// The personality test matches GetModelImpl, so MenuItemExecuted gets a model for any
			// project this item is offered on.
			return Ident == "ProjectContainer" &&
				(project.Personality == OTAIDEPersonalities.sCSharpPersonality ||
				project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality);
		}
		void IOTAProjectMenuCreatorNotifier.Destroyed()  
		{ 
			// This is a good time to remove the IOTAProjectMenuCreatorNotifier from 
			// the IOTAProjectManagerMenuServices's list of notifiers again. 
			IOTAProjectManagerMenuServices projectManagerMenuServices = (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(typeof (IOTAProjectManagerMenuServices));
			projectManagerMenuServices.RemoveMenuCreatorNotifier( m_index );
		}

		#region Menu Handlers

		private void MenuItemExecuted(object sender, EventArgs args)
		{
			IOTAProjectManager projectManager = (IOTAProjectManager) ElreviaIDE.GetService(typeof (IOTAProjectManager));
			IOTAProject project = projectManager.CurrentSelectionProject;

			ModelImpl model = modelService.GetModelImpl(project);

			// The help service is obtained with "as", so the selector receives null if the IDE
			// does not provide one.
			ReferredPackagesSelector selector = new ReferredPackagesSelector(model.referredPackageNames, Path.GetDirectoryName(model.IdeProject.FileName), 
				ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService)) as System.ComponentModel.Design.IHelpService);
			
			DialogResult result = selector.ShowDialog();

			if (result == DialogResult.OK)
			{
				// Used as a set, with each name as both key and value, so a name selected twice is
				// counted once.
				System.Collections.Hashtable newPackages = new System.Collections.Hashtable();

				// Add to list of new packages

				foreach(string package in selector.Packages)
				{
					string s = package;
					newPackages[s] = s;
				}
				
				// Remove existing

				System.Collections.Hashtable removedPackages = new System.Collections.Hashtable();

				// Example: current {A, B}, selected {B, C}. B is dropped from newPackages and A
				// goes to removedPackages, leaving newPackages {C}.
				foreach (string s in model.referredPackageNames)
				{
					if (newPackages.Contains(s))
						newPackages.Remove(s);
					else
						removedPackages[s] = s;
				}

				// Take action

				model.AddReferredPackages(newPackages.Keys);

				// Iterates removedPackages rather than referredPackageNames, so the list is not
				// changed while it is being enumerated.
				foreach (string s in removedPackages.Keys)
					model.referredPackageNames.Remove(s);

				// If the selection equals the current list, both tables are empty and the project
				// is not marked modified.
				if (newPackages.Count > 0 || removedPackages.Count > 0)
				{
					model.OtaProject.MarkModified();
					IOTAProjectFileStorage projectStorage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof (IOTAProjectFileStorage));
					// Uses the same SectionName constant as ReferredPackagesProjectStorage, whose
					// ProjectSaving supplies the section text.
					projectStorage.AddNewSection(model.OtaProject, ReferredPackagesProjectStorage.SectionName, false);
				}
			}


		}
		#endregion

	}
}
