// Stand-in for the IDE host's form designer: a design surface with a form as its root, where the add-ins make
// components (as picking a tool of the toolbox does), and the code the host writes for the designed form: its class with a field a
// component and InitializeComponent setting the components' properties, extender properties, data bindings and
// parents, as the host's designer serializes a form.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace IdeHost
{
	public class HostDesigner
	{
		private readonly DesignSurface surface;
		public readonly IDesignerHost Host;

		public HostDesigner(string className)
		{
			ServiceContainer services = new ServiceContainer();
			services.AddService(typeof(INameCreationService), new HostNameCreation());
			surface = new DesignSurface(services);
			surface.BeginLoad(typeof(HostForm));
			Host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			Host.RootComponent.Site.Name = className;
		}

		/// <summary>The C# source of the designed form's class.</summary>
		public string GenerateCode(string nameSpace)
		{
			IComponent root = Host.RootComponent;
			CodeTypeDeclaration type = new CodeTypeDeclaration(root.Site.Name);
			type.BaseTypes.Add(new CodeTypeReference(typeof(Form)));
			CodeConstructor ctor = new CodeConstructor();
			ctor.Attributes = MemberAttributes.Public;
			ctor.Statements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "InitializeComponent"));
			type.Members.Add(ctor);
			CodeMemberMethod init = new CodeMemberMethod();
			init.Name = "InitializeComponent";
			foreach (IComponent c in Host.Container.Components)
				if (c != root)
				{
					type.Members.Add(new CodeMemberField(c.GetType(), c.Site.Name));
					init.Statements.Add(new CodeAssignStatement(Ref(c), new CodeObjectCreateExpression(c.GetType())));
				}
			foreach (IComponent c in Host.Container.Components)
				Serialize(c, init.Statements);
			type.Members.Add(init);
			CodeNamespace ns = new CodeNamespace(nameSpace);
			ns.Types.Add(type);
			CodeCompileUnit unit = new CodeCompileUnit();
			unit.Namespaces.Add(ns);
			StringWriter source = new StringWriter();
			CodeDomProvider.CreateProvider("CSharp").GenerateCodeFromCompileUnit(unit, source, new CodeGeneratorOptions());
			return source.ToString();
		}

		private CodeExpression Ref(object component)
		{
			if (component == Host.RootComponent)
				return new CodeThisReferenceExpression();
			return new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), ((IComponent)component).Site.Name);
		}

		private void Serialize(IComponent c, CodeStatementCollection statements)
		{
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(c))
			{
				if (p.IsReadOnly || p.SerializationVisibility == DesignerSerializationVisibility.Hidden || !p.ShouldSerializeValue(c))
					continue;
				CodeExpression value = Value(p.GetValue(c));
				if (value == null)
					continue;
				ExtenderProvidedPropertyAttribute extended = (ExtenderProvidedPropertyAttribute)p.Attributes[typeof(ExtenderProvidedPropertyAttribute)];
				if (extended != null && extended.Provider != null)
					statements.Add(new CodeMethodInvokeExpression(Ref(extended.Provider), "Set" + p.Name, Ref(c), value));
				else
					statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(Ref(c), p.Name), value));
			}
			Control control = c as Control;
			if (control == null)
				return;
			foreach (Binding b in control.DataBindings)
				if (Value(b.DataSource) != null)
					statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(Ref(c), "DataBindings"), "Add",
						new CodeObjectCreateExpression(typeof(Binding), new CodePrimitiveExpression(b.PropertyName), Value(b.DataSource), new CodePrimitiveExpression(b.BindingMemberInfo.BindingMember))));
			if (c != Host.RootComponent && control.Parent != null && control.Parent.Site != null)
				statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(Ref(control.Parent), "Controls"), "Add", Ref(c)));
		}

		/// <summary>The value as code: texts, numbers, enums, points and sizes, and the designer's components.</summary>
		private CodeExpression Value(object value)
		{
			if (value == null)
				return null;
			if (value is string || value.GetType().IsPrimitive)
				return new CodePrimitiveExpression(value);
			if (value is Enum)
				return new CodeCastExpression(value.GetType(), new CodePrimitiveExpression(Convert.ToInt64(value)));
			if (value is Point)
				return new CodeObjectCreateExpression(typeof(Point), new CodePrimitiveExpression(((Point)value).X), new CodePrimitiveExpression(((Point)value).Y));
			if (value is Size)
				return new CodeObjectCreateExpression(typeof(Size), new CodePrimitiveExpression(((Size)value).Width), new CodePrimitiveExpression(((Size)value).Height));
			IComponent component = value as IComponent;
			if (component != null && component.Site != null && component.Site.Container == Host.Container)
				return Ref(component);
			return null;
		}
	}

	/// <summary>Names a new component after its type, numbered: textBox1, textBox2, ...</summary>
	internal class HostNameCreation : INameCreationService
	{
		public string CreateName(IContainer container, Type dataType)
		{
			string stem = char.ToLowerInvariant(dataType.Name[0]) + dataType.Name.Substring(1);
			for (int i = 1; ; i++)
				if (container == null || container.Components[stem + i] == null)
					return stem + i;
		}

		public bool IsValidName(string name)
		{
			return !string.IsNullOrEmpty(name) && (char.IsLetter(name[0]) || name[0] == '_');
		}

		public void ValidateName(string name)
		{
			if (!IsValidName(name))
				throw new ArgumentException(name);
		}
	}

	/// <summary>The designed form's root: its designer is the host's.</summary>
	[Designer(typeof(HostFormDesigner), typeof(IRootDesigner))]
	public class HostForm : Form
	{
	}

	/// <summary>The host's designer of the form: a tool picked makes its components, and its controls go onto the form.</summary>
	internal class HostFormDesigner : ComponentDesigner, IRootDesigner, IToolboxUser
	{
		public ViewTechnology[] SupportedTechnologies
		{
			get { return new ViewTechnology[] { ViewTechnology.Default }; }
		}

		public object GetView(ViewTechnology technology)
		{
			return Component;
		}

		public bool GetToolSupported(ToolboxItem tool)
		{
			return true;
		}

		public void ToolPicked(ToolboxItem tool)
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			foreach (IComponent c in tool.CreateComponents(host))
				if (c is Control)
					((Control)Component).Controls.Add((Control)c);
		}
	}
}
