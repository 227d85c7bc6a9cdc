// Part of the `EnvDTE` host's stand-in (VsHost): what the product's model service uses of a project
// to generate code: the project's items by number and its default namespace, files added to it, and each
// C# file's code DOM provider (asked for through the item's context, as in the shell). The host keeps
// each file's code tree and writes the file's source from it.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.CSharp;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Designer.Interfaces;
using Microsoft.VisualStudio.Shell.Interop;

namespace VsHost
{
	public partial class HostProject : IVsProject
	{
		/// <summary>The code tree of each C# file the host has handed out, by the file's path.</summary>
		public readonly Dictionary<string, CodeCompileUnit> CodeDoms = new Dictionary<string, CodeCompileUnit>();

		/// <summary>The project's properties: its default namespace is its name.</summary>
		Properties Project.Properties
		{
			get
			{
				Dictionary<string, object> values = new Dictionary<string, object>();
				values["DefaultNamespace"] = ProjectName;
				values["FullPath"] = Folder;
				return new HostProperties(values);
			}
		}

		int IVsProject.IsDocumentInProject(string pszMkDocument, out int pfFound, VSDOCUMENTPRIORITY[] pdwPriority, out uint pitemid)
		{
			string path = Path.GetFullPath(pszMkDocument);
			pfFound = File.Exists(path) && path.StartsWith(Folder) ? 1 : 0;
			pitemid = pfFound == 1 ? ItemId(path) : VSConstants.VSITEMID_NIL;
			return VSConstants.S_OK;
		}

		/// <summary>The item's services: a C# file's code DOM provider.</summary>
		int IVsProject.GetItemContext(uint itemid, out Microsoft.VisualStudio.OLE.Interop.IServiceProvider ppSP)
		{
			ppSP = new HostItemContext(this, ItemPath(itemid));
			return VSConstants.S_OK;
		}

		int IVsProject.GetMkDocument(uint itemid, out string pbstrMkDocument) { pbstrMkDocument = ItemPath(itemid); return VSConstants.S_OK; }
		int IVsProject.OpenItem(uint itemid, ref Guid rguidLogicalView, IntPtr punkDocDataExisting, out IVsWindowFrame ppWindowFrame) { ppWindowFrame = null; return VSConstants.E_NOTIMPL; }
		int IVsProject.GenerateUniqueItemName(uint itemidLoc, string pszExt, string pszSuggestedRoot, out string pbstrItemName) { pbstrItemName = null; return VSConstants.E_NOTIMPL; }
		int IVsProject.AddItem(uint itemidLoc, VSADDITEMOPERATION dwAddItemOperation, string pszItemName, uint cFilesToOpen, string[] rgpszFilesToOpen, IntPtr hwndDlgOwner, VSADDRESULT[] pResult) { return VSConstants.E_NOTIMPL; }
	}

	public partial class HostProjectItems
	{
		int ProjectItems.Count { get { return Items().Count; } }

		/// <summary>An item by its number, from 1.</summary>
		ProjectItem ProjectItems.Item(object index) { return Items()[(int)index - 1]; }

		/// <summary>The file is in the folder already: it becomes an item by being there.</summary>
		ProjectItem ProjectItems.AddFromFile(string FileName) { return new HostProjectItem(project, Path.GetFullPath(FileName)); }
	}

	public partial class HostProjectItem
	{
		short ProjectItem.FileCount { get { return 1; } }
		Project ProjectItem.ContainingProject { get { return project; } }
	}

	/// <summary>An item's services: the code DOM provider of a C# file.</summary>
	[ComVisible(true)]
	public class HostItemContext : IServiceProvider, Microsoft.VisualStudio.OLE.Interop.IServiceProvider, IVSMDCodeDomProvider
	{
		private readonly HostProject project;
		private readonly string path;

		public HostItemContext(HostProject project, string path)
		{
			this.project = project;
			this.path = path;
		}

		public object GetService(Type serviceType)
		{
			return serviceType.GUID == typeof(SVSMDCodeDomProvider).GUID && path.EndsWith(".cs", StringComparison.OrdinalIgnoreCase) ? this : null;
		}

		int Microsoft.VisualStudio.OLE.Interop.IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			ppvObject = IntPtr.Zero;
			return VSConstants.E_NOINTERFACE;
		}

		object IVSMDCodeDomProvider.CodeDomProvider { get { return new HostFileCodeDomProvider(project, path); } }
	}

	/// <summary>A C# file's code DOM provider: the file's tree is the one the host keeps (first read from the file's text); writing the tree writes the file's source.</summary>
	public class HostFileCodeDomProvider : CSharpCodeProvider
	{
		private readonly HostProject project;
		private readonly string path;

		public HostFileCodeDomProvider(HostProject project, string path)
		{
			this.project = project;
			this.path = path;
		}

		public override CodeCompileUnit Parse(TextReader codeStream)
		{
			CodeCompileUnit unit;
			if (!project.CodeDoms.TryGetValue(path, out unit))
			{
				// No C# parser here: the tree is read from the file's namespace and usings only (the shell's
				// provider reads the file's buffer, not the stream it is given)
				project.CodeDoms[path] = unit = new CodeCompileUnit();
				string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
				System.CodeDom.CodeNamespace ns = null;
				foreach (string line in lines)
					if (line.Trim().StartsWith("namespace "))
						unit.Namespaces.Add(ns = new System.CodeDom.CodeNamespace(line.Trim().Substring(10).Trim()));
				foreach (string line in lines)
					if (ns != null && line.Trim().StartsWith("using "))
						ns.Imports.Add(new CodeNamespaceImport(line.Trim().Substring(6).TrimEnd(';')));
			}
			return unit;
		}

		public override void GenerateCodeFromCompileUnit(CodeCompileUnit compileUnit, TextWriter writer, CodeGeneratorOptions options)
		{
			if (writer != null)
			{
				base.GenerateCodeFromCompileUnit(compileUnit, writer, options);
				return;
			}
			project.CodeDoms[path] = compileUnit;
			StringWriter source = new StringWriter();
			base.GenerateCodeFromCompileUnit(compileUnit, source, options);
			// the host writes a type named by a C# keyword (as its parser reads it) as the keyword, not escaped
			File.WriteAllText(path, System.Text.RegularExpressions.Regex.Replace(source.ToString(), @"@(bool|byte|sbyte|char|decimal|double|float|int|uint|long|ulong|object|short|ushort|string)\b", "$1"));
		}
	}
}
