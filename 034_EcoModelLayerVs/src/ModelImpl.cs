/*
 * Keeps one project's model in memory and turns model edits into queued code generation. The Space
 * property builds the model space on first access: it reads the referred package files, which
 * become read-only, and then every top-level project item ending in ".ecopkg". Edits reach
 * ModelChanged through the space's event, and MarkForCodeGen files the nearest package, class,
 * association or state machine in one of four regen tables. GenerateSource validates the model,
 * drains those tables through the CodeGenerator, clears them after a successful run and raises
 * AfterCodeGen, while flags such as isReadingReferredPackage and codeGenerationInProgress block
 * reentry during loading and generation. The storage methods turn the eco code file list and the
 * referred package list into semicolon-separated relative paths and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using Eco.Ide;
using Eco.Ide.VS2005;
using Eco.Services;
using Eco.Support;
using Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;
using Eco.ModelLayer.Design;
using Eco.Handles;
using Eco.Handles.Design;

namespace Eco.ModelLayer.Vs
{
	public partial class ModelImpl : IModel, INewPackageGrabber
	{
		private EcoModelLayerSpace space;
		/// <summary>
		/// A missing file is skipped without a message, so the dictionary keeps only the types it
		/// already had.
		/// </summary>
		private void LoadDatatypes(string fileName)
    {
      if (File.Exists(fileName)) {
        TypeDictionaryReader dictReader = new TypeDictionaryReader();
        dictReader.ReadFromFile(fileName, Dictionary);
      }
    }

    public event EventHandler AfterCodeGen;

		/// <summary>
		/// Keys are the Package objects read from project files and values their ProjectItem;
		/// packages read from referred files never enter this table, and GenerateSource(true) uses
		/// its keys as the full package list.
		/// </summary>
		private readonly Hashtable packageModules = new Hashtable(); // holds a list of all modules that contains packages.

		private readonly IdeProjectImpl m_IdeProject;
		private readonly Project m_dteProject;
		private bool isReadingFile;
		/// <summary>
		/// Set when a project package file is missing; no member of this class resets it, so
		/// GenerateSource refuses to run for the rest of this instance's life.
		/// </summary>
		private bool isPackageMissing;
		private bool isReadingReferredPackage;
		private readonly Hashtable referredPackages = new Hashtable();
		private string projectName;
		internal bool isRecentlyCompiled;
		/// <summary>
		/// Cleared when a generation run throws and set again after a successful one; while it is
		/// false IdeIdle does nothing, so only explicit GenerateSource calls retry.
		/// </summary>
		private bool effectiveGenerateOnIdle = true;
		private bool m_LogActivity = true;

		private readonly TypeDictionary m_Dictionary = new TypeDictionary();

		private ModelServiceImpl service;
    private EcoVsPackage m_Package;
    
		/// <summary>
		/// Set by Validate and cleared by every model change, so idle runs do not re-validate a
		/// model already known to be invalid until it is edited.
		/// </summary>
		private bool isKnownInvalid = false;
    /// <summary>
    /// The four regen tables are used as sets (key and value are the same object), so marking an
    /// element twice queues it once.
    /// </summary>
    Hashtable packagesToRegen = new Hashtable();
    Hashtable classesToRegen = new Hashtable();
    Hashtable associationsToRegen = new Hashtable();
    Hashtable stateMachineClassesToRegen = new Hashtable();
    IList ecoCodeModules = new List<IIdeFile>();

    /// <summary>
    /// Holds full paths; it is filled by SetReferredPackagesStorage and AddReferredPackages and
    /// read by the Space getter when it builds the space.
    /// </summary>
    internal readonly IList referredPackageNames = new ArrayList();

		private CodeGenerator cg;
		private bool codeGenerationInProgress;
		private bool isCreatingPackageModule = false;

		/// <summary>
		/// Only the data types and the C# code generator are set up here; the model space itself is
		/// built later, on the first Space access.
		/// </summary>
		public ModelImpl(Project proj, ModelServiceImpl service, EcoVsPackage package) {
      m_dteProject = proj;
      m_Package = package;
      m_IdeProject = new IdeProjectImpl(proj, m_Package);
			projectName = IdeProject.FileName;

      IIdeService ideService = ((IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService)));
      string fileName = Path.Combine(ideService.GetEcoConfigDir(), "EcoDataTypes.xml");
			this.service = service;
			LoadDatatypes(fileName);
			string templateType = string.Empty;
			templateType = TypeDictionary.CSharp;
			cg = new CodeGenerator(this, templateType);
			OnOptionsChanged(this, new EventArgs());
		}

		private void OnOptionsChanged(object sender, EventArgs args) {
		}

    /// <summary>
    /// fileNames is enumerated twice, so it must be re-enumerable. If the space is not built yet,
    /// nothing is read now, because the Space getter later loads every name in
    /// referredPackageNames.
    /// </summary>
    internal void AddReferredPackages (System.Collections.IEnumerable fileNames) {
      foreach (string fileName in fileNames) {
        bool contained = referredPackageNames.Contains(fileName);
        if (!contained)
          referredPackageNames.Add(fileName);
      }

      if (space != null) {
        PackageXmlReader reader = new PackageXmlReader(space);
        foreach (string fileName in fileNames) {
          this.LoadReferredPackage(fileName, reader);
        }
      }
    }

		/// <summary>
		/// The flag makes ModelChanged and NewPackage ignore what the reader raises, and the
		/// finally block resets it even if reading fails. A missing file is skipped silently; a
		/// package that is read is added to referredPackages, which makes it read-only and keeps it
		/// out of code generation.
		/// </summary>
		private void LoadReferredPackage(string fileName, PackageXmlReader reader) {
			isReadingReferredPackage = true;
			try {
				if (File.Exists(fileName)) {
					using (System.IO.StreamReader s = new System.IO.StreamReader(fileName, System.Text.Encoding.Default)) {
            Package p = reader.ReadPackage(s);
            referredPackages[p] = p;
          }
				}
			}
			finally {
				isReadingReferredPackage = false;
			}
		}
		/// <summary>
		/// isReadingFile stops NewPackage from treating loaded packages as new ones, and member
		/// checks are suspended while reading. Both are restored in the finally block.
		/// get_FileNames(1) is the item's first file, since EnvDTE indexes from 1.
		/// </summary>
		private void LoadPackage(ProjectItem module, PackageXmlReader reader) {
			isReadingFile = true; // this skips the package initialization methods
			space.SkipMemberChecks = true;
			try {
				string fileName = module.get_FileNames(1);
				if (File.Exists(fileName)) {
          using (System.IO.StreamReader s = new System.IO.StreamReader(fileName, System.Text.Encoding.Default)) {
            Package p = reader.ReadPackage(s);
            packageModules[p] = module;
					}
				}
        else {
					MessageHelper.AddMessage(ModelLayerStringRes.FailedToOpenPackage(fileName));
          isPackageMissing = true;
				}
			} finally {
				isReadingFile = false;
				space.SkipMemberChecks = false;
			}
		}

		private void ProjectClosed(object sender, EventArgs args) {
		}

		/// <summary>
		/// Each change queues the element's code for generation (packages read from the project's
		/// files included); changes in referred packages queue nothing.
		/// </summary>
		private void ModelChanged(object sender, EcoModelChangeEventArgs e) {
			// Any edit may have fixed the model, so the next idle run is allowed to validate
			// again.
			isKnownInvalid = false;
			if (isReadingReferredPackage)
				return;
			// The object that owns the changed property is what gets marked; one that belongs to
			// no package is still marked, and only referred packages are excluded.
			IObjectInstance obj = (IObjectInstance)e.Property.Owner;
			Package p = EcoModelLayerSpace.GetOwningPackage(obj);
			if (p == null || !referredPackages.Contains(p))
				MarkForCodeGen(obj);
		}

		private void IdeIdle(object sender, EventArgs args) {
			if (!NeedsRegen || isKnownInvalid || effectiveGenerateOnIdle == false)
				return;

			// Idle runs suppress the timestamped log lines, and exceptions are reported to the
			// message pane instead of propagating.
			m_LogActivity = false;
			try {
				GenerateSource(false);
			}
			catch (Exception ex) {
				Eco.Handles.Design.MessageHelper.AddMessage(ex.Message);
			}
			m_LogActivity = true;
		}


		#region Properties
		public TypeDictionary Dictionary {
			get {
				return m_Dictionary;
			}
		}
		/// <summary>
		/// Events are hooked and the IModel service is registered before any file is read. Referred
		/// files are loaded before project packages. The ".ecopkg" test is case-sensitive. On an
		/// error the message is reported and the exception rethrown, but the space field may
		/// already be assigned, so a later access returns that space without loading again.
		/// </summary>
		public EcoModelLayerSpace Space {
			get {
				try {
					if (space == null) {
						space = new EcoModelLayerSpace(Dictionary, this);
						space.ModelChanged += new EcoModelChangeEventHandler(ModelChanged);
						space.PackageReadOnly += new EcoPackageReadonlyEventHandler(this.PackageIsReadOnly);

						space.RegisterEcoService(typeof(IModel), this);
						space.Active = true;
						PackageXmlReader reader = new PackageXmlReader(space);

            foreach (string fileName in referredPackageNames)
              LoadReferredPackage(fileName, reader);

						foreach (ProjectItem module in m_dteProject.ProjectItems) {
							string fileName = module.get_FileNames(1);
							if (fileName == null)
								continue;
							if (fileName.EndsWith (".ecopkg"))
								LoadPackage(module, reader);
						}
					}
					return space;
				}
				catch (Exception ex) {
					MessageHelper.AddMessage(ex);
					throw;
				}
			}
		}

		/// <summary>
		/// Each access runs a full conversion of the current space into a new type system.
		/// </summary>
		public IEcoTypeSystem TypeSystem {
			get {
				ModelLayerToUmlRt converter = new ModelLayerToUmlRt();
				return converter.ConvertModel(Space, Dictionary);
			}
		}
		public bool NeedsRegen {
			get {
				return (
					packagesToRegen.Count +
					classesToRegen.Count +
					stateMachineClassesToRegen.Count +
					associationsToRegen.Count
				) > 0;
			}
		}

		#endregion

		/// <summary>
		/// Classes with no package are kept; only classes owned by a referred package are dropped.
		/// </summary>
		private ICollection FilterClassesInReferredPackages(ICollection classes) {
			ArrayList result = new ArrayList();
			foreach (Class c in classes) {
				Package p = c.Package_;
				if (p == null || referredPackages.Contains(p) == false)
					result.Add(c);
			}
			return result;
		}

		#region Code genereation
		/// <summary>
		/// Early returns for reentry and for a missing package skip AfterCodeGen; every other path,
		/// whether invalid or failed, raises it. With forceAll, OCL selects the classes and
		/// associations owned directly by each project package, and the class list is passed both
		/// as classes and as state-machine classes. Otherwise only the queued elements are
		/// generated.
		/// </summary>
		public void GenerateSource(bool forceAll) {
			if (codeGenerationInProgress)
				return;
			if (isPackageMissing) {
				MessageHelper.AddMessage(ModelLayerStringRes.FailedToOpenPackages_CodegenDisabled);
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			codeGenerationInProgress = true;
			try {
				EcoModelLayerSpace space = Space;
				if (Validate()) {
					try {
						if (forceAll) {
							IObjectList packageList = space.VariableFactory.CreateTypedObjectList(typeof(Package), false);
							packageList.AsObject = this.packageModules.Keys;
							IObjectList classList = space.Ocl.Evaluate(packageList, "self.OwnedElement->select(oclIsTypeOf(Class))") as IObjectList;
							IObjectList associationList = space.Ocl.Evaluate(packageList, "self.OwnedElement->select(oclIsTypeOf(Association))") as IObjectList;
							cg.Generate(true, packageList.AsObject as IList, classList.AsObject as IList, classList.AsObject as IList, associationList.AsObject as IList, IdeProject, true);
							isRecentlyCompiled = false;
						}
						else if (NeedsRegen) {
							ICollection filteredClassesToRegen = FilterClassesInReferredPackages(classesToRegen.Keys);
							ICollection filteredSmClassesToRegen = FilterClassesInReferredPackages(stateMachineClassesToRegen.Keys);

							cg.Generate(false, packagesToRegen.Keys, filteredClassesToRegen, filteredSmClassesToRegen, associationsToRegen.Keys, IdeProject, false);
							isRecentlyCompiled = false;
						}
						// NeedsRegen is checked before the tables are cleared, so an incremental
						// run logs only when something was queued.
						if (this.m_LogActivity && (NeedsRegen || forceAll))
							LogActivity(forceAll);
						// The tables are cleared after a forced run as well. If generation throws,
						// they stay as they are and idle generation is disabled until the next
						// success.
						packagesToRegen.Clear();
						classesToRegen.Clear();
						associationsToRegen.Clear();
						stateMachineClassesToRegen.Clear();
						effectiveGenerateOnIdle = true;
					}
					catch (Exception ex) {
						effectiveGenerateOnIdle = false;
						MessageHelper.AddMessage(ModelLayerStringRes.sUnableToGenerateCode(ex.Message));
					}
				}
				else
					MessageHelper.AddMessage(ModelLayerStringRes.FixModelErrorsAndRegenerate);
			}
			finally {
				codeGenerationInProgress = false;
				Cursor.Current = Cursors.Default;
			}

			if (AfterCodeGen != null)
				AfterCodeGen(this, new EventArgs());
		}

		private void LogActivity(bool forceAll) {
			if (forceAll)
				MessageHelper.AddMessage(DateTime.Now.ToString() + " " + ModelLayerStringRes.EcoCodeRegenerated);
			else
				MessageHelper.AddMessage(DateTime.Now.ToString() + " " + ModelLayerStringRes.EcoCodeUpdated);
		}

		void IModel.ShowSource(ModelElement modelElement) {
		}
		#endregion "Code generation"

		#region New package creation

		/// <summary>
		/// For example, null or "" gives "NewPackage", and "Orders" gives "Orders".
		/// </summary>
		private string GetEcopkgFileNameWithoutExtension(string packageName) {
			string fileName = "NewPackage";
			if (packageName != null && packageName.Length != 0)
				fileName = packageName;
			return fileName;
		}

		/// <summary>
		/// For example, folder "Models" and name "Orders" give "Models\Orders.ecopkg"; a folder
		/// that already ends in a backslash gives a doubled separator.
		/// </summary>
		private string GetFullEcopkgFileName(string folder, string fileNameWithoutExtension) {
			return folder + "\\" + fileNameWithoutExtension + ".ecopkg";
		}

		void INewPackageGrabber.NewPackage (Package p) {
			// Packages that come from reading files keep their stored settings; only packages
			// created in the model get the IDE's default plural suffix.
			if (isReadingFile || isReadingReferredPackage) return;
			p.PluralSuffix = IdeOptions.DefaultPluralSuffix();
			isCreatingPackageModule = true;
			try {
			} finally {
				isCreatingPackageModule = false;
			}
		}

		void INewPackageGrabber.Renamed (Package p, string oldName) {
		}

		void INewPackageGrabber.Deleting (Package p) {
		}

		/// <summary>
		/// Classes whose package is referred are never queued.
		/// </summary>
		private void AddClassToRegen(Class c) {
			Package p = c.Package_;
			if (p != null && referredPackages.Contains(p))
				return;

			classesToRegen[c] = c;
		}
    /// <summary>
    /// Packages, classes, associations and state machines are queued directly. Associations and
    /// association ends also queue the class at each end, and a state machine queues its owning
    /// class in the state-machine table. Any other object climbs to its owner recursively; when no
    /// owner is found, nothing is queued.
    /// </summary>
    private void MarkForCodeGen(IObjectInstance obj) {
      object o = obj.AsObject;
      if (o is Package)
        packagesToRegen[o] = o;
      else if (o is Class) {
				AddClassToRegen((Class)o);
			}
			else if (o is Association) {
        Association ass = (Association)o;
        associationsToRegen[ass] = ass;
				foreach (AssociationEnd ae in ass.AssociationEnd) {
					Class participant = ae.Participant;
					if (participant != null) {
						AddClassToRegen(participant);
					}
				}
			}
      else if (o is AssociationEnd) {
        AssociationEnd ae = (AssociationEnd)o;
        Association ass = ae.Association;
				if (ass != null) {
					associationsToRegen[ass] = ass;
					foreach (AssociationEnd ae2 in ass.AssociationEnd) {
						Class participant = ae2.Participant;
						if (participant != null) {
							AddClassToRegen(participant);
						}
					}
				}
				
			}
			else if (o is StateMachine) {
        StateMachine sm = (StateMachine)o;
        Class cl = sm.Owner;
        if (cl != null)
          stateMachineClassesToRegen[cl] = cl;
      }
			else {
				IObjectInstance owner = EcoModelLayerSpace.GetOwner(obj);
				if (owner != null)
					MarkForCodeGen(owner);
			}
    }

		#endregion

		/// <summary>
		/// These feature properties look up a structural feature by name on first use and cache it;
		/// the first access also builds Space if needed.
		/// </summary>
		private Eco.UmlRt.IStructuralFeature modelElementNameFeature = null;
		/// <summary>
		/// Needed to set a name in all classes.
		/// </summary>
		private Eco.UmlRt.IStructuralFeature ModelElementNameFeature {
			get {
				if (modelElementNameFeature == null) {
					Eco.UmlRt.IClass umlKlass = Space.TypeSystem.GetClassByType(typeof(ModelElement));
					modelElementNameFeature = umlKlass.AllStructuralFeatures.GetItemByName("Name");
				}
				return modelElementNameFeature;
			}
		}
		private Eco.UmlRt.IStructuralFeature isNavigableFeature = null;
		private Eco.UmlRt.IStructuralFeature IsNavigableFeature {
			get {
				if (isNavigableFeature == null) {
					Eco.UmlRt.IClass umlKlass = Space.TypeSystem.GetClassByType(typeof(AssociationEnd));
					isNavigableFeature = umlKlass.AllStructuralFeatures.GetItemByName("IsNavigable");
				}
				return isNavigableFeature;
			}
		}
		private Eco.UmlRt.IStructuralFeature stateMachinesFeature = null;
		private Eco.UmlRt.IStructuralFeature StateMachinesFeature {
			get {
				if (stateMachinesFeature == null) {
					Eco.UmlRt.IClass umlKlass = Space.TypeSystem.GetClassByType(typeof(Class));
					stateMachinesFeature = umlKlass.AllStructuralFeatures.GetItemByName("StateMachine");
				}
				return stateMachinesFeature;
			}
		}
		private Eco.UmlRt.IStructuralFeature assocClassFeature = null;
		private Eco.UmlRt.IStructuralFeature AssocClassFeature {
			get {
				if (assocClassFeature == null) {
					Eco.UmlRt.IClass umlKlass = Space.TypeSystem.GetClassByType(typeof(Association));
					assocClassFeature = umlKlass.AllStructuralFeatures.GetItemByName("Class");
				}
				return assocClassFeature;
			}
		}

		/// <summary>
		/// Only referred packages are forced read-only; for other packages the flag is left as the
		/// event supplied it.
		/// </summary>
		private void PackageIsReadOnly(object sender, EcoPackageReadonlyEventArgs e) {
			if (referredPackages.Contains(e.Package))
				e.IsReadOnly = true;
		}

    
    public IIdeProject IdeProject {
      get {
        return m_IdeProject;
      }
    }
    
    bool IModel.GetContainsEcoCode(IIdeFile ideFile) {
      return ecoCodeModules.Contains(ideFile);
    }

    /// <summary>
    /// The list behaves as a set: adding a file that is present, or removing one that is absent,
    /// does nothing.
    /// </summary>
    void IModel.SetContainsEcoCode(IIdeFile ideFile, bool value) {
      if (value) {
        if (!ecoCodeModules.Contains(ideFile))
          ecoCodeModules.Add(ideFile);
      }
      else if (ecoCodeModules.Contains(ideFile))
        ecoCodeModules.Remove(ideFile);
    }

    /// <summary>
    /// Each path is made relative to the project directory and followed by ';', so two files give
    /// "a;b;" with a trailing separator.
    /// </summary>
    internal string GetEcoCodeFilesStorage() {
      StringBuilder builder = new StringBuilder();
      string projPath = Path.GetDirectoryName(IdeProject.FileName);
      foreach (IIdeFile ideFile in ecoCodeModules) {
        string fileName = ideFile.Name;
        builder.Append(EcoSupport.MakeRelativePath(projPath, fileName) + ";");
      }
      return builder.ToString();
    }

    /// <summary>
    /// Only the project's top-level items whose first file name matches a stored full path exactly
    /// are restored. The empty entry after the trailing ';' resolves to the project directory and
    /// so matches no item.
    /// </summary>
    internal void SetEcoCodeFilesStorage (string data) {
      ecoCodeModules.Clear();

      if (data != null) {
        string projPath = Path.GetDirectoryName(IdeProject.FileName);
        string[] names = data.Split(';');
        Hashtable fileNames = new Hashtable();
        foreach (string shortName in names) {
          string longName = Path.GetFullPath(Path.Combine(projPath, shortName));
          fileNames[longName] = longName;
        }

        foreach (ProjectItem item in m_dteProject.ProjectItems) {
          if (fileNames.Contains(item.get_FileNames(1)))
            ecoCodeModules.Add(new IdeFileImpl(item, m_Package));
        }
      }
    }

    internal string GetReferredPackagesStorage() {
      StringBuilder builder = new StringBuilder();
      string projPath = Path.GetDirectoryName(IdeProject.FileName);
      foreach (string ideFileName in referredPackageNames) {
        builder.Append(EcoSupport.MakeRelativePath(projPath, ideFileName) + ";");
      }
      return builder.ToString();
    }

    internal void SetReferredPackagesStorage (string data) {
      // The referred names are replaced by the stored ones, so repeated calls do not append
      // duplicates.
      referredPackageNames.Clear();

      // Empty entries, such as the one after the trailing ';', are skipped, so each stored name
      // becomes one full path.
      if (data != null) {
        string projPath = Path.GetDirectoryName(IdeProject.FileName);
        string[] names = data.Split(';');
        foreach (string shortName in names) {
          if (shortName != null && shortName.Length != 0)
            referredPackageNames.Add(Path.GetFullPath(Path.Combine(projPath, shortName)));
        }
      }
    }

		#region Model Validation

		/// <summary>
		/// The first occurrence of a name is recorded; later ones are reported as duplicates under
		/// the parent's name.
		/// </summary>
		private bool ValidateName(Hashtable names, string parent, string name) {
			if (names.Contains(name)) {
				MessageHelper.AddMessage(ModelLayerStringRes.sModelError, DesignStringRes.sDuplicateSymbolName(parent, name));
				return false;
			}
			names[name] = name;
			return true;
		}

		/// <summary>
		/// Every OCL constraint of every instance's class is evaluated, then duplicate member names
		/// of classes and duplicate owned names of packages are checked. The result is stored in
		/// isKnownInvalid, which IdeIdle consults.
		/// </summary>
		public bool Validate() {
			bool valid = true;
			IOclService ocl = Space.Ocl;

			foreach (IObject obj in Space.Extents.AllInstances(Space.TypeSystem.PredefinedTypes.RootClassType)) {
				foreach (IConstraint con in ((IObjectContainer)obj).UmlClass.Constraints) {
					IElement result = ocl.Evaluate(obj, con.Body.Body);
					if ((bool)result.AsObject == false) {

						string containingObject;
						if (obj.AsObject is ModelElement) {
							ModelElement t1 = (ModelElement)obj.AsObject;
							containingObject = t1.RuntimeName;
							if (containingObject == "" && obj.Properties["id"] != null)
								containingObject = string.Format("[unnamed {0} with id: {1}]", ((IObjectContainer)obj).UmlClass.Name, obj.Properties["id"].AsObject.ToString());
							containingObject = string.Format(" \"{0}\"", containingObject);
						}
						else
							containingObject = ((IObjectContainer)obj).UmlClass.Name;

						string constraintName;
						try {
							// Spaces in the constraint name become underscores to form a resource
							// key, and the raw name is used if the lookup throws.
							constraintName = ResourceStringsExposed.GetResourcedString(con.Name.Replace(' ', '_'));
						}
						catch {
							constraintName = con.Name;
						}
						// The Eco tab is cleared and the start header written only when a
						// constraint failure is the first problem found; duplicate-name errors
						// found earlier do not write it.
						if (valid) {
							MessageHelper.ClearEcoTab();
							MessageHelper.AddMessage(ModelLayerStringRes.sValidationStart);
						}
						MessageHelper.AddMessage(ModelLayerStringRes.sModelError, containingObject + ": " + constraintName);
						valid = false;
					}
				}
				if (obj.AsObject is Class) {
					Class cl = (Class)obj.AsObject;
					Hashtable names = new Hashtable();
					foreach (Feature f in cl.Feature) {
						if (f is StructuralFeature) {
							// ValidateName is called before && valid, so it runs even after a
							// failure and every duplicate is reported. Attribute names and
							// opposite association end names share one table.
							valid = ValidateName(names, cl.RuntimeName, f.RuntimeName) && valid;
						}
					}
					foreach (AssociationEnd ae in cl.AssociationEnd) {
						if (ae.OtherEnd != null)
							valid = ValidateName(names, cl.RuntimeName, ae.OtherEnd.RuntimeName) && valid;
					}
				}
				else if (obj.AsObject is Package) {
					Package pkg = (Package)obj.AsObject;
					Hashtable elementNames = new Hashtable();
					Hashtable associationNames = new Hashtable();
					// Association names and class names go into separate tables, so a class and an
					// association with the same name are not reported.
					foreach (ModelElement me in pkg.OwnedElement) {
						if (me is Association)
							valid = ValidateName(elementNames, pkg.RuntimeName, me.RuntimeName) && valid;
						else if (me is Class)
							valid = ValidateName(associationNames, pkg.RuntimeName, me.RuntimeName) && valid;
					}
				}
			}
			if (!valid)
				MessageHelper.AddMessage(ModelLayerStringRes.sValidationEnd);
			isKnownInvalid = !valid;
			return valid;
		}

		#endregion

    bool IModel.IsRecentlyCompiled {
      get {
        return isRecentlyCompiled;
      }
    }

    /// <summary>
    /// Elements outside any package are editable; only those owned by a referred package are
    /// read-only.
    /// </summary>
    bool IModel.IsReadOnly(ModelElement modelElement) {
      Package p = EcoModelLayerSpace.GetOwningPackage(modelElement.AsIObject());
      return p != null && referredPackages.Contains(p);
    }
	}
}
