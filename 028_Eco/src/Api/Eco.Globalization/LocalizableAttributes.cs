using System;
using System.ComponentModel;

namespace Eco.Globalization
{
	/// <summary>A property category whose text is the string resource key of resourceType.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizableCategoryAttribute : CategoryAttribute
	{
		private readonly Type m_ResourceType;

		public LocalizableCategoryAttribute(Type resourceType, string key) : base(key)
		{
			m_ResourceType = resourceType;
		}

		protected override string GetLocalizedString(string value)
		{
			return ResManager.GetString(m_ResourceType, value);
		}
	}

	/// <summary>A description whose text is the string resource key of resourceType, looked up on first read.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizableDescriptionAttribute : DescriptionAttribute
	{
		private readonly Type m_ResourceType;
		private bool m_Localized;

		public LocalizableDescriptionAttribute(Type resourceType, string key) : base(key)
		{
			m_ResourceType = resourceType;
		}

		public override string Description
		{
			get
			{
				if (!m_Localized)
				{
					DescriptionValue = ResManager.GetString(m_ResourceType, DescriptionValue);
					m_Localized = true;
				}
				return DescriptionValue;
			}
		}
	}
}
