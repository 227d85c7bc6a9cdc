// Part of the `EnvDTE` host's stand-in (VsHost): a project over its folder on disk. Its items are
// the files and folders there; its references, item properties and shown items are kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using VSLangProj;

namespace VsHost
{
	[ComVisible(true)]
	public partial class HostProject
	{
		public readonly HostSolution Solution;
		public readonly string ProjectName;
		public readonly string ProjectFile;
		public readonly string Folder;
		public readonly HostReferences ReferenceList;
		/// <summary>The properties set on items, by the item's full path.</summary>
		public readonly Dictionary<string, Dictionary<string, object>> ItemProperties = new Dictionary<string, Dictionary<string, object>>();
		private readonly List<string> itemIds = new List<string>();

		public HostProject(HostSolution solution, string name, string projectFile)
		{
			Solution = solution;
			ProjectName = name;
			ProjectFile = Path.GetFullPath(projectFile);
			Folder = Path.GetDirectoryName(ProjectFile);
			ReferenceList = new HostReferences(this);
		}

		/// <summary>
		/// Renaming throws NotSupportedException in this stub. In Visual Studio, setting Name
		/// renames the project.
		/// </summary>
		string Project.Name { get { return ProjectName; } set { throw new NotSupportedException(); } }
		string Project.FullName { get { return ProjectFile; } }

		/// <summary>The project file's path relative to the solution folder.</summary>
		string Project.UniqueName
		{
			get
			{
				string root = Path.GetFullPath(Solution.Folder).TrimEnd('/') + "/";
				return ProjectFile.StartsWith(root) ? ProjectFile.Substring(root.Length) : ProjectFile;
			}
		}

		object Project.Object { get { return this; } }
		ProjectItems Project.ProjectItems { get { return new HostProjectItems(this, Folder); } }
		References VSProject.References { get { return ReferenceList; } }

		/// <summary>The first of root.ext, root1.ext, root2.ext, ... not yet in the item's folder.</summary>
		string VSProject.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt)
		{
			HostProjectItem item = pDispatch as HostProjectItem;
			string folder = item != null ? item.FullPath : Folder;
			string name = bstrRoot + "." + bstrDesiredExt;
			for (int i = 1; File.Exists(Path.Combine(folder, name)) || Directory.Exists(Path.Combine(folder, name)); i++)
				name = bstrRoot + i + "." + bstrDesiredExt;
			return name;
		}

		// ---- the hierarchy: item ids are indexes into itemIds, the root is the project folder ----

		public uint ItemId(string path)
		{
			int i = itemIds.IndexOf(path);
			if (i < 0)
			{
				itemIds.Add(path);
				i = itemIds.Count - 1;
			}
			return (uint)i;
		}

		public string ItemPath(uint itemid)
		{
			return itemid == VSConstants.VSITEMID_ROOT ? Folder : itemIds[(int)itemid];
		}

		private string[] Children(string folder)
		{
			if (!Directory.Exists(folder))
				return new string[0];
			List<string> children = new List<string>(Directory.GetFileSystemEntries(folder));
			children.Remove(ProjectFile);
			children.Sort(StringComparer.Ordinal);
			return children.ToArray();
		}

		int IVsUIHierarchy.GetProperty(uint itemid, int propid, out object pvar)
		{
			return ((IVsHierarchy)this).GetProperty(itemid, propid, out pvar);
		}

		int IVsHierarchy.GetProperty(uint itemid, int propid, out object pvar)
		{
			string path = ItemPath(itemid);
			switch (propid)
			{
				case (int)__VSHPROPID.VSHPROPID_Name:
					pvar = itemid == VSConstants.VSITEMID_ROOT ? ProjectName : Path.GetFileName(path);
					return VSConstants.S_OK;
				case (int)__VSHPROPID.VSHPROPID_FirstChild:
				case (int)__VSHPROPID.VSHPROPID_FirstVisibleChild:
					string[] children = Children(path);
					pvar = children.Length == 0 ? unchecked((int)VSConstants.VSITEMID_NIL) : (int)ItemId(children[0]);
					return VSConstants.S_OK;
				case (int)__VSHPROPID.VSHPROPID_NextSibling:
				case (int)__VSHPROPID.VSHPROPID_NextVisibleSibling:
					string[] siblings = Children(Path.GetDirectoryName(path));
					int next = Array.IndexOf(siblings, path) + 1;
					pvar = next == 0 || next >= siblings.Length ? unchecked((int)VSConstants.VSITEMID_NIL) : (int)ItemId(siblings[next]);
					return VSConstants.S_OK;
			}
			pvar = null;
			return VSConstants.E_NOTIMPL;
		}
	}

	/// <summary>The items of a project folder: the files and folders in it.</summary>
	[ComVisible(true)]
	public partial class HostProjectItems
	{
		private readonly HostProject project;
		private readonly string folder;

		public HostProjectItems(HostProject project, string folder)
		{
			this.project = project;
			this.folder = folder;
		}

		private List<ProjectItem> Items()
		{
			List<ProjectItem> items = new List<ProjectItem>();
			// Here every file and folder on disk counts as an item. Visual Studio lists only the
			// items the project includes.
			foreach (string path in Directory.GetFileSystemEntries(folder))
				if (path != project.ProjectFile)
					items.Add(new HostProjectItem(project, path));
			return items;
		}

		IEnumerator ProjectItems.GetEnumerator() { return Items().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return Items().GetEnumerator(); }

		/// <summary>Copies the file into this folder and adds it.</summary>
		ProjectItem ProjectItems.AddFromFileCopy(string FilePath)
		{
			string target = Path.Combine(folder, Path.GetFileName(FilePath));
			File.Copy(FilePath, target, true);
			return new HostProjectItem(project, target);
		}

		ProjectItem ProjectItems.AddFolder(string Name, string Kind)
		{
			string target = Path.Combine(folder, Name);
			Directory.CreateDirectory(target);
			return new HostProjectItem(project, target);
		}
	}

	[ComVisible(true)]
	public partial class HostProjectItem
	{
		private readonly HostProject project;
		public readonly string FullPath;

		public HostProjectItem(HostProject project, string path)
		{
			this.project = project;
			FullPath = path;
		}

		string ProjectItem.Name { get { return Path.GetFileName(FullPath); } set { throw new NotSupportedException(); } }
		ProjectItems ProjectItem.ProjectItems { get { return Directory.Exists(FullPath) ? new HostProjectItems(project, FullPath) : null; } }
		/// <summary>An item here is one file (or folder): each index gives its path.</summary>
		string ProjectItem.get_FileNames(short index) { return FullPath; }

		Properties ProjectItem.Properties
		{
			get
			{
				Dictionary<string, object> values;
				if (!project.ItemProperties.TryGetValue(FullPath, out values))
					project.ItemProperties[FullPath] = values = new Dictionary<string, object>();
				return new HostProperties(values);
			}
		}
	}

	[ComVisible(true)]
	public partial class HostProperties
	{
		private readonly Dictionary<string, object> values;

		public HostProperties(Dictionary<string, object> values)
		{
			this.values = values;
		}

		/// <summary>
		/// Any name gives a property here, and its Value stays null until set. Visual Studio throws
		/// for a name the item does not have.
		/// </summary>
		Property Properties.Item(object index) { return new HostProperty(values, (string)index); }
		IEnumerator Properties.GetEnumerator() { return values.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return values.GetEnumerator(); }
	}

	[ComVisible(true)]
	public partial class HostProperty
	{
		private readonly Dictionary<string, object> values;
		private readonly string name;

		public HostProperty(Dictionary<string, object> values, string name)
		{
			this.values = values;
			this.name = name;
		}

		string Property.Name { get { return name; } }

		object Property.Value
		{
			get { object value; values.TryGetValue(name, out value); return value; }
			set { values[name] = value; }
		}
	}

	/// <summary>A project's references: assemblies by name or path, and other projects.</summary>
	[ComVisible(true)]
	public partial class HostReferences
	{
		private readonly HostProject project;
		public readonly List<HostReference> List = new List<HostReference>();

		public HostReferences(HostProject project)
		{
			this.project = project;
		}

		Reference References.Add(string bstrPath)
		{
			string extension = Path.GetExtension(bstrPath).ToLowerInvariant();
			string name = extension == ".dll" || extension == ".exe" ? Path.GetFileNameWithoutExtension(bstrPath) : bstrPath;
			HostReference reference = new HostReference(name, bstrPath);
			List.Add(reference);
			return reference;
		}

		Reference References.AddProject(Project pProject)
		{
			HostReference reference = new HostReference(pProject.Name, pProject.FullName);
			List.Add(reference);
			return reference;
		}

		IEnumerator References.GetEnumerator() { return List.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
	}

	[ComVisible(true)]
	public partial class HostReference
	{
		public readonly string RefName;
		public readonly string RefPath;
		public bool IsCopyLocal;

		public HostReference(string name, string path)
		{
			RefName = name;
			RefPath = path;
		}

		string Reference.Name { get { return RefName; } }
		string Reference.Path { get { return RefPath; } }
		bool Reference.CopyLocal { get { return IsCopyLocal; } set { IsCopyLocal = value; } }
	}
}
