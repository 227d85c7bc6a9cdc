// Stand-in for the host's source model of one C# project (Elrevia.SCI) as its parser keeps it: the units as
// CodeDom trees, written to their files with the C# CodeDom provider; the namespaces, classes and members rebuilt
// from the trees, keeping the objects of the elements that stay; a rename done on the declaration in its unit.
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;

namespace Elrevia.SCI
{
	/// <summary>A property's type: setting its text edits the property in the tree, as the host edits the source.</summary>
	internal class DomTypeRef : SciReference
	{
		private readonly CodeMemberProperty mProp;

		public DomTypeRef(CodeMemberProperty p) { mProp = p; base.SetText(p.Type.BaseType); }

		public override void SetText(string text) { base.SetText(text); mProp.Type = new CodeTypeReference(text); }
	}

	/// <summary>A project's source model, parsed from the CodeDom trees of its units.</summary>
	public class CodeDomSciProject : SciProject
	{
		/// <summary>File name to its CodeCompileUnit.</summary>
		public Hashtable Units { get; } = new Hashtable();

		private readonly Hashtable classes = new Hashtable();   // qualified name -> SciClass, kept across syncs
		private readonly Hashtable members = new Hashtable();   // class name::member name::CodeDom kind -> SciElement

		public CodeDomSciProject(string name)
		{
			Name = name;
			SetLanguage("csharp");
		}

		public CodeCompileUnit Unit(string file)
		{
			CodeCompileUnit u = (CodeCompileUnit)Units[file];
			if (u == null)
				Units[file] = u = new CodeCompileUnit();
			return u;
		}

		/// <summary>Writes the unit's tree to its file.</summary>
		public void Write(string file, CodeGeneratorOptions options)
		{
			using (StreamWriter w = new StreamWriter(file))
				new Microsoft.CSharp.CSharpCodeProvider().GenerateCodeFromCompileUnit(Unit(file), w, options);
		}

		/// <summary>Rebuilds the source model from the CodeDom trees, keeping the objects of elements that stay.</summary>
		public void Synchronize()
		{
			RootNamespace.Namespaces.Clear();
			foreach (DictionaryEntry e in Units)
			{
				SciFile file = new SciFile { QualifiedName = (string)e.Key, Name = (string)e.Key };
				foreach (CodeNamespace ns in ((CodeCompileUnit)e.Value).Namespaces)
				{
					SciNamespace sns = null;
					foreach (SciNamespace n in RootNamespace.Namespaces) if (n.Name == ns.Name) sns = n;
					if (sns == null) { sns = new SciNamespace { Name = ns.Name, QualifiedName = ns.Name, SciProject = this }; RootNamespace.Namespaces.Add(sns); }
					foreach (CodeTypeDeclaration t in ns.Types)
						sns.Classes.Add(MakeClass(t, ns.Name + "." + t.Name, file, sns, null));
				}
			}
			// member types after all classes are known
			foreach (SciClass c in classes.Values)
				foreach (object o in c.Members)
					if (o is SciCompoundMember && ((SciCompoundMember)o).Type is SciReference)
					{
						SciReference r = (SciReference)((SciCompoundMember)o).Type;
						r.ReferencedElement = FindByName(r.GetText());
					}
		}

		/// <summary>Renames the declaration of the class or member in its unit, writes the unit and parses it again;
		/// the element keeps its object.</summary>
		protected internal override void Rename(SciElement element, string oldName)
		{
			SciClass c = element as SciClass ?? element.ContainingClass;
			CodeTypeDeclaration t = Decl(c, c == element ? oldName : c.Name);
			if (c == element)
			{
				t.Name = c.Name;
				Rekey(classes, c.QualifiedName, c.QualifiedName.Substring(0, c.QualifiedName.Length - oldName.Length) + c.Name);
				Rekey(members, c.QualifiedName, c.QualifiedName.Substring(0, c.QualifiedName.Length - oldName.Length) + c.Name);
			}
			else
				foreach (CodeTypeMember m in t.Members)
				{
					string key = c.QualifiedName + "::" + oldName + "::" + m.GetType().Name;
					if (m.Name == oldName && members[key] == element)
					{
						m.Name = element.Name;
						Rekey(members, key, c.QualifiedName + "::" + element.Name + "::" + m.GetType().Name);
					}
				}
			Write(c.ContainingFile.QualifiedName, new CodeGeneratorOptions { BracingStyle = "C", IndentString = "\t" });
			Synchronize();
		}

		/// <summary>The declaration of the class (by the given name) in its unit, or null.</summary>
		private CodeTypeDeclaration Decl(SciClass c, string name)
		{
			IEnumerable types = new ArrayList();
			if (c.ContainingClass != null)
				types = Decl(c.ContainingClass, c.ContainingClass.Name).Members;
			else
				foreach (CodeNamespace ns in Unit(c.ContainingFile.QualifiedName).Namespaces)
					if (ns.Name == c.ContainingNamespace.Name)
						types = ns.Types;
			foreach (object t in types)
				if (t is CodeTypeDeclaration && ((CodeTypeDeclaration)t).Name == name)
					return (CodeTypeDeclaration)t;
			return null;
		}

		/// <summary>Moves the entries of the name and of the names under it to the new name.</summary>
		private static void Rekey(Hashtable table, string from, string to)
		{
			foreach (string key in new ArrayList(table.Keys))
				if (key == from || key.StartsWith(from + ".") || key.StartsWith(from + "::"))
				{
					object v = table[key];
					table.Remove(key);
					table[to + key.Substring(from.Length)] = v;
				}
		}

		private SciClass FindByName(string name)
		{
			foreach (SciClass c in classes.Values) if (c.QualifiedName == name || c.Name == name) return c;
			return null;
		}

		private SciClass MakeClass(CodeTypeDeclaration t, string qname, SciFile file, SciNamespace ns, SciClass outer)
		{
			SciClass c = (SciClass)classes[qname];
			if (c == null) { c = new SciClass(); classes[qname] = c; }
			c.Name = t.Name; c.QualifiedName = qname; c.ContainingFile = file; c.ContainingNamespace = ns;
			c.ContainingClass = outer; c.SciProject = this; c.Kind = SciElementKind.KIND_CLASS;
			c.Members.Clear(); c.Classes.Clear(); c.Inheritances.Clear();
			foreach (CodeTypeReference b in t.BaseTypes)
			{
				SciInheritance inh = new SciInheritance { Name = b.BaseType, SciProject = this };
				inh.ReferencedElement = FindByName(b.BaseType);
				c.Inheritances.Add(inh);
			}
			foreach (CodeTypeMember m in t.Members)
			{
				if (m is CodeTypeDeclaration)
				{
					c.Classes.Add(MakeClass((CodeTypeDeclaration)m, qname + "." + m.Name, file, ns, c));
					continue;
				}
				string key = qname + "::" + m.Name + "::" + m.GetType().Name;
				SciElement se = (SciElement)members[key];
				if (se == null)
				{
					if (m is CodeMemberMethod) se = new SciMethod();
					else if (m is CodeMemberProperty) se = new SciCompoundMember();
					else se = new SciMember();
					members[key] = se;
				}
				se.Name = m.Name; se.QualifiedName = qname + "." + m.Name; se.SciProject = this; se.ContainingClass = c; se.ContainingFile = file;
				if (m is CodeMemberProperty)
				{
					se.Kind = SciElementKind.KIND_PROPERTY;
					SciReference r = new DomTypeRef((CodeMemberProperty)m);
					((SciMember)se).Type = r;
				}
				else if (m is CodeMemberMethod) se.Kind = SciElementKind.KIND_METHOD;
				c.Members.Add(se);
			}
			return c;
		}
	}
}
