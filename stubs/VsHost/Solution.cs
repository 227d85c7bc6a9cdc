// Part of the `EnvDTE` host's stand-in (VsHost): the automation model's solution, kept in memory
// over a folder on disk, with its build dependencies and startup projects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace VsHost
{
	/// <summary>A solution: the projects added to it, each in its own folder.</summary>
	[ComVisible(true)]
	public partial class HostSolution
	{
		public readonly string Folder;
		public readonly List<HostProject> Projects = new List<HostProject>();
		public readonly HostSolutionBuild Build = new HostSolutionBuild();

		public HostSolution(string folder)
		{
			Folder = folder;
		}

		/// <summary>
		/// Copies the project file and the files it names (those beside it) into the destination folder
		/// under the project's name, and adds the project.
		/// </summary>
		Project _Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive)
		{
			string sourceDir = Path.GetDirectoryName(Path.GetFullPath(FileName));
			Directory.CreateDirectory(Destination);
			string projectFile = Path.Combine(Destination, ProjectName + Path.GetExtension(FileName));
			File.Copy(FileName, projectFile, true);
			XmlDocument doc = new XmlDocument();
			doc.Load(FileName);
			foreach (XmlNode node in doc.SelectNodes("//*[@Include]"))
			{
				string include = node.Attributes["Include"].Value.Replace('\\', '/');
				string source = Path.Combine(sourceDir, include);
				if (File.Exists(source))
				{
					string target = Path.Combine(Destination, include);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					File.Copy(source, target, true);
				}
			}
			HostProject project = new HostProject(this, ProjectName, projectFile);
			Projects.Add(project);
			return project;
		}

		SolutionBuild _Solution.SolutionBuild
		{
			get { return Build; }
		}

		int IVsSolution.GetProjectEnum(uint grfEnumFlags, ref Guid rguidEnumOnlyThisType, out IEnumHierarchies ppenum)
		{
			ppenum = new HostEnumHierarchies(Projects);
			return VSConstants.S_OK;
		}

		int IVsSolution.GetProjectOfUniqueName(string pszUniqueName, out IVsHierarchy ppHierarchy)
		{
			ppHierarchy = Projects.Find(p => ((Project)p).UniqueName == pszUniqueName);
			return ppHierarchy == null ? VSConstants.E_FAIL : VSConstants.S_OK;
		}
	}

	[ComVisible(true)]
	public partial class HostEnumHierarchies
	{
		private readonly List<HostProject> projects;
		private int next;

		public HostEnumHierarchies(List<HostProject> projects)
		{
			this.projects = projects;
		}

		int IEnumHierarchies.Next(uint celt, IVsHierarchy[] rgelt, out uint pceltFetched)
		{
			pceltFetched = 0;
			while (pceltFetched < celt && next < projects.Count)
				rgelt[pceltFetched++] = projects[next++];
			return pceltFetched == celt ? VSConstants.S_OK : VSConstants.S_FALSE;
		}
	}

	/// <summary>Which project builds after which, and the projects that start together.</summary>
	[ComVisible(true)]
	public partial class HostSolutionBuild
	{
		public readonly HostBuildDependencies Dependencies = new HostBuildDependencies();
		public object[] Startup = new object[0];

		BuildDependencies SolutionBuild.BuildDependencies
		{
			get { return Dependencies; }
		}

		object SolutionBuild.StartupProjects
		{
			get { return Startup; }
			set { Startup = (object[])value; }
		}
	}

	[ComVisible(true)]
	public partial class HostBuildDependencies
	{
		public readonly Dictionary<string, HostBuildDependency> ByProject = new Dictionary<string, HostBuildDependency>();

		/// <summary>The dependencies of the project with that unique name.</summary>
		BuildDependency BuildDependencies.Item(object index)
		{
			HostBuildDependency dependency;
			if (!ByProject.TryGetValue((string)index, out dependency))
				ByProject[(string)index] = dependency = new HostBuildDependency();
			return dependency;
		}
	}

	[ComVisible(true)]
	public partial class HostBuildDependency
	{
		public readonly List<string> RequiredProjects = new List<string>();

		void BuildDependency.AddProject(string ProjectUniqueName)
		{
			RequiredProjects.Add(ProjectUniqueName);
		}
	}
}
