using System;

namespace Eco.UmlCodeAttributes
{
	/// <summary>Marks a class as an EcoSpace; the name is the model's name.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class EcoSpaceAttribute : Attribute
	{
		private readonly string m_Name;

		public EcoSpaceAttribute()
		{
		}

		public EcoSpaceAttribute(string name)
		{
			m_Name = name;
		}

		public string Name
		{
			get { return m_Name; }
		}
	}

	/// <summary>Names a package (the type generated for it) that an EcoSpace holds.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class EcoSpacePackageAttribute : Attribute
	{
		private readonly Type m_Package;

		public EcoSpacePackageAttribute(Type package)
		{
			m_Package = package;
		}

		public Type Package
		{
			get { return m_Package; }
		}
	}
}
