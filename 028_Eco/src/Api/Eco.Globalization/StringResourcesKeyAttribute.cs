using System;

namespace Eco.Globalization
{
	/// <summary>Names the resource set a StringResources class reads its strings from.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class StringResourcesKeyAttribute : Attribute
	{
		private readonly string key;
		private readonly string resourceName;

		public StringResourcesKeyAttribute(string key, string resourceName)
		{
			this.key = key;
			this.resourceName = resourceName;
		}

		public string Key { get { return key; } }
		public string ResourceName { get { return resourceName; } }
	}
}
