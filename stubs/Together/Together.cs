// Stand-in for the `Elrevia.Together` host's OpenAPI and model-performer helpers (Elrevia.Together.*) that the framework's
// source model calls: source-element access, message box and the resource manager. Declarations of the called
// members, doing the plain work on the .NET base library.
using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Basics
{
	/// <summary>Helpers of the host's model performers over source elements.</summary>
	public static class SciUtils
	{
		/// <summary>The CLS type name of a C# or Delphi type alias, compared case-insensitively ("int" gives "System.Int32").</summary>
		public static string GetClsTypeCaseInsensitive(string typeName)
		{
			if (typeName == null)
				return null;
			switch (typeName.Trim().ToLowerInvariant())
			{
				case "bool": case "boolean": case "system.boolean": return "System.Boolean";
				case "byte": case "system.byte": return "System.Byte";
				case "sbyte": case "shortint": case "system.sbyte": return "System.SByte";
				case "char": case "system.char": return "System.Char";
				case "decimal": case "system.decimal": return "System.Decimal";
				case "double": case "system.double": return "System.Double";
				case "float": case "single": case "system.single": return "System.Single";
				case "int": case "integer": case "system.int32": return "System.Int32";
				case "uint": case "cardinal": case "system.uint32": return "System.UInt32";
				case "long": case "int64": case "system.int64": return "System.Int64";
				case "ulong": case "uint64": case "system.uint64": return "System.UInt64";
				case "short": case "smallint": case "system.int16": return "System.Int16";
				case "ushort": case "word": case "system.uint16": return "System.UInt16";
				case "object": case "tobject": case "system.object": return "System.Object";
				case "string": case "system.string": return "System.String";
				case "void": case "system.void": return "System.Void";
				default: return typeName.Trim();
			}
		}

		/// <summary>The access of an element ("public", "private", ...), kept in its user data by the host.</summary>
		public static string GetSciElementAccess(SciElement element)
		{
			object v = element == null ? null : element.UserData["access"];
			return v == null ? "public" : (string)v;
		}

		public static void SetSciElementAccess(SciElement element, string access)
		{
			if (element != null)
				element.UserData["access"] = access;
		}

		/// <summary>The unique name the host gives a source class.</summary>
		public static Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor CreateUNDescriptor(SciClass sciClass)
		{
			return sciClass == null ? null : new Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor("Class", sciClass.QualifiedName);
		}

		/// <summary>The unique name the host gives a source namespace (a package).</summary>
		public static Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor CreateUNDescriptor(SciNamespace ns)
		{
			return ns == null ? null : new Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor("Package", ns.QualifiedName);
		}

		private static Hashtable DocComment(SciElement element)
		{
			Hashtable doc = (Hashtable)element.UserData["doccomment"];
			if (doc == null)
				element.UserData["doccomment"] = doc = new Hashtable(StringComparer.OrdinalIgnoreCase);
			return doc;
		}

		/// <summary>A property (@name value) of the element's documentation comment, by case-insensitive name; null when absent.</summary>
		public static string GetDocCommentPropertyIgnoreCase(SciElement element, string name)
		{
			return element == null ? null : (string)DocComment(element)[name];
		}

		/// <summary>Sets (null: removes) a documentation-comment property under its lower-cased name.</summary>
		public static bool SetDocCommentPropertyLowercase(SciElement element, string name, string value)
		{
			if (element == null || name == null)
				return false;
			if (value == null)
				DocComment(element).Remove(name.ToLowerInvariant());
			else
				DocComment(element)[name.ToLowerInvariant()] = value;
			return true;
		}

		/// <summary>Adds a documentation-comment property; false when the element already has one of that name.</summary>
		public static bool AddDocCommentProperty(SciElement element, string name, string value)
		{
			if (element == null || name == null || DocComment(element).ContainsKey(name))
				return false;
			DocComment(element)[name] = value;
			return true;
		}

		/// <summary>The folder where the host keeps a project's diagrams: "ModelSupport_" and the project name, beside the project.</summary>
		public static string GetProjectModelFolder(SciElement element)
		{
			SciProject project = element == null ? null : element.SciProject;
			if (project == null)
				return null;
			string dir = project.QualifiedName == null ? "" : System.IO.Path.GetDirectoryName(project.QualifiedName);
			return System.IO.Path.Combine(dir, "ModelSupport_" + project.Name);
		}
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.MessageBox.MessageBoxAccess
{
	/// <summary>The host's message box.</summary>
	public static class MessageBox
	{
		public static void Show(string text)
		{
			System.Windows.Forms.MessageBox.Show(text);
		}
	}
}

namespace Elrevia.Together.OpenAPI3.Resources
{
	/// <summary>Resources of one add-in assembly.</summary>
	public interface IResProvider
	{
		string GetString(string key);

		System.Drawing.Image GetBitmap(string key);
	}

	/// <summary>The host's resource manager.</summary>
	public interface IResManager
	{
		/// <summary>The resources of the calling add-in.</summary>
		IResProvider CallerResourceProvider();

		/// <summary>The resources of the host itself.</summary>
		IResProvider CoreResourceProvider();

		/// <summary>The resources of the given assembly.</summary>
		IResProvider AssemblyResourceProvider(System.Reflection.Assembly assembly);
	}

	/// <summary>The entry to the host's resources.</summary>
	public static class ResourcesAccess
	{
		private class KeyProvider : IResProvider, IResManager
		{
			private readonly System.Resources.ResourceManager texts;

			public KeyProvider(System.Resources.ResourceManager Texts) { texts = Texts; }

			// A string that the caller's resource does not hold resolves to its key.
			public string GetString(string key) { return (texts == null ? null : texts.GetString(key)) ?? key; }

			/// <summary>The resource named after the calling class ("Namespace.Class.resources") in its assembly.</summary>
			public IResProvider CallerResourceProvider()
			{
				Type caller = new System.Diagnostics.StackFrame(1).GetMethod().DeclaringType;
				bool held = caller != null && caller.Assembly.GetManifestResourceInfo(caller.FullName + ".resources") != null;
				return new KeyProvider(held ? new System.Resources.ResourceManager(caller.FullName, caller.Assembly) : null);
			}

			public System.Drawing.Image GetBitmap(string key) { return new System.Drawing.Bitmap(16, 16); }

			public IResProvider CoreResourceProvider() { return this; }

			public IResProvider AssemblyResourceProvider(System.Reflection.Assembly assembly) { return this; }
		}

		public static IResManager ResManager { get; set; } = new KeyProvider(null);
	}
}

// The namespaces below are imported by the parts, which call nothing in them.
namespace Elrevia.Together.OpenAPI3.IDECore
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.OpenAPI
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Loader
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.ModelPerformers.Csharp
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Utilities
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.Project
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.CodeGenerator
{
	internal static class Namespace
	{
	}
}
