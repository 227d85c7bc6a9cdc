using System;

namespace Eco.DesignTimeAttributes
{
	/// <summary>
	/// Names the inspector (help) class the designer shows for a component, by type name and
	/// assembly name, so the run-time assembly need not reference the design-time one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ComponentHelpAttribute : Attribute
	{
		private readonly string m_TypeName;
		private readonly string m_AssemblyName;

		public ComponentHelpAttribute(string typeName, string assemblyName)
		{
			m_TypeName = typeName;
			m_AssemblyName = assemblyName;
		}

		public string TypeName
		{
			get { return m_TypeName; }
		}

		public string AssemblyName
		{
			get { return m_AssemblyName; }
		}

		/// <summary>The assembly-qualified name of the inspector class.</summary>
		public string QualifiedTypeName
		{
			get { return m_TypeName + ", " + m_AssemblyName; }
		}
	}
}
