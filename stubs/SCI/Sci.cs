// Stand-in for the source-code interface `Elrevia.SCI`: the host's parsed view of a project's
// sources (project, namespaces, classes, members, parameters, references). Declarations of the called members;
// the objects keep plain state, the host fills them.
using System;
using System.Collections;
using System.CodeDom;

namespace Elrevia.SCI
{
	/// <summary>The kinds of source element the host reports.</summary>
	public static class SciElementKind
	{
		public const int KIND_CLASS = 1;
		public const int KIND_METHOD = 2;
		public const int METHOD = KIND_METHOD;
		public const int FUNCTION = 9;
		public const int KIND_PROPERTY = 3;
		public const int KIND_MODIFIER = 5;
	}

	/// <summary>Any object of the source model.</summary>
	public class SciObject
	{
		private string mText = "";

		public virtual int Kind { get; set; }

		public virtual string Name { get; set; }

		/// <summary>The source text of the object.</summary>
		public virtual string GetText() { return mText; }

		public virtual void SetText(string text) { mText = text; }

		/// <summary>The text with the names fully qualified.</summary>
		public virtual string GetCanonicalText() { return GetText(); }

		private readonly Hashtable mUserData = new Hashtable();

		/// <summary>Data an add-in keeps on the object.</summary>
		public Hashtable UserData { get { return mUserData; } }

		public bool IsDeleted { get; private set; }

		/// <summary>Removes the object from its source.</summary>
		public virtual void Delete() { IsDeleted = true; }
	}

	/// <summary>A named element: class, member, namespace, file.</summary>
	public partial class SciElement : SciObject
	{
		/// <summary>The host's flags of the element (sealed, ...).</summary>
		public SciProperties SciProperties { get; } = new SciProperties();

		public virtual string QualifiedName { get; set; }

		/// <summary>"csharp" or "delphi".</summary>
		public virtual string Language { get { return SciProject == null ? null : SciProject.Language; } }

		public virtual SciProject SciProject { get; set; }

		public SciProject Project { get { return SciProject; } }

		public virtual SciFile ContainingFile { get; set; }

		public virtual SciClass ContainingClass { get; set; }

		public virtual SciNamespace ContainingNamespace { get; set; }

		/// <summary>Where the element stands in its file.</summary>
		public SciPositions Positions { get; } = new SciPositions();

		/// <summary>False when the host cannot rename the element to the given name.</summary>
		public virtual bool CanSetName(string name) { return name != null && name.Length > 0; }

		private string mName;

		/// <summary>Setting another name renames the element in its source, as the host's rename does.</summary>
		public override string Name
		{
			get { return mName; }
			set
			{
				string old = mName;
				mName = value;
				if (old != null && old != value && SciProject != null)
					SciProject.Rename(this, old);
			}
		}
	}

	/// <summary>The offsets of an element in its file.</summary>
	public class SciPositions
	{
		public int StartOffset { get; set; }
	}

	/// <summary>The host's boolean flags of an element.</summary>
	public class SciProperties
	{
		private readonly Hashtable mValues = new Hashtable();

		public bool this[string key]
		{
			get { object v = mValues[key]; return v != null && (bool)v; }
			set { mValues[key] = value; }
		}
	}

	/// <summary>Keys of SciProperties.</summary>
	public class SciProperty
	{
		public const string VM_IS_SEALED = "VM_IS_SEALED";
		public const string FINAL_SEALED = "FINAL_SEALED";
		public const string OE_ABSTRACT = "OE_ABSTRACT";
		public const string OE_STATIC = "OE_STATIC";
		public const string OVERRIDE = "OVERRIDE";
		public const string VIRTUAL_POLYMORPHIC = "VIRTUAL_POLYMORPHIC";
		public const string Abstract = "Abstract";
	}

	/// <summary>A source file.</summary>
	public partial class SciFile : SciElement
	{
	}

	/// <summary>A namespace with its nested namespaces and classes.</summary>
	public class SciNamespace : SciElement
	{
		public ArrayList Namespaces { get; } = new ArrayList();

		public ArrayList Classes { get; } = new ArrayList();
	}

	/// <summary>A base type of a class.</summary>
	public class SciInheritance : SciElement
	{
		/// <summary>The base type, a SciClass when it is one of the project.</summary>
		public SciElement ReferencedElement { get; set; }
	}

	/// <summary>A class (or a nested class) with its members.</summary>
	public class SciClass : SciElement
	{
		public ArrayList Members { get; } = new ArrayList();

		public ArrayList Inheritances { get; } = new ArrayList();

		/// <summary>The nested classes.</summary>
		public ArrayList Classes { get; } = new ArrayList();

		/// <summary>The methods among the members.</summary>
		public IEnumerable Methods
		{
			get
			{
				ArrayList res = new ArrayList();
				foreach (object m in Members)
					if (m is SciMethod)
						res.Add(m);
				return res;
			}
		}

		/// <summary>The namespace name the class is declared in.</summary>
		public virtual string Namespace { get { return ContainingNamespace == null ? "" : ContainingNamespace.Name; } }
	}

	/// <summary>A member of a class.</summary>
	public class SciMember : SciElement
	{
		/// <summary>The member's type; a SciReference when it names a type of the project.</summary>
		public virtual SciObject Type { get; set; }
	}

	/// <summary>A member with a body or accessors (property, method).</summary>
	public class SciCompoundMember : SciMember
	{
	}

	/// <summary>A reference to another element, e.g. a member's type.</summary>
	public class SciReference : SciObject
	{
		public SciElement ReferencedElement { get; set; }
	}

	/// <summary>A parameter of a function.</summary>
	public class SciParameter : SciElement
	{
		public SciObject Type { get; set; } = new SciObject();
	}

	/// <summary>The parameters of a function.</summary>
	public class SciParameterList : SciObject
	{
		public ArrayList Parameters { get; } = new ArrayList();

		public string Text { get { return GetText(); } set { SetText(value); } }
	}

	/// <summary>A function (method, operator, constructor).</summary>
	public class SciFunction : SciCompoundMember
	{
		public SciParameterList ParameterList { get; } = new SciParameterList();

		public SciObject ReturnType { get; } = new SciObject();
	}

	/// <summary>A method.</summary>
	public class SciMethod : SciFunction
	{
	}

	/// <summary>A project's source model.</summary>
	public partial class SciProject : SciElement
	{
		public SciNamespace RootNamespace { get; } = new SciNamespace();

		/// <summary>"csharp" or "delphi".</summary>
		public override string Language { get { return mLanguage; } }

		private string mLanguage;

		public void SetLanguage(string language) { mLanguage = language; }

		/// <summary>Renames the element's declaration in the source; the host's source model does it.</summary>
		protected internal virtual void Rename(SciElement element, string oldName) { }

		/// <summary>The class of the given full name, or null.</summary>
		public virtual SciClass FindClass(string qualifiedName)
		{
			return FindClass(RootNamespace, qualifiedName);
		}

		private static SciClass FindClass(SciNamespace ns, string qualifiedName)
		{
			foreach (SciClass c in ns.Classes)
				if (c.QualifiedName == qualifiedName || c.Name == qualifiedName)
					return c;
			foreach (SciNamespace n in ns.Namespaces)
			{
				SciClass c = FindClass(n, qualifiedName);
				if (c != null)
					return c;
			}
			return null;
		}
	}

	/// <summary>Language-specific services of the source model.</summary>
	public class SciLanguageHelper
	{
		/// <summary>The name with every character that cannot stand in an identifier replaced by '_'.</summary>
		public virtual string MakeValidIdentifier(string name)
		{
			if (name == null || name.Length == 0)
				return "_";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in name)
				sb.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
			if (char.IsDigit(sb[0]))
				sb.Insert(0, '_');
			return sb.ToString();
		}
	}

	/// <summary>The host's source model of all open projects.</summary>
	public partial class SciModel
	{
		/// <summary>Raised by the host after it parsed a project's sources again.</summary>
		public event SciChangeHandler Changed;

		public void OnChanged(SciProject project)
		{
			if (Changed != null)
				Changed(project);
		}

		private readonly Hashtable mHelpers = new Hashtable();

		public SciLanguageHelper GetLanguageHelper(string language)
		{
			SciLanguageHelper h = (SciLanguageHelper)mHelpers[language ?? ""];
			if (h == null)
				mHelpers[language ?? ""] = h = new SciLanguageHelper();
			return h;
		}
	}

	/// <summary>The host reports the projects whose sources it parsed again.</summary>
	public delegate void SciChangeHandler(SciProject project);

	public delegate void ModelDelegate(SciModel model);

	/// <summary>The entry to the host's source model.</summary>
	public static class SciModelAccess
	{
		private static SciModel sModel = new SciModel();

		/// <summary>The host's source model; setting it raises ModelSet.</summary>
		public static SciModel Model
		{
			get { return sModel; }
			set
			{
				sModel = value;
				if (value != null && ModelSet != null)
					ModelSet(value);
			}
		}

		public static event ModelDelegate ModelSet;
	}
}
