// Stand-in for the IDE host's module services and project group: the open projects and files; new modules and
// projects are made from the add-ins' creators and written to disk.
using System;
using System.Collections.Generic;
using System.IO;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	/// <summary>The open projects; the group is a module of its own, its file beside the first project opened.</summary>
	public class HostProjectGroup : HostModule, IOTAProjectGroup
	{
		private readonly List<HostProject> projects = new List<HostProject>();
		private HostProject active;

		public HostProjectGroup()
			: base("ProjectGroup1.bdsgroup")
		{
		}

		public int ProjectCount
		{
			get { return projects.Count; }
		}

		public IOTAProject this[int Index]
		{
			get { return projects[Index]; }
		}

		public IOTAProject ActiveProject
		{
			get { return active; }
			set
			{
				active = (HostProject)value;
				Host.Ide.RaiseFileNotification(OTAFileNotification.ofnActiveProjectChanged, active == null ? null : active.FileName);
			}
		}

		public IList<HostProject> Projects
		{
			get { return projects; }
		}

		public void Add(HostProject project)
		{
			if (projects.Count == 0)
				FileName = Path.Combine(Path.GetDirectoryName(project.FileName), "ProjectGroup1.bdsgroup");
			projects.Add(project);
			active = project;
			Host.Window.RefreshProjects();
		}

		public void Remove(HostProject project)
		{
			projects.Remove(project);
			if (active == project)
				active = projects.Count > 0 ? projects[0] : null;
			Host.Window.RefreshProjects();
		}
	}

	public class HostModuleServices : IOTAModuleServices
	{
		private readonly List<HostModule> open = new List<HostModule>();
		private HostModule current;

		public IOTAModule CurrentModule
		{
			get { return current; }
		}

		internal void SetCurrent(HostModule module)
		{
			current = module;
		}

		public IOTAProjectGroup MainProjectGroup
		{
			get { return Host.Group; }
		}

		public IOTAProject ActiveProject
		{
			get { return Host.Group.ActiveProject; }
		}

		internal HostModule FindOpen(string fileName)
		{
			string full = Path.GetFullPath(fileName);
			foreach (HostProject p in Host.Group.Projects)
			{
				if (string.Equals(p.FileName, full, StringComparison.OrdinalIgnoreCase))
					return p;
				HostModule m = p.Find(full);
				if (m != null)
					return m;
			}
			return open.Find(delegate(HostModule m) { return string.Equals(m.FileName, full, StringComparison.OrdinalIgnoreCase); });
		}

		public IOTAModule FindModule(string fileName)
		{
			return FindOpen(fileName);
		}

		public IOTAModule OpenModule(string fileName)
		{
			HostModule module = FindOpen(fileName);
			if (module == null)
			{
				if (!File.Exists(fileName))
					return null;
				module = new HostModule(fileName);
				open.Add(module);
			}
			current = module;
			return module;
		}

		internal void Remove(HostModule module)
		{
			open.Remove(module);
			if (current == module)
				current = null;
		}

		/// <summary>Makes the project or module the creator describes, writes its files and adds it to its owner.</summary>
		public IOTAModule CreateModule(IOTACreator creator)
		{
			IOTAProjectCreator projectCreator = creator as IOTAProjectCreator;
			if (projectCreator != null)
				return CreateProject(projectCreator);
			IOTAModuleCreator moduleCreator = (IOTAModuleCreator)creator;
			string fileName = moduleCreator.ImplFileName;
			string ident = Path.GetFileNameWithoutExtension(fileName);
			HostModule module = FindOpen(fileName) ?? new HostModule(fileName);
			IOTAFile source = moduleCreator.NewImplSource(ident, moduleCreator.FormName, moduleCreator.AncestorName);
			module.Text = source == null ? string.Empty : source.Source;
			// A VCL form has its form file beside its unit; a .NET form is in its unit's code.
			IOTAFile form = creator.CreatorType == OTACreatorTypes.sForm ? moduleCreator.NewFormFile(moduleCreator.FormName, moduleCreator.AncestorName) : null;
			if (form != null)
				File.WriteAllText(Path.ChangeExtension(module.FileName, ".nfm"), form.Source);
			HostProject owner = creator.Owner as HostProject;
			if (owner != null)
				owner.AddModule(module);
			else if (!open.Contains(module))
				open.Add(module);
			if (moduleCreator.ShowSource)
				module.Show();
			return module;
		}

		private IOTAModule CreateProject(IOTAProjectCreator creator)
		{
			HostProject project = new HostProject(creator.FileName, creator.ProjectPersonality);
			IOTAFile source = creator.NewProjectSource(Path.GetFileNameWithoutExtension(creator.FileName));
			if (source != null)
				project.Text = source.Source;
			Host.Group.Add(project);
			Host.Storage.Creating(project);
			creator.NewDefaultProjectModule(project);
			project.Save(false, true);
			return project;
		}

		public bool SaveAll()
		{
			foreach (HostProject p in Host.Group.Projects)
				p.Save(false, false);
			return true;
		}

		/// <summary>Closes the projects and the open modules.</summary>
		public bool CloseAll()
		{
			foreach (HostProject p in new List<HostProject>(Host.Group.Projects))
				p.Close(true);
			foreach (HostModule m in open.ToArray())
				m.Close(true);
			return true;
		}
	}
}
