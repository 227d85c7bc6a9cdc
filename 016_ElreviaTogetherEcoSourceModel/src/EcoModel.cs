using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.CodeDom;
using Elrevia.Studio.ToolsAPI;
using Elrevia.SCI;
using Elrevia.Studio.Languages;

namespace Elrevia.Together.EcoSourceModel
{
	/// <summary>
	/// One model per SCI project, registered in a static map that GetEcoModelForSciProject reads.
	/// </summary>
	public class EcoModel
	{
		private static Hashtable sProjectToModelMap = new Hashtable();

		private IProject mProject;
		private SciProject mSciproject;

		/// <summary>Gets this UML model's owner IDE project.</summary>
		/// <value>The Studio Project. Never null</value>
		public IProject Project { get { return mProject; } }
		/// <summary>Gets this UML model's owner SCI project.</summary>
		/// <value>An SciProject. Never null</value>
		public SciProject SciProject { get { return mSciproject; } }

		private int mNestingLevel = 0;
		private ArrayList mQueue = new ArrayList();
		private ArrayList mTransactionQueue = new ArrayList();

		private ArrayList mPackages = new ArrayList();
		private Hashtable mSciElementsToEcoElements = new Hashtable();
		private EcoElementChanged mCallback;
		private bool mUpdateNeeded = false;
		private Hashtable mAssociations;

		public EcoModel(SciProject sciproject, EcoElementChanged callback)
		{
			mSciproject=sciproject;
			mCallback=callback;
			mProject = SciHelper.GetIProjectForSciProject(sciproject);
			mAssociations = new Hashtable();

			// Registration happens before the first load, so elements built during ForceEcoUpdate
			// can already look the model up.
			sProjectToModelMap[sciproject] = this;
			ForceEcoUpdate(null);
		}

		public void StartTransaction()
		{
			mNestingLevel++;
		}



		#region TransactionQueue
		internal IEnumerable ChangedElements
		{
			get
			{
				return mTransactionQueue;
			}
		}

		internal void QueueForProcessing(EcoElement obj)
		{
			if (!mQueue.Contains(obj))
			{
				mQueue.Add(obj);
			}
		}

		internal void QueueForTransactionProcessing(EcoElement obj)
		{
			if (!InTransaction)
			{
				return;
			}
			if (!mTransactionQueue.Contains(obj))
			{
				mTransactionQueue.Add(obj);
			}
		}
		#endregion

		/// <summary>
		/// Tells whether a transaction is in progress
		/// </summary>
		/// <value>True if the the model is performing a transaction</value>
		public bool InTransaction
		{
			get
			{
				return mNestingLevel!=0;
			}
		}

		public void EndTransaction()
		{
			// Only the outermost EndTransaction processes changes; each StartTransaction must be
			// paired with one call here, or the queues are never flushed.
			mNestingLevel--;
			if (mNestingLevel==0)
			{
				// The queues and the update flag are swapped for fresh ones before processing, so
				// changes raised during ProcessChanges go into new queues instead of the lists
				// being iterated.
				ArrayList queue = mQueue;
				mQueue = new ArrayList();

				ArrayList tqueue = mTransactionQueue;
				mTransactionQueue = new ArrayList();

				bool updateNeeded = mUpdateNeeded;
				mUpdateNeeded=false;

				ProcessChanges(updateNeeded, tqueue, queue);
			}
		}

		private void RemoveDublicates(ArrayList list)
		{
			// We don't want to spend to much time here, since we will update not changed elements. But there might double existings elements that we want to remove to avoid wastefull multiple updates.
			if (list.Count>1)
			{
				Hashtable found = new Hashtable();
				// Walks forwards and keeps the lowest index of each element; for [A,B,A] the A at
				// index 2 is removed and [A,B] remains. Only the current index is removed, so no
				// stored position goes stale.
				for (int i=0;i<list.Count;i++)
				{
					object obj = list[i];
					object indexObj = found[obj];
					if (indexObj!=null)
					{
						list.RemoveAt(i);
						i--;
					}
					else
					{
						found[obj]=i;
					}
				}
			}
		}

		/// <summary>This method processes the list of changes</summary>
		/// <param name="updateModel">True if this is due to a merge operation</param>
		/// <param name="ElementsToUpdate">A list of pending update operations</param>
		/// <param name="ChangedElements">A list of changed elements</param>
		public void ProcessChanges(bool updateModel, ICollection ElementsToUpdate, IList ChangedElements)
		{
			ArrayList updatedObjects = new ArrayList();
			bool modelRefresh=false;

			if (updateModel)
			{				
				modelRefresh = Update(updatedObjects);
			}
			else
			{
				ArrayList updateThese = new ArrayList();
				foreach(EcoElement el1 in ElementsToUpdate)
				{
					EcoElement el2 = el1;
					// A class with a non-navigable association end is updated through its source
					// parent, which also covers the class.
					if (el1 is EcoClass)
					{
						foreach(EcoAssociationEnd aend in ((EcoClass)el1).AssociationEnds)
						{
							if (!aend.Navigable)
							{
								el2=el1.SourceParent;
								break;
							}
						}
					}
					// Several classes can map to the same parent; it is updated only once.
					if (!updateThese.Contains(el2))
					{
						updateThese.Add(el2);
					}
				}
				foreach(EcoElement element in updateThese)
				{
					element.Update(updatedObjects);
				}
			}
			//update the changed elements so that our queue contains all changed elements.
			foreach(EcoElement obj in updatedObjects)
			{
				// Only classes and packages need their auto code maintained, so only they join
				// ChangedElements.
				if (obj is EcoClass || obj is EcoPackage)
				{
					if (!ChangedElements.Contains(obj))
					{
						ChangedElements.Add(obj);
					}
				}
			}

			//update the autocode
			foreach(EcoElement obj in ChangedElements)
			{
				// Deleted elements are skipped because their source is gone.
				if (!obj.Deleted)
				{
					obj.MaintainAutoCode();
				}
			}

			// A full refresh sends one null notification in place of the per-element ones.
			if (modelRefresh)
			{
				mCallback(null);
			}
			else
			{
				RemoveDublicates(updatedObjects);

				//update the notifications.
				foreach(EcoElement obj in updatedObjects)
				{
					mCallback(obj);
				}
			}
		}

		public EcoClass GetEcoClassForSciClass(SciClass sc)
		{
			return sc.UserData["ECO"] as EcoClass;
		}

		public EcoClass EnsuredEcoClassForSciClass(SciClass sc, EcoPackage owner)
		{
			EcoClass eclass = GetEcoClassForSciClass(sc);
			if (eclass==null)
			{
				eclass= new EcoClass(sc, owner);
			}
			return eclass;
		}

		internal void SetAssociation(EcoAssociation association, string identifier)
		{
			mAssociations[identifier]=association;
		}

		internal EcoAssociation GetAssociationForIdentifiedLink(string identifier)
		{
			EcoAssociation assoc = (EcoAssociation) mAssociations[identifier];
			// Since associations can act as a class, we need an additional check to find the link again.
			while (assoc==null && identifier.IndexOf('.')!=-1)
			{
				identifier = identifier.Substring(identifier.IndexOf('.')+1);
				assoc = (EcoAssociation) mAssociations[identifier];
			}
			return assoc;
		}
	
		/// <summary>
		/// The association of the given type name (as the "association" meta attribute writes it),
		/// or null when none is known.
		/// </summary>
		internal EcoAssociation GetAssociationForName(string name)
		{
			if (name == null || name == "")
			{
				return null;
			}
			return GetAssociationForIdentifiedLink(name);
		}

		internal EcoAssociation EcoAssociationFromName(string name)
		{
			return GetAssociationForName(name);
		}

		/// <summary>
		/// Registers the association under its current type name; the names it was known by
		/// before are dropped.
		/// </summary>
		internal void UpdateAssociationName(EcoAssociation association, string identifier)
		{
			ArrayList oldNames = new ArrayList();
			foreach (DictionaryEntry entry in mAssociations)
			{
				if (entry.Value == association)
				{
					oldNames.Add(entry.Key);
				}
			}
			foreach (object key in oldNames)
			{
				mAssociations.Remove(key);
			}
			SetAssociation(association, identifier);
		}

		/// <summary>
		/// Inside a transaction, the element is read again from source when the transaction ends.
		/// </summary>
		internal void RequestUpdateFromSci(EcoElement element)
		{
			QueueForTransactionProcessing(element);
		}

		internal void ToBeUpdated(EcoElement element)
		{
			QueueForTransactionProcessing(element);
		}

		internal void AddPackageThatNeedsReload(EcoPackage package)
		{
			QueueForTransactionProcessing(package);
		}

		/// <summary>
		/// Inside a transaction, the element's generated code is written when the transaction
		/// ends.
		/// </summary>
		internal void MaintainAutoCode(EcoElement element)
		{
			QueueForProcessing(element);
		}

		internal EcoPackage EcoPackageFromScisPackage(SciClass pkg)
		{
			return EcoPackageForSciPackage(pkg);
		}

		/// <summary>
		/// A new package in a unit of its own, owned by a package or by the model.
		/// </summary>
		internal EcoPackage FillPackage(string name, object owner)
		{
			return AddNewUnitForPackage(name, owner);
		}

		/// <summary>
		/// After code was written outside a transaction: the source model is brought in line with
		/// the files, the packages are rebuilt and the views are refreshed as a whole.
		/// </summary>
		internal void FixOpenEditors(IList elementsChanged)
		{
			if (Project != null)
			{
				Project.SynchronizeModel();
			}
			ForceEcoUpdate(elementsChanged);
			if (mCallback != null)
			{
				mCallback(null);
			}
		}

		public static EcoModel GetEcoModelForSciProject(SciProject sciproject)
		{
			return (EcoModel) sProjectToModelMap[sciproject];
		}

		internal EcoPackage EcoPackageForSciPackage(SciClass pkg)
		{
			return (EcoPackage)mSciElementsToEcoElements[pkg];
		}

		public IEnumerable Packages
		{
			get
			{
				return mPackages;
			}
		}
	
		internal void ForceEcoUpdate(IList elementsChanged)
		{
			// The old cache is kept so existing EcoPackage objects are reused, keeping their
			// identity for callers that hold them.
			Hashtable oldSciClassCache = mSciElementsToEcoElements;
			mSciElementsToEcoElements = new Hashtable();
			mPackages = new ArrayList();
			ArrayList packages = SciHelper.LocatePackages(SciProject, Project);
			foreach(SciClass package in packages)
			{
				EcoPackage ePackage = oldSciClassCache[package] as EcoPackage;
				if (ePackage==null)
				{
					// Looks in the new cache, which packages created during this loop may already
					// have filled.
					ePackage = EcoPackageForSciPackage(package);
				}

				if (ePackage==null)
				{
					ePackage=new EcoPackage(package, this);
					if (elementsChanged!=null)
					{
						// Only truly new packages are reported, so Update can tell when a full
						// refresh is needed.
						elementsChanged.Add(ePackage);
					}
				}
				mPackages.Add(ePackage);
				mSciElementsToEcoElements[package]=ePackage;
			}

			foreach(EcoPackage ePackage in mPackages)
			{
				ePackage.ReloadAssociations();
			}

			// Nested packages (those with an Owner) are dropped from the top-level list; this runs
			// after ReloadAssociations so every package still gets its associations loaded.
			for(int i = mPackages.Count-1;i>=0;i--)
			{
				EcoPackage ePackage = (EcoPackage)mPackages[i];
				if (ePackage.Owner!=null)
				{
					mPackages.RemoveAt(i);
				}
			}
		}

		internal bool Update(IList updatedObjects)
		{
			bool modelRefresh = false;
			if (InTransaction)
			{
				// During a transaction the reload is deferred; EndTransaction passes this flag on
				// to ProcessChanges.
				mUpdateNeeded=true;
				return false;
			}
			int oldPackageCount=mPackages.Count;

			ArrayList elementsChanged = new ArrayList();
			ForceEcoUpdate(elementsChanged);

			// Fewer packages or any new package means the structure changed, so the whole model is
			// refreshed.
			if (mPackages.Count < oldPackageCount || elementsChanged.Count>0)
			{
				modelRefresh=true;
			}

			foreach(EcoPackage package in mPackages)
			{
				// New packages were just built, so they are not updated again.
				if (elementsChanged.IndexOf(package)<0)
				{
					// Every remaining package is updated, even once modelRefresh is true.
					modelRefresh = package.Update(updatedObjects) || modelRefresh;
				}
			}


			return modelRefresh;
		}

		string FreeTypeName(string name)
		{
			//name is the name asked for. append underscore and count, until you find a new name.
			Hashtable namesAlreadyUsed = new Hashtable();
			foreach(EcoPackage obj in Packages)
			{
				// Hashtable.Add throws if two packages share a name.
				namesAlreadyUsed.Add(obj.Name, obj);
			}

			int i = 1;
			// Always gets a numeric suffix, starting at "Package_1" even when "Package" is free.
			string ClassName = string.Format("{0}_{1}", name, i);
			while (namesAlreadyUsed[ClassName]!=null)
			{
				i = i+1;
				ClassName=string.Format("{0}_{1}", name, i);
			}

			return ClassName;
		}

		public EcoPackage EnsuredRootPackage()
		{
			EcoPackage RootPackage = null;
			if (mPackages.Count > 0)
			{
				RootPackage = (EcoPackage) mPackages[0];	
			}
			return RootPackage;
		}
		
		internal EcoPackage AddNewUnitForPackage(string namePrefix, object owner)
		{
			IOTAModuleServices moduleservices = (IOTAModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(IOTAModuleServices));
			IOTAProject project = null;
			for (int i = 0;i<moduleservices.MainProjectGroup.ProjectCount;i++)
			{
				IOTAProject iterator = moduleservices.MainProjectGroup[i];
				// Matches a project whose file name without extension equals the SCI project name;
				// with no match, no package unit is made.
				if (Path.GetFileNameWithoutExtension(iterator.FileName)==SciProject.Name)
				{
					project = iterator;
					break;
				}
			}
			if (project == null)
			{
				return null;
			}
			string basepath = Path.GetDirectoryName(project.FileName)+Path.DirectorySeparatorChar;
			string fileType=null;
			if (project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
			{
				fileType = ".pas";
			}
			else if (project.Personality==OTAIDEPersonalities.sCSharpPersonality)
			{
				fileType = ".cs";
			}
			else
			{
			// Only Delphi and C# projects can take a new package unit.
			return null;
			}
			string filename = basepath + namePrefix + "Unit" + fileType;

			int i2 = 1;
			// "PkgUnit.cs" is taken first, then "PkgUnit_1.cs", "PkgUnit_2.cs" and so on, until
			// the name is unused.
			while (File.Exists(filename))
			{
				filename = basepath + namePrefix + "Unit_" + i2 + fileType;
				i2++;
			}

			// First create an empty file to trick the project into handling our CodeDom generation.
			TextWriter writer = File.CreateText(filename);
			if (project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
			{
				writer.Write("unit ");
				writer.Write(Path.GetFileNameWithoutExtension(filename));
				writer.WriteLine(";");
				writer.WriteLine();
				writer.WriteLine("interface");
				writer.WriteLine();
				writer.WriteLine("implementation");
				writer.WriteLine();
				// The Delphi unit refers to the package type by name, so namePrefix must match the
				// class created below.
				writer.WriteLine("  [assembly: RuntimeRequiredAttribute(TypeOf(" + namePrefix + "))]");
				writer.WriteLine("end.");
			}
			else
			{
				writer.WriteLine(EcoSourceModelResources.GetString("sNewPackageFile"));
			}
			writer.Close();
			project.AddFile(filename);
			
			// Then make sure the IDE has brought out the file again.
			IOTAModule module = moduleservices.OpenModule(filename);
			if (module==null)
			{
				module = moduleservices.FindModule(filename);
			}

			IOTACodeDomFile domfile = Project.GetDomFile(module);
			
			// Then use CodeDom to add out used namespace
			CodeCompileUnit dom = (CodeCompileUnit) domfile.GetDom();
						
			string ModelName = Path.GetFileNameWithoutExtension(SciProject.Name);
			
			CodeNamespace nsp;
			if (dom.Namespaces.Count==0)
			{
				nsp = new CodeNamespace(ModelName);
				dom.Namespaces.Add(nsp);
			}
			else
			{
				nsp = dom.Namespaces[0];
			}
			// Delphi projects leave out the System import.
			if (project.Personality != OTAIDEPersonalities.sDelphiDotNetPersonality)
			{
				nsp.Imports.Add(new CodeNamespaceImport("System"));
			}				
			nsp.Imports.Add(new CodeNamespaceImport("System.ComponentModel"));
			nsp.Imports.Add(new CodeNamespaceImport("System.Collections"));
			nsp.Imports.Add(new CodeNamespaceImport("Eco.Services"));
			nsp.Imports.Add(new CodeNamespaceImport("Eco.ObjectRepresentation"));
			nsp.Imports.Add(new CodeNamespaceImport("Eco.ObjectImplementation"));
			nsp.Imports.Add(new CodeNamespaceImport("Eco.UmlRt"));
			nsp.Imports.Add(new CodeNamespaceImport("Eco.UmlCodeAttributes"));
			
			//Add the identifier that we need
			CodeTypeDeclaration pkg = EcoCodeDomUtil.CreateUmlEntityForClass(namePrefix, "Package");
			nsp.Types.Add(pkg);
			domfile.WriteDom(dom, null);
			// The model is synchronized before the lookup so the new type can be found as a
			// SciClass.
			Project.SynchronizeModel();
			
			SciClass sciclass = SciProject.FindClass(nsp.Name+"."+namePrefix);
			EcoPackage epkg = null;
			// An owner that is neither a package nor a model leaves epkg null.
			if (owner is EcoPackage)
			{
				epkg = new EcoPackage(sciclass, (EcoPackage)owner);
			}
			else if (owner is EcoModel)
			{
				epkg = new EcoPackage(sciclass, (EcoModel)owner);
			}
			
			epkg.MaintainAutoCode();
			// The Eco interfaces assembly is added only when no module in the project has that
			// file name.
			AddFileToProject(project, "Elrevia.Eco.Interfaces.dll");
						
			return epkg;
		}

		private void AddFileToProject(IOTAProject project, string stringName)
		{
			for (int i = 0;i < project.ModuleCount;i++)
			{
				string fileNameInProject = Path.GetFileName(project.GetModuleInfo(i).FileName);
				if (fileNameInProject != null && fileNameInProject.Equals(stringName))
					return;
			}
			project.AddFile(stringName);
		}

		public EcoPackage AddNewPackage()
		{
			EcoPackage package = AddNewUnitForPackage(FreeTypeName("Package"), this);
			// AddNewUnitForPackage can return null for other project kinds, and that null is still
			// added here.
			mPackages.Add(package);
			// The rebuild then brings the package list back in line with the source.
			ForceEcoUpdate(null);
			return package;
		}

		public EcoClass FindClassByName(string name, EcoPackage preferredPackage)
		{
			EcoClass classObj = null;
			if (preferredPackage!=null)
			{
				classObj = preferredPackage.FindClassByName(name);
			}
			if (classObj==null)
			{
				foreach (EcoPackage package in Packages)
				{
					classObj = package.FindClassByName(name);
					if (classObj!=null)
					{
						break;
					}
				}
			}
			return classObj;
		}

		public void AddPackageToCache(EcoPackage package)
		{
			mSciElementsToEcoElements[package.SciElement]=package;
		}
	}
}
