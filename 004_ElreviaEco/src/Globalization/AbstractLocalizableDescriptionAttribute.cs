/*
 * Supplies a description attribute whose constructor text serves as a resource key, replaced once
 * by its looked-up value on first read.
 */
using System;
using System.ComponentModel;
using Eco.Globalization;

namespace Eco.Globalization
{
	[AttributeUsage(AttributeTargets.All)]
	public abstract class AbstractLocalizableDescriptionAttribute : DescriptionAttribute
	{
		private bool localized = false;

		public AbstractLocalizableDescriptionAttribute(string description) :
			base(description)
		{ }
		
		public override string Description {
			get {
				if (!localized) {
					base.DescriptionValue = ResManager.GetString(this, base.DescriptionValue);
					// Without this flag, a second read would use the already localized text as a
					// key.
					localized = true;
				}
				return base.DescriptionValue;
			}
		}
	}
}
