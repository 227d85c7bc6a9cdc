/*
 * Links an IDE project to an in-memory model space and generates source from it. The space is
 * created on first access to Space, which loads the data type dictionaries, the referred package
 * files (read-only) and every project module ending in .ecopkg. Each project package is mapped to
 * the editor module holding its file. Model change events feed ModelChanged and MarkForCodeGen,
 * which collect the packages, classes, associations and state-machine owner classes that need new
 * code into set-like tables. GenerateSource runs on IDE idle, on request, or before ShowSource; it
 * validates the model, passes those tables to the code generator, then clears them. While files
 * are being read, flags make the change handler and the package callbacks skip their side effects.
 */
namespace Eco.ModelLayer.Bds
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	
	using Elrevia.Studio.ToolsAPI;
	using Eco.Ide;
	using Eco.Ide.Bds;
	using Eco.Licensing;
	using Eco.ModelLayer;
	using Eco.ModelLayer.Design;
	using Eco.ObjectRepresentation;
	using Eco.UmlRt;
	using Eco.Support;
	using Eco.Services;
	using Eco.Handles.Design;
	using System.Collections.Generic;
	using System.Windows.Forms;


	/// <summary>
	/// Keeps the model of a project and generates its source code.
	/// </summary>
	public class ModelImpl : IModel, INewPackageGrabber
	{
		/// <summary>
		/// Stays null until Space first runs; ModuleAdded and AddReferredPackages load nothing
		/// while it is null, because that first access loads every package itself.
		/// </summary>
		private EcoModelLayerSpace space;
		/// <summary>
		/// Maps each project package to its IDE module. The keys also give the full package set for
		/// a forced regeneration. Referred packages are never added here.
		/// </summary>
		private Hashtable packageModules = new Hashtable();
		/// <summary>
		/// Used as a set, with key equal to value. Elements owned by these packages are read-only
		/// and are kept out of every regeneration table.
		/// </summary>
		private Hashtable referredPackages = new Hashtable();
		/// <summary>
		/// Cleared when generation throws, so IdeIdle stops retrying a failing generation until a
		/// later successful GenerateSource sets it again.
		/// </summary>
		private bool effectiveGenerateOnIdle = true;
		private readonly IdeProjectImpl m_IdeProject;
		/// <summary>
		/// True while a project package file is read. ModelChanged then leaves modules unmodified,
		/// and NewPackage and Renamed ignore packages created by the reader.
		/// </summary>
		bool isReadingFile = false;
		/// <summary>
		/// Set by LoadPackage when a package file can't be found and never reset here; while it is
		/// set, GenerateSource only reports that generation is disabled.
		/// </summary>
		private bool isPackageMissing = false;
		private bool isReadingReferredPackage = false;
		private string projectName;
		internal bool isRecentlyCompiled = false;
		/// <summary>
		/// False only during idle generation, so the timestamped update message is not written
		/// then.
		/// </summary>
		bool m_LogActivity = true;
		private EventHandler afterCodeGen;
	
		public event EventHandler AfterCodeGen 
		{
			add{afterCodeGen+=value;}
			remove{afterCodeGen-=value;}
		}

		private void LoadDatatypes(string fileName) 
		{
			if (File.Exists(fileName)) 
			{
				TypeDictionaryReader td = new TypeDictionaryReader();
				td.ReadFromFile(fileName, this.Dictionary);
			}
		}
		private TypeDictionary m_Dictionary = new TypeDictionary();
		private ModelServiceImpl service;
		/// <summary>
		/// Set by Validate when the model fails and cleared by any model change, so idle generation
		/// retries only after an edit.
		/// </summary>
		private bool isKnownInvalid = false;
		/// <summary>
		/// These four tables are used as sets keyed by the element itself, so marking an element
		/// twice has no further effect; NeedsRegen is true while any of them is non-empty.
		/// </summary>
		private Hashtable packagesToRegen = new Hashtable();
		private Hashtable classesToRegen = new Hashtable();
		private Hashtable associationsToRegen = new Hashtable();
		private Hashtable stateMachineClassesToRegen = new Hashtable();
		private CodeGenerator cg;
		/// <summary>
		/// Makes calls to GenerateSource that arrive while a generation is running return at once.
		/// </summary>
		private bool codeGenerationInProgress = false;
		/// <summary>
		/// IDE modules flagged as holding generated code; stored in the project as relative paths,
		/// each followed by a semicolon.
		/// </summary>
		private System.Collections.IList ecoCodeModules = new ArrayList();
		/// <summary>
		/// Full paths of referred package files. Space reads them on its first access, and
		/// AddReferredPackages reads them at once if the space already exists.
		/// </summary>
		internal readonly IList referredPackageNames = new ArrayList();

		/// <summary>
		/// The shared data type file from the configuration folder is read first, then every
		/// project module whose name ends in "EcoDatatypes.xml", all into the same dictionary. The
		/// generated language follows the project personality.
		/// </summary>
		public ModelImpl(IOTAProject proj, ModelServiceImpl service)
		{
			m_IdeProject = new IdeProjectImpl(proj);
			projectName = this.IdeProject.FileName;
			IIdeService ideService = (Eco.Ide.IIdeService)(EcoIdeIntegration.GetService(typeof(Eco.Ide.IIdeService)));
			string file =  Path.Combine(ideService.GetEcoConfigDir(), "EcoDataTypes.xml");
			this.service = service;
			LoadDatatypes(file);
			int moduleCount = proj.ModuleCount;
			for (int i = 0; i < moduleCount; i++) 
			{
				file = proj.GetModuleFileName(i);
				if( file != null )
					if (file.EndsWith("EcoDatatypes.xml")) 
					{
						LoadDatatypes(file);
					}
			}
			// Any personality other than the two checked leaves the language as an empty string
			// for the code generator.
			string generatedLanguage = string.Empty;
			if (this.OtaProject.Personality == OTAIDEPersonalities.sCSharpPersonality) 
				generatedLanguage = TypeDictionary.CSharp;
			else if (this.OtaProject.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality) 
				generatedLanguage = TypeDictionary.Delphi;
			cg = new CodeGenerator(this, generatedLanguage);
			this.OtaProject.ModuleAdded += new ModuleAddedRemovedEventHandler(this.ModuleAdded);
			this.OtaProject.ModuleRemoved += new ModuleAddedRemovedEventHandler(this.ModuleRemoved);
			this.OtaProject.Renamed += new EventHandler(this.ProjectRenamed);
			this.OtaProject.Closed += new EventHandler(this.ProjectClosed);
			// Called once here so the idle handler is attached or not according to the current
			// option.
			OnOptionsChanged(this, new EventArgs());
		}

		private void OnOptionsChanged(object sender, EventArgs args)
		{
			IOTAIdleNotifier notifier = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
			if (IdeOptions.SyncOnIdle())
				notifier.Idle += new EventHandler(this.IdeIdle);
			else
				notifier.Idle -= new EventHandler(this.IdeIdle);
		}

		private bool isCreatingPackageModule = false;

		/// <summary>
		/// Reads a newly added .ecopkg module into the space. It does nothing before the space
		/// exists, because Space's first access loads all modules anyway. It also does nothing
		/// while NewPackage is creating the module, because that package already exists in the
		/// space.
		/// </summary>
		private void ModuleAdded(object sender, Elrevia.Studio.ToolsAPI.ModuleAddedRemovedEventArgs args)
		{
			if (space != null)
				if (args.FileName.EndsWith(".ecopkg"))
					if (!isCreatingPackageModule)
					{
						PackageXmlReader reader = new PackageXmlReader(space);
						isReadingFile = true;
						space.SkipMemberChecks = true;
						// LoadPackage needs a module index, so the index is found by matching file
						// names.
						for(int i = 0;i<this.OtaProject.ModuleCount;i++)
						{
							if (this.OtaProject.GetModuleFileName(i) == args.FileName)
								LoadPackage(i, reader);
						}
					}
		}

		/// <summary>
		/// Deletes the model package whose module file was removed from the project and drops it
		/// from the map.
		/// </summary>
		private void ModuleRemoved(object sender, ModuleAddedRemovedEventArgs args)
		{
			if (args.FileName.EndsWith(".ecopkg")) 
			{
				// The loop iterates over a clone because entries are removed from packageModules
				// inside it, and a Hashtable throws if it is changed while being enumerated.
				Hashtable copy = (Hashtable)packageModules.Clone();
				foreach (Package package in copy.Keys) 
				{
					IOTAModule sourceModule = (IOTAModule) packageModules[package];
					if (sourceModule != null) 
					{
						string fileName = sourceModule.FileName;
						if (fileName == args.FileName) 
						{
							package.AsIObject().Delete();
							packageModules.Remove(package);
						}
					}
				}
			}
		}

		/// <summary>
		/// The service gets the old stored name and the new name; the stored name is updated
		/// afterwards so the next rename reports the correct old name.
		/// </summary>
		private void ProjectRenamed(object sender, EventArgs args)
		{
			this.service.ProjectRenamed(this.projectName, this.IdeProject.FileName);
			this.projectName = this.IdeProject.FileName;
		}




		#region IModel Members

		/// <summary>
		/// Records each file name once. The packages are read at once only if the space exists;
		/// otherwise Space reads every recorded name on first access.
		/// </summary>
		internal void AddReferredPackages(IEnumerable fileNames)
		{
			foreach (Object o in fileNames)
			{
				string fileName = (string)o;
				if (!referredPackageNames.Contains(fileName))
					referredPackageNames.Add(fileName);
			}
			if (space != null)
			{
				PackageXmlReader reader = new PackageXmlReader(space);
				foreach (Object o in fileNames)
				{
					string fileName = (string)o;
					LoadReferredPackage(fileName, reader);
				}
			}
		}

		/// <summary>
		/// The flag stays set during the read, so ModelChanged and the package callbacks ignore the
		/// package as it is built. A missing file is skipped without a message.
		/// </summary>
		private void LoadReferredPackage(string fileName, PackageXmlReader reader)
		{
			isReadingReferredPackage = true;
			try 
			{
				if (File.Exists(fileName)) 
				{
					using (StreamReader streamReader = new StreamReader(fileName, Encoding.Default)) 
					{
						Package package = reader.ReadPackage(streamReader);
						referredPackages[package] = package;
					}
				}
			}
			finally 
			{
				isReadingReferredPackage = false;
			}
		}

		/// <summary>
		/// Reads one project package module into the space, records its module and attaches a
		/// SavePackageHandler. A missing file is reported and sets isPackageMissing, which disables
		/// code generation. The finally block resets both reading flags even if the reader throws.
		/// </summary>
		private void LoadPackage(int moduleIndex, PackageXmlReader reader) 
		{
			isReadingFile = true;
			space.SkipMemberChecks = true;
			try 
			{
				string fileName = OtaProject.GetModuleFileName(moduleIndex);
				// A module that is open in the IDE but has no file on disk yet is saved first so
				// it can be read; any failure in that attempt is ignored, and the existence check
				// below decides what happens.
				if (!File.Exists(fileName) && fileName != null && fileName != String.Empty) 
				{
					try 
					{
						IOTAModuleInfo moduleInfo = OtaProject.GetModuleInfo(moduleIndex);
						IOTAModule module = moduleInfo.OpenModule();
						module.Save(false, true);
					}
					catch{}
				}

				if (File.Exists(fileName)) 
				{
					using (StreamReader streamReader = new StreamReader(fileName, Encoding.Default)) 
					{
						Package package = reader.ReadPackage(streamReader);
						IOTAModule module = OtaProject.GetModuleInfo(moduleIndex).OpenModule();
						packageModules[package] = module;
						new SavePackageHandler(module, package);
					}
				}
				else 
				{
					MessageHelper.AddMessage(ModelLayerStringRes.FailedToOpenPackage(fileName));
					isPackageMissing = true;
				}
			}
			finally 
			{
				isReadingFile = false;
				space.SkipMemberChecks = false;
			}
		}

		/// <summary>
		/// Detaches every project handler and the idle handler before telling the service the
		/// project is gone.
		/// </summary>
		private void ProjectClosed(object sender, EventArgs args)
		{
			OtaProject.ModuleAdded -= new ModuleAddedRemovedEventHandler(this.ModuleAdded);
			OtaProject.ModuleRemoved -= new ModuleAddedRemovedEventHandler(this.ModuleRemoved);
			OtaProject.Renamed -= new EventHandler(this.ProjectRenamed);
			OtaProject.Closed -= new EventHandler(this.ProjectClosed);
			IOTAIdleNotifier notifier = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
			notifier.Idle -= new EventHandler(this.IdeIdle);
			service.ProjectClosed(this.OtaProject);
		}

		/// <summary>
		/// Generates only when work is pending, the last validation did not fail without a later
		/// edit, and the last generation did not throw. Exceptions become messages instead of
		/// reaching the idle notifier.
		/// </summary>
		void IdeIdle(object sender, EventArgs args) 
		{
			if (this.NeedsRegen && !isKnownInvalid && effectiveGenerateOnIdle) 
			{
				m_LogActivity = false; // Dont tell the world that we are regenerating on idle.
				try 
				{
					this.GenerateSource(false);
				}
				catch (Exception e)
				{
					MessageHelper.AddMessage(e.Message);
				}
				m_LogActivity = true;
			}
		}

		public Eco.ModelLayer.TypeDictionary Dictionary 
		{
			get{return m_Dictionary;}
		}

		/// <summary>
		/// Builds the space on first access. It registers this object as the IModel service, reads
		/// the referred packages, then reads every project .ecopkg module. On an exception the
		/// error is reported and rethrown, but the field is already set, so later calls return the
		/// partly loaded space without loading again.
		/// </summary>
		public Eco.ModelLayer.EcoModelLayerSpace Space
		{
			get
			{
				try
				{
					if (this.space == null) 
					{
						space = new EcoModelLayerSpace(this.Dictionary, this);
						space.ModelChanged += new EcoModelChangeEventHandler(this.ModelChanged);
						space.PackageReadOnly += new EcoPackageReadonlyEventHandler(this.PackageIsReadOnly);
                        space.RegisterEcoService(typeof(IModel), this);
						space.Active = true;
						PackageXmlReader reader = new PackageXmlReader(this.space);

						foreach (Object o in this.referredPackageNames) 
						{
							string fileName = (string)o;
							LoadReferredPackage(fileName, reader);
						}

						for (int i = 0; i < OtaProject.ModuleCount; i++) 
						{
							string fileName = OtaProject.GetModuleFileName(i);
							if (fileName != null)
								if(fileName.EndsWith(".ecopkg"))
									LoadPackage(i, reader);
						}
					}
					return this.space;
				}
				catch (Exception e)
				{
					MessageHelper.AddMessage(e);
					throw;
				}
			}
		}


		/// <summary>
		/// A new conversion runs on every access; nothing is cached.
		/// </summary>
		public IEcoTypeSystem TypeSystem
		{
			get 
			{
				ModelLayerToUmlRt converter = new ModelLayerToUmlRt();
				return converter.ConvertModel(this.Space, this.Dictionary);
			}
		}


		public bool NeedsRegen 
		{
			get {return (packagesToRegen.Count+classesToRegen.Count+stateMachineClassesToRegen.Count+associationsToRegen.Count) > 0;}
		}

		/// <summary>
		/// Keeps classes that have no package or whose package is not referred. This matters for
		/// state-machine owner classes, which are not filtered when they are added.
		/// </summary>
		private System.Collections.ICollection FilterClassesInReferredPackages(System.Collections.ICollection classes) 
		{
			System.Collections.ArrayList result = new ArrayList();
			foreach (Eco.ModelLayer.Class cls in classes) 
			{
				Eco.ModelLayer.Package packageOfCls = cls.Package_;
				if (packageOfCls == null || !this.referredPackages.Contains(packageOfCls))
					result.Add(cls);
			}
			return result;
		}

		/// <summary>
		/// Blocked by a missing package, or by a seed license with more than 12 classes; this check
		/// also touches Space and so may trigger loading. Otherwise it validates and then generates
		/// either everything (forceAll) or only the tables. The tables are cleared only after
		/// success. On failure they remain and idle generation is disabled. AfterCodeGen fires
		/// after any attempt that reaches the validation stage without an escaping exception.
		/// </summary>
		public void GenerateSource(bool forceAll) 
		{
			if (codeGenerationInProgress) return;
			if (this.isPackageMissing)
				MessageHelper.AddMessage(ModelLayerStringRes.FailedToOpenPackages_CodegenDisabled);
			else if (LicenseHandler.IsSeed && this.Space.Extents.AllInstances(typeof(Eco.ModelLayer.Class)).Count > 12)
				MessageHelper.AddMessage("You are using a seed license of ECO, which is limited to 12 classes.");
			else
			{
				Cursor.Current = Cursors.WaitCursor;
				codeGenerationInProgress = true;
				try
				{
					EcoModelLayerSpace ecoSpace = this.Space;

					if (this.Validate()) 
					{
						try
						{
							if (forceAll)
							{
								// Forced mode takes all project packages from packageModules and
								// uses OCL to select their directly owned classes and
								// associations. The class list is passed twice, once as classes
								// and once as state-machine classes.
								IObjectList allRelevantInstances = 
									ecoSpace.VariableFactory.CreateTypedObjectList(typeof(Eco.ModelLayer.Package), false);
								allRelevantInstances.AsObject = packageModules.Keys;
								IObjectList allClasses = ecoSpace.Ocl.Evaluate(allRelevantInstances, 
									"self.OwnedElement->select(oclIsTypeOf(Class))") as IObjectList;
								IObjectList allAssociations = ecoSpace.Ocl.Evaluate(allRelevantInstances, 
									"self.OwnedElement->select(oclIsTypeOf(Association))") as IObjectList;

								cg.Generate(true, 
									allRelevantInstances.AsObject as IList,
									allClasses.AsObject as IList, 
									allClasses.AsObject as IList, 
									allAssociations.AsObject as IList, 
									IdeProject, true);


								this.isRecentlyCompiled = false;
							}
							else if (this.NeedsRegen)
							{
								ICollection classesInPackagesToGen = FilterClassesInReferredPackages(classesToRegen.Keys);
								ICollection stateMachinesInPackagesToGen = FilterClassesInReferredPackages(stateMachineClassesToRegen.Keys);
								cg.Generate(false, this.packagesToRegen.Keys, classesInPackagesToGen, stateMachinesInPackagesToGen, this.associationsToRegen.Keys, this.IdeProject, false);
								this.isRecentlyCompiled = false;
							}
							// NeedsRegen is read before the tables are cleared, so the message is
							// written only when something was pending or generation was forced.
							if(m_LogActivity && (NeedsRegen || forceAll))
								LogActivity(forceAll);
							
							this.packagesToRegen.Clear();
							this.classesToRegen.Clear();
							this.associationsToRegen.Clear();
							this.stateMachineClassesToRegen.Clear();
							this.effectiveGenerateOnIdle = true;
						}
						catch (Exception e)
						{
							this.effectiveGenerateOnIdle = false;
							MessageHelper.AddMessage(ModelLayerStringRes.sUnableToGenerateCode(e.Message));
						}
					}
					else
						MessageHelper.AddMessage(ModelLayerStringRes.FixModelErrorsAndRegenerate);
				}
				finally
				{
					this.codeGenerationInProgress = false;
					Cursor.Current = Cursors.Default;
				}
				if (this.afterCodeGen != null)
					this.afterCodeGen(this, new EventArgs());
			}
		}

		private void LogActivity(bool forceAll)
		{
			if (forceAll)
				MessageHelper.AddMessage(DateTime.Now.ToString() + " " + ModelLayerStringRes.EcoCodeRegenerated);
			else 
				MessageHelper.AddMessage(DateTime.Now.ToString() + " " + ModelLayerStringRes.EcoCodeUpdated);
		}

		/// <summary>
		/// Brings the generated code for a class or feature into view; other element kinds are
		/// ignored. The class's generated file is found by element id, and the code-insight project
		/// is matched by the project file name without its extension. The class is then looked up
		/// by RuntimeName among class parts declared directly inside namespaces. A feature moves
		/// the offset to the last member whose name equals its RuntimeName.
		/// </summary>
		void IModel.ShowSource(ModelElement modelElement)
		{
			Class cls;
			Feature feature = null;
			if (modelElement is Class)
				cls = (Class)modelElement;
			else if( modelElement is Feature) 
			{
				feature = (Feature)modelElement;
				cls = (Class)feature.Owner;
			}
			else 
				return;

			if (IdeOptions.SyncOnGoto()) this.GenerateSource(false);

			IIdeFile editorFile = cg.GetModuleByElementId(cls.id).IdeFile;
			if (editorFile != null) 
			{
				Elrevia.SCI.SciProject sciProject = null;
				string projectFileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.IdeProject.FileName);
				foreach (Elrevia.SCI.SciProject project in Elrevia.SCI.SciModelAccess.Model.Projects())
				{
					string name = project.Name;
					if(name == projectFileNameWithoutExtension)
					{
						sciProject = project;
						break;
					}
				}
				if (sciProject != null)
				{
					Elrevia.SCI.SciFile file = sciProject.FindFile(editorFile.Name);
					Elrevia.SCI.SciClass sciC = null;
					// find the namespace
					foreach(object declaration in file.DeclaredElements)
					{
						if(sciC != null)
						{
							break;
						}
						if (declaration is Elrevia.SCI.SciNamespaceDeclaration)
						{
							Elrevia.SCI.SciNamespaceDeclaration namespaceDeclaration = (Elrevia.SCI.SciNamespaceDeclaration)declaration;
							foreach (object declarationBase in namespaceDeclaration.Objects)
							{
								if (declarationBase is Elrevia.SCI.SciClassPart)
								{
									Elrevia.SCI.SciClass sciClass = ((Elrevia.SCI.SciClassPart)declarationBase).CorrespondingClass;
									if(sciClass != null &&  sciClass.Name == cls.RuntimeName)
									{
										sciC = sciClass;
										break;
									}
								}
							}
						}
					}
					if (sciC != null) 
					{
						int offset = sciC.Positions.StartOffset;
						if (feature != null) 
						{
							// The loop has no break, so if several members share the name, such as
							// overloads, the last one wins.
							foreach (Elrevia.SCI.SciMember member in sciC.Members)
								if(member.Name == feature.RuntimeName)
									offset = member.Positions.StartOffset;
						}
						editorFile.Show(offset);
					}
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Returns "NewPackage" when the name is null or empty, otherwise the name itself: "Sales"
		/// gives "Sales".
		/// </summary>
		private string GetEcopkgFileNameWithoutExtension(string packageName)
		{
			string fileNameWithoutExtension = "NewPackage";
			if (packageName != null && packageName.Length > 0)
				fileNameWithoutExtension = packageName;
			return fileNameWithoutExtension;
		}

		/// <summary>
		/// For example, folder "Proj" and "Sales" give "Proj\Sales.ecopkg".
		/// </summary>
		private string GetFullEcopkgFileName(string folder, string fileNameWithoutExtension)
		{
			return Path.Combine(folder, fileNameWithoutExtension + ".ecopkg");
		}

		/// <summary>
		/// Creates a project module for a package made by the user, named after the package and
		/// placed in the project folder, and marks it modified so it gets saved. Packages built by
		/// a reader are ignored. isCreatingPackageModule makes the ModuleAdded event from
		/// CreateModule skip reading the file back.
		/// </summary>
		void INewPackageGrabber.NewPackage(Package p)
		{
			if (!isReadingFile && !isReadingReferredPackage) 
			{
				p.PluralSuffix = IdeOptions.DefaultPluralSuffix();
				isCreatingPackageModule = true;
				try 
				{
					string ecopkgFileWithoutExtension = GetEcopkgFileNameWithoutExtension(p.Name);
					string fullEcopkgFileName = GetFullEcopkgFileName(Path.GetDirectoryName(OtaProject.FileName), ecopkgFileWithoutExtension);
					IOTAModule module = ElreviaIDE.ModuleServices.CreateModule(new NewEcopkgFileCreator(this.OtaProject, fullEcopkgFileName));
					module.MarkModified();
					packageModules[p] = module;
					new SavePackageHandler(module, p);
				}
				finally 
				{
					isCreatingPackageModule = false;
				}
			}
		}

		/// <summary>
		/// Renames the package file only if its name still equals the default derived from the old
		/// package name. For example, "Sales" renamed to "Orders" turns Sales.ecopkg into
		/// Orders.ecopkg in the same folder, while a file named Custom.ecopkg keeps its name. The
		/// rename goes through the last owner module that is a project, or sets FileName directly
		/// if there is none.
		/// </summary>
		void INewPackageGrabber.Renamed(Package p, string oldName)
		{
			if (!isReadingFile && !isReadingReferredPackage) 
			{
				IOTAModule module = packageModules[p] as IOTAModule;
				if (module != null) 
				{
					if (Path.GetFileNameWithoutExtension(module.FileName) == GetEcopkgFileNameWithoutExtension(oldName)) 
					{
						IOTAProject containingProject = null;
						for (int i = 0; i < module.OwnerModuleCount; i++) if (module.GetOwnerModule(i) is IOTAProject) containingProject = module.GetOwnerModule(i) as IOTAProject;
						string newFileName = GetFullEcopkgFileName(Path.GetDirectoryName(module.FileName), GetEcopkgFileNameWithoutExtension(p.Name));
						if (containingProject != null) 
							containingProject.Rename(module.FileName, newFileName);
						else
							module.FileName = newFileName;
					}
				}
			}
		}


		/// <summary>
		/// Unlike NewPackage and Renamed, this runs without checking the reading flags; packages
		/// without a module are ignored.
		/// </summary>
		void INewPackageGrabber.Deleting(Package p)
		{
			IOTAModule module = packageModules[p] as IOTAModule;
			if (module != null) 
			{
				OtaProject.RemoveFile(module.FileName);
				packageModules.Remove(p);
			}
		}

		/// <summary>
		/// Classes in referred packages are never queued; classes without a package are.
		/// </summary>
		private void AddClassToRegen(Class c)
		{
			Package package = c.Package_;
			if(package == null || !this.referredPackages.Contains(package))
				classesToRegen[c] = c;
		}

		/// <summary>
		/// Expects an IdeFileImpl; the module reference itself is looked up in the list.
		/// </summary>
		bool IModel.GetContainsEcoCode(IIdeFile ideFile)
		{
			return ecoCodeModules.Contains((ideFile as IdeFileImpl).OtaModule);
		}

		/// <summary>
		/// Marks the project modified and adds the "EcoCodeFiles" section to the project file
		/// storage before the flag is changed. Adding or removing a module leaves the list
		/// unchanged if it is already in the requested state.
		/// </summary>
		void IModel.SetContainsEcoCode(IIdeFile ideFile, bool value)
		{
			IOTAModule module = (ideFile as IdeFileImpl).OtaModule;
			this.OtaProject.MarkModified();
			IOTAProjectFileStorage projectFileStorage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
			projectFileStorage.AddNewSection(this.OtaProject, "EcoCodeFiles", false);

			if (value) 
			{
				if (!ecoCodeModules.Contains(module)) ecoCodeModules.Add(module);
			}
			else 
			{
				if (ecoCodeModules.Contains(module)) ecoCodeModules.Remove(module);
			}
		}

		/// <summary>
		/// Queues the changed element by kind. An association or association end queues the
		/// association and every participant class. A state machine queues its owner class. Any
		/// other element recurses to its owner until a known kind is found or there is no owner;
		/// for example, an element owned by a Class queues that class.
		/// </summary>
		private void MarkForCodeGen(IObjectInstance obj)
		{
			object o = obj.AsObject;
			if(o is Eco.ModelLayer.Package)
				packagesToRegen[o] = o;
			else if(o is Eco.ModelLayer.Class)
				AddClassToRegen((Eco.ModelLayer.Class)o);
			else if (o is Eco.ModelLayer.Association)
			{
				Eco.ModelLayer.Association a = (Eco.ModelLayer.Association)o;
				associationsToRegen[a] = a;
				foreach (Eco.ModelLayer.AssociationEnd part in a.AssociationEnd)
				{
					Eco.ModelLayer.AssociationEnd ae = part;
					Eco.ModelLayer.Class c = ae.Participant;
					if(c!=null)
						AddClassToRegen(c);
				}
			}
			else if(o is Eco.ModelLayer.AssociationEnd)
			{
				Eco.ModelLayer.AssociationEnd ass = (Eco.ModelLayer.AssociationEnd)o;
				Eco.ModelLayer.Association assoc = ass.Association;
				if(assoc != null)
				{
					associationsToRegen[assoc] = assoc;
					foreach (Eco.ModelLayer.AssociationEnd part in assoc.AssociationEnd)
					{
						Eco.ModelLayer.AssociationEnd ae = part;
						Eco.ModelLayer.Class c = ae.Participant;
						if(c!=null)
							AddClassToRegen(c);
					}
				}
			}
			else if (o is Eco.ModelLayer.StateMachine)
			{
				Eco.ModelLayer.Class cls = ((Eco.ModelLayer.StateMachine)o).Owner;
				if (cls != null)
					stateMachineClassesToRegen[cls] = cls;
			}
			else 
			{
				IObjectInstance ownerObj = EcoModelLayerSpace.GetOwner(obj);
				if(ownerObj!=null)
					MarkForCodeGen(ownerObj);
			}
		}

		/// <summary>
		/// The four cached features below are looked up by name once and compared by reference in
		/// ModelChanged to tell which property changed. The first lookup reads Space.
		/// </summary>
		private IStructuralFeature modelElementNameFeature = null;
		private IStructuralFeature ModelElementNameFeature
		{
			get
			{
				if (modelElementNameFeature == null)
				{
					IClass modelElement = this.Space.TypeSystem.GetClassByType(typeof(Eco.ModelLayer.ModelElement));
					modelElementNameFeature = modelElement.AllStructuralFeatures.GetItemByName("Name");
				}
				return modelElementNameFeature;
			}
		}

		private IStructuralFeature isNavigableFeature = null;
		private IStructuralFeature IsNavigableFeature
		{
			get
			{
				if (isNavigableFeature == null)
				{
					IClass modelElement = this.Space.TypeSystem.GetClassByType(typeof(Eco.ModelLayer.AssociationEnd));
					isNavigableFeature = modelElement.AllStructuralFeatures.GetItemByName("IsNavigable");
				}
				return isNavigableFeature;
			}
		}

		private IStructuralFeature stateMachinesFeature = null;
		private IStructuralFeature StateMachinesFeature
		{
			get
			{
				if (stateMachinesFeature == null)
				{
					IClass cls = this.Space.TypeSystem.GetClassByType(typeof(Eco.ModelLayer.Class));
					stateMachinesFeature = cls.AllStructuralFeatures.GetItemByName("StateMachine");
				}
				return stateMachinesFeature;
			}
		}

		private IStructuralFeature assocClassFeature = null;
		private IStructuralFeature AssocClassFeature
		{
			get
			{
				if (assocClassFeature == null)
				{
					IClass modelElement = this.Space.TypeSystem.GetClassByType(typeof(Eco.ModelLayer.Association));
					assocClassFeature = modelElement.AllStructuralFeatures.GetItemByName("Class");
				}
				return assocClassFeature;
			}
		}


		/// <summary>
		/// Answers the space's read-only query: referred packages are set to read-only and other
		/// packages are left as they are.
		/// </summary>
		private void PackageIsReadOnly(object sender, EcoPackageReadonlyEventArgs e)
		{
			if (this.referredPackages.Contains(e.Package))
				e.IsReadOnly = true;
		}

		/// <summary>
		/// Clears isKnownInvalid on any change, then ignores changes made while a referred package
		/// is being read and changes inside referred packages. Outside file reading, it marks the
		/// owning package's module modified. A renamed element or a changed navigability, state
		/// machine or association class queues dependent elements. Finally the changed object
		/// itself is always passed to MarkForCodeGen.
		/// </summary>
		private void ModelChanged(object sender, EcoModelChangeEventArgs e)
		{
			IProperty prop = e.Property;
			this.isKnownInvalid = false;
			if(this.isReadingReferredPackage)
				return;
			IObjectInstance objInstance = (IObjectInstance)prop.Owner;
			Package owningPackage = EcoModelLayerSpace.GetOwningPackage(objInstance);
			if (owningPackage != null && this.referredPackages.Contains(owningPackage))
				return;
			object o = objInstance.AsObject;
			if (!this.isReadingFile) 
			{
				if (owningPackage != null)
				{
					IOTAModule module = packageModules[owningPackage] as IOTAModule;
					if (module != null) 
						module.MarkModified();
				}
			}
			if (prop.StructuralFeature == this.ModelElementNameFeature)
			{
				if (o is Eco.ModelLayer.Class)
				{
					Eco.ModelLayer.Class cls = (Eco.ModelLayer.Class)o;
					// For each end attached to the renamed class, the class at the other end is
					// queued if this end is navigable, and the association is queued too.
					// Subclasses and the package are also queued.
					foreach(Eco.ModelLayer.AssociationEnd end in cls.AssociationEnd)
					{
						Eco.ModelLayer.AssociationEnd ae = end;
						if(ae.OtherEnd != null && ae.OtherEnd.Participant != null && ae.IsNavigable)
							AddClassToRegen(ae.OtherEnd.Participant);
						if(ae.Association != null)
							associationsToRegen[ae.Association] = ae.Association;
					}
					foreach(Eco.ModelLayer.Class sub in cls.Subclasses)
						AddClassToRegen(sub);
					if(cls.Package_ != null)
						packagesToRegen[cls.Package_] = cls.Package_;
				}
				else if (o is Eco.ModelLayer.Association)
				{
					Eco.ModelLayer.Association assoc = (Eco.ModelLayer.Association)o;
					foreach(Eco.ModelLayer.AssociationEnd end in assoc.AssociationEnd)
					{
						Eco.ModelLayer.AssociationEnd ae = end;
						if(ae.Participant != null)
							AddClassToRegen(ae.Participant);
					}
				}
					// tag classes/associations belonging to a package to be regenerated
					// if the package name was changed, as the package name affects the generated code
				else if (o is Eco.ModelLayer.Package)
				{
					Eco.ModelLayer.Package pack = (Eco.ModelLayer.Package)o;
					Eco.ModelLayer.Package ownerPackage = pack.Package_;
					if (ownerPackage != null)
						packagesToRegen[ownerPackage] = ownerPackage;

					foreach (Eco.ModelLayer.ModelElement me in pack.OwnedElement)
					{
						if (me is Eco.ModelLayer.Association)
						{
							Eco.ModelLayer.Association assoc = (Eco.ModelLayer.Association)me;
							foreach(Eco.ModelLayer.AssociationEnd end in assoc.AssociationEnd)
							{
								Eco.ModelLayer.AssociationEnd ae = end;
								// A navigable end queues the class at the other end; a
								// non-navigable end queues the association itself.
								if(ae.IsNavigable)
								{
									if(ae.OtherEnd != null)
									{
										Eco.ModelLayer.Class cls = ae.OtherEnd.Participant;
										if(cls != null)
											AddClassToRegen(cls);
									}
								}
								else
									associationsToRegen[assoc] = assoc;
							}
							if (assoc.Class != null)
								AddClassToRegen(assoc.Class);
						}
						else if (me is Eco.ModelLayer.Class)
						{
							if (this.cg.Language == TypeDictionary.Delphi) // Csharp dont support nested types
								AddClassToRegen((Eco.ModelLayer.Class)me);
						}
					}

				}
				else if (o is Eco.ModelLayer.AssociationEnd)
				{
					Eco.ModelLayer.Association assoc = ((Eco.ModelLayer.AssociationEnd)o).Association;
					if(assoc != null)
						associationsToRegen[assoc] = assoc;
				}
				else if (o is Eco.ModelLayer.Method) 
				{
					// For each trigger with a transition, the loop climbs from the transition's
					// region through enclosing states. sm ends as the state machine of the last
					// region reached, the one not contained in a state, and the owner class of
					// that state machine is queued.
					foreach (Eco.ModelLayer.Trigger trigger in ((Eco.ModelLayer.Method)o).Trigger)
						if (trigger.Transition != null)
						{
							Eco.ModelLayer.StateMachine sm = null;
							Eco.ModelLayer.Region region = trigger.Transition.Region;
							while (region != null)
							{
								sm = region.StateMachine;
								if (region.State != null)
									region = region.State.Container;
								else 
									region = null;
							}
							if (sm != null && sm.Owner != null)
								this.stateMachineClassesToRegen[sm.Owner] = sm.Owner;
						}
				}
			}
			else if (prop.StructuralFeature == this.IsNavigableFeature)
			{
				// A navigability change queues the whole package of the association rather than
				// single classes.
				Eco.ModelLayer.AssociationEnd ae = (Eco.ModelLayer.AssociationEnd)o;
				if(ae.Association != null && ae.Association.Package_ != null)
					packagesToRegen[ae.Association.Package_] = ae.Association.Package_;
			}
			else if (prop.StructuralFeature == this.StateMachinesFeature)
			{
				Eco.ModelLayer.Class cls = (Eco.ModelLayer.Class)o;
				stateMachineClassesToRegen[cls] = cls;
			}
			else if (prop.StructuralFeature == this.AssocClassFeature)
			{
				Eco.ModelLayer.Association assoc = (Eco.ModelLayer.Association)o;
				foreach(Eco.ModelLayer.AssociationEnd end in assoc.AssociationEnd)
				{
					Eco.ModelLayer.AssociationEnd ae = end;
					Eco.ModelLayer.Class cls = ae.Participant;
					if(cls != null)
						AddClassToRegen(cls);
				}
	
			}
			MarkForCodeGen(objInstance);
		}

			
		#region IModel Members


		/// <summary>
		/// Assumes IdeProject is the IdeProjectImpl created in the constructor.
		/// </summary>
		public IOTAProject OtaProject
		{
			get { return ((IdeProjectImpl)this.IdeProject).OtaProject; }
		}

		public IIdeProject IdeProject
		{
			get { return m_IdeProject; }
		}

		#endregion

		/// <summary>
		/// For example, two modules give "A.cs;Sub\B.cs;" relative to the project folder; an empty
		/// list gives an empty string.
		/// </summary>
		internal string GetEcoCodeFilesStorage() 
		{
			System.Text.StringBuilder result = new StringBuilder();
			string directory = Path.GetDirectoryName(IdeProject.FileName);
			foreach (IOTAModule module in ecoCodeModules) 
			{
				string fileName = module.FileName;
				result.Append(Support.EcoSupport.MakeRelativePath(directory, fileName)+";");
			}
			return result.ToString();
		}

		/// <summary>
		/// Rebuilds the list from stored relative paths. Each entry is made absolute against the
		/// project folder, and only current project modules whose file name matches exactly are
		/// added. The empty entry after the trailing semicolon resolves to the folder itself and
		/// matches no module. Null data leaves the list empty.
		/// </summary>
		internal void SetEcoCodeFilesStorage(string data) 
		{
			ecoCodeModules.Clear();
			if (data != null) 
			{
				string directory = Path.GetDirectoryName(IdeProject.FileName);
				string[] split = data.Split(';');
				Hashtable lookup = new Hashtable();
				foreach (string f in split) 
				{
					string fullName = Path.GetFullPath(Path.Combine(directory, f));
					lookup[fullName] = fullName;
				}
				for (int i = 0; i<OtaProject.ModuleCount; i++)
					if (lookup.Contains(this.OtaProject.GetModuleFileName(i))) 
						this.ecoCodeModules.Add(this.OtaProject.GetModuleInfo(i).OpenModule());
			}
		}

		/// <summary>
		/// Same format as GetEcoCodeFilesStorage: relative paths, each followed by a semicolon.
		/// </summary>
		internal string GetReferredPackagesStorage() 
		{
			System.Text.StringBuilder result = new StringBuilder();
			string directory = Path.GetDirectoryName(IdeProject.FileName);
			foreach(String file in referredPackageNames)
				result.Append(Support.EcoSupport.MakeRelativePath(directory, file)+";");
			return result.ToString();
		}

		/// <summary>
		/// Empty entries, such as the one after the trailing semicolon, are skipped; the others are
		/// stored as full paths.
		/// </summary>
		internal void SetReferredPackagesStorage(string data)
		{
			referredPackageNames.Clear();
			if (data != null) 
			{
				string directory = Path.GetDirectoryName(IdeProject.FileName);
				string[] split = data.Split(';');
				foreach (string f in split) 
				{
					if (f != null && f.Length > 0)
						referredPackageNames.Add(Path.GetFullPath(Path.Combine(directory, f)));
				}
			}
		}

		/// <summary>
		/// Records a name in the table or reports it as a duplicate within parent. For example,
		/// with "Id" already recorded, a second "Id" gives a message and false.
		/// </summary>
		private bool ValidateName(Hashtable names, string parent, string name)
		{
			if( names.Contains(name) )
			{
				MessageHelper.AddMessage(ModelLayerStringRes.sModelError, Eco.ModelLayer.Design.DesignStringRes.sDuplicateSymbolName(parent, name));
				return false;
			}
			names[name] = name;
			return true;
		}

		/// <summary>
		/// Evaluates every OCL constraint on every object and expects each result to be a boolean.
		/// The first failure clears the message tab and writes a start line. Elements are named by
		/// RuntimeName, or as "[unnamed &lt;class&gt; with id: &lt;id&gt;]" when that name is
		/// empty. A constraint's text comes from a resource keyed by its name with spaces replaced
		/// by underscores, or is the raw name if the lookup throws.
		/// </summary>
		public bool Validate() 
		{
			bool result = true;
			IOclService ocl = this.Space.Ocl;
			IObjectList objects = this.Space.Extents.AllInstances(this.Space.TypeSystem.PredefinedTypes.RootClassType);
			foreach (IObject o in objects) 
			{
				foreach (IConstraint constraint in o.UmlClass.Constraints) 
				{
					IElement e = ocl.Evaluate(o, constraint.Body.Body);
					bool b = (bool)e.AsObject;
					if (!b) {
						string elementName = string.Empty;
						if (o.AsObject is ModelElement)
						{
							ModelElement me = (ModelElement)o.AsObject;
							elementName = me.RuntimeName;
							if(elementName == "" && o.Properties["id"] != null)
								elementName = string.Format("[unnamed {0} with id: {1}]", o.UmlClass.Name, o.Properties["id"].AsObject.ToString());
							elementName = string.Format(" \"{0}\"", elementName);
						}
						else
							elementName = o.UmlClass.Name;

						string errorDescription;
						try
						{
							errorDescription = ResourceStringsExposed.GetResourcedString(constraint.Name.Replace(' ', '_'));
						}
						catch
						{
							errorDescription = constraint.Name;
						}
						if (result) 
						{
							MessageHelper.ClearEcoTab();
							MessageHelper.AddMessage(ModelLayerStringRes.sValidationStart);
						}
						MessageHelper.AddMessage(ModelLayerStringRes.sModelError, elementName+": "+errorDescription );
						result = false;
					}
				}

				// Post OCL

				if(o.AsObject is Eco.ModelLayer.Class)
				{
					Eco.ModelLayer.Class cls = (Eco.ModelLayer.Class)o.AsObject;
					// One table holds both structural feature names and opposite role names, so an
					// attribute and a role with the same name collide.
					Hashtable featureNames = new Hashtable();

					foreach (Eco.ModelLayer.Feature feature in cls.Feature)
						if(feature is Eco.ModelLayer.StructuralFeature)
							result &= this.ValidateName(featureNames, cls.RuntimeName, feature.RuntimeName);
					foreach (Eco.ModelLayer.AssociationEnd end in cls.AssociationEnd)
						if(end.OtherEnd != null)
							result &= this.ValidateName(featureNames, cls.RuntimeName, end.OtherEnd.RuntimeName);

				}
				else if(o.AsObject is Eco.ModelLayer.Package)
				{
					Eco.ModelLayer.Package pack = (Eco.ModelLayer.Package)o.AsObject;

					// Association names and class names are checked in separate tables, so an
					// association may share a name with a class.
					Hashtable associationNames = new Hashtable();
					Hashtable classNames = new Hashtable();

					foreach (Eco.ModelLayer.ModelElement me in pack.OwnedElement)
					{
						Eco.ModelLayer.ModelElement element = me;
						if(element is Eco.ModelLayer.Association)
							result &= this.ValidateName(associationNames, pack.RuntimeName, element.RuntimeName);
						else if(element is Eco.ModelLayer.Class)
							result &= this.ValidateName(classNames, pack.RuntimeName, element.RuntimeName);
					}
				}

			}
			// The end line is written only when something failed; isKnownInvalid then blocks idle
			// generation until the next model change.
			if (!result) MessageHelper.AddMessage(ModelLayerStringRes.sValidationEnd);
			this.isKnownInvalid = !result;
			return result;
		}

		bool IModel.IsRecentlyCompiled
		{
			get{return isRecentlyCompiled;}
		}

		/// <summary>
		/// Elements with no owning package are writable; only elements in referred packages report
		/// true.
		/// </summary>
		bool IModel.IsReadOnly(ModelElement modelElement)
		{
			Package package = EcoModelLayerSpace.GetOwningPackage(modelElement.AsIObject());
			return package != null && referredPackages.Contains(package);
		}
	}
}
