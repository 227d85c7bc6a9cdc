// Stand-in for the IDE host's modules: a file on disk opened in the host, with its source editor (the text is
// written through a writer), its CodeDom file (a C# unit's tree kept by the host and written back as source) and
// its .NET module services. Files of a project and projects themselves are modules.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	public class HostModule : IOTAModule, IOTAModuleInfo, IOTASourceEditor, IOTACodeDomProvider, IOTACodeDomFile, IOTADotNetModule
	{
		private string fileName;
		private CodeCompileUnit dom;
		private HostDesigner designer;
		internal HostProject Owner;

		public HostModule(string fileName)
		{
			this.fileName = Path.GetFullPath(fileName);
		}

		public string FileName
		{
			get { return fileName; }
			set
			{
				string newName = Path.GetFullPath(value);
				if (File.Exists(fileName) && !File.Exists(newName))
					File.Move(fileName, newName);
				bool renamed = !string.Equals(fileName, newName, StringComparison.OrdinalIgnoreCase);
				fileName = newName;
				if (renamed && Renamed != null)
					Renamed(this, EventArgs.Empty);
			}
		}

		public event EventHandler Renamed;

		/// <summary>The file's text; empty for a file not yet written.</summary>
		public string Text
		{
			get { return File.Exists(fileName) ? File.ReadAllText(fileName) : string.Empty; }
			set
			{
				Directory.CreateDirectory(Path.GetDirectoryName(fileName));
				File.WriteAllText(fileName, value);
			}
		}

		/// <summary>The full name of the class the unit declares (from the project file); empty when it declares none.</summary>
		public string ClassName { get; set; } = string.Empty;

		public virtual IOTAModule GetOwnerModule(int Index)
		{
			return Index == 0 ? Owner : null;
		}

		public virtual int OwnerModuleCount
		{
			get { return Owner == null ? 0 : 1; }
		}

		public IOTAModule OpenModule()
		{
			return Host.Modules.OpenModule(fileName);
		}

		public virtual object GetService(Type serviceType)
		{
			if (serviceType == typeof(IOTACodeDomProvider) || serviceType == typeof(IOTADotNetModule))
				return Provider() == null ? null : this;
			return null;
		}

		// editors: the module's text is its one file, edited in its source editor
		public IOTAEditor CurrentEditor
		{
			get { return this; }
		}

		public int ModuleFileCount
		{
			get { return 1; }
		}

		public IOTAEditor ModuleFileEditors(int Index)
		{
			return this;
		}

		public IOTAFileWriter CreateWriter()
		{
			return new Writer(this);
		}

		public void MarkModified()
		{
			Modified = true;
		}

		public bool Modified;

		public event EventHandler BeforeSave;

		public virtual bool Save(bool ChangeName, bool ForceSave)
		{
			if (BeforeSave != null)
				BeforeSave(this, EventArgs.Empty);
			if (!File.Exists(fileName))
				Text = string.Empty;
			Modified = false;
			return true;
		}

		public void Show()
		{
			Host.Window.ShowModule(this);
		}

		public void ShowFileName(string FileName)
		{
			Show();
		}

		public event EventHandler Closed;

		public virtual bool Close(bool ForceClosed)
		{
			Host.Modules.Remove(this);
			if (Closed != null)
				Closed(this, EventArgs.Empty);
			return true;
		}

		// CodeDom: the host keeps the unit's tree and writes the source from it
		private CodeDomProvider Provider()
		{
			return Path.GetExtension(fileName).ToLowerInvariant() == ".cs" ? CodeDomProvider.CreateProvider("CSharp") : null;
		}

		public IOTACodeDomFile CodeDomFile
		{
			get { return this; }
		}

		public CodeObject GetDom()
		{
			if (dom == null)
			{
				// No C# parser here: the tree is read from the unit's namespace and usings only
				dom = new CodeCompileUnit();
				CodeNamespace ns = null;
				foreach (string line in Text.Split('\n'))
					if (line.Trim().StartsWith("namespace "))
						dom.Namespaces.Add(ns = new CodeNamespace(line.Trim().Substring(10).Trim()));
				foreach (string line in Text.Split('\n'))
					if (ns != null && line.Trim().StartsWith("using "))
						ns.Imports.Add(new CodeNamespaceImport(line.Trim().Substring(6).TrimEnd(';')));
			}
			return dom;
		}

		public void WriteDom(CodeObject codeObject, IOTACodeDomGeneratorOptions options)
		{
			dom = (CodeCompileUnit)codeObject;
			CodeGeneratorOptions o = new CodeGeneratorOptions();
			if (options != null)
			{
				o.BlankLinesBetweenMembers = options.BlankLinesBetweenMembers;
				o.BracingStyle = options.BracingStyle;
				o.ElseOnClosing = options.ElseOnClosing;
				o.IndentString = options.IndentString;
			}
			StringWriter source = new StringWriter();
			Provider().GenerateCodeFromCompileUnit(dom, source, o);
			// the host writes a type named by a C# keyword (as its parser reads it) as the keyword, not escaped
			Text = System.Text.RegularExpressions.Regex.Replace(source.ToString(), @"@(bool|byte|sbyte|char|decimal|double|float|int|uint|long|ulong|object|short|ushort|string)\b", "$1");
		}

		public IOTACodeDomGeneratorOptions CodeGeneratorOptions
		{
			get { return null; }
		}

		public bool HasDesignableType
		{
			get { return designer != null; }
		}

		public bool DesignerActive
		{
			get { return designer != null; }
		}

		/// <summary>
		/// The form designer of the C# unit (the unit's class as a form); each designer transaction the
		/// add-ins close writes the form's class as the unit's source.
		/// </summary>
		public IDesignerHost DesignerHost
		{
			get
			{
				if (designer == null)
				{
					designer = new HostDesigner(Path.GetFileNameWithoutExtension(fileName));
					designer.Host.TransactionClosed += delegate(object sender, DesignerTransactionCloseEventArgs e)
					{
						if (e.LastTransaction && designer.Host.RootComponent != null)
							Text = designer.GenerateCode(NameSpace);
					};
				}
				return designer.Host;
			}
		}

		private string NameSpace
		{
			get { return Owner == null ? Path.GetFileNameWithoutExtension(fileName) : Convert.ToString(Owner.GetOptionValue("DefaultNamespace")); }
		}

		public bool ShowDesigner()
		{
			return designer != null;
		}

		public void ShowCodeOffset(int Offset)
		{
			Show();
		}

		/// <summary>Writes the module's text anew from the old one: copied or deleted up to a position, text inserted.</summary>
		private sealed class Writer : IOTAFileWriter
		{
			private readonly HostModule module;
			private readonly string old;
			private readonly StringBuilder text = new StringBuilder();
			private int pos;

			public Writer(HostModule module)
			{
				this.module = module;
				old = module.Text;
			}

			public void CopyTo(int Pos)
			{
				text.Append(old, pos, Pos - pos);
				pos = Pos;
			}

			public void DeleteTo(int Pos)
			{
				// A position past the end deletes the rest (e.g. int.MaxValue to empty the buffer).
				pos = Math.Min(Pos, old.Length);
			}

			public void Insert(string Text)
			{
				text.Append(Text);
			}

			public void Close()
			{
				text.Append(old, pos, old.Length - pos);
				module.Text = text.ToString();
			}
		}
	}
}
