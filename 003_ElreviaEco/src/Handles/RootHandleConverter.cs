using System;
using System.ComponentModel;

namespace Eco.Handles
{
	/// <summary>
	/// Offers the handles of the container as the root of a rooted handle, leaving out the handle
	/// itself and the handles rooted on it (they would make the root chain a loop).
	/// </summary>
	public class RootHandleConverter : ReferenceConverter
	{
		public RootHandleConverter() : base(typeof(ElementHandle))
		{
		}

		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			if (context != null)
			{
				ElementHandle instance = context.Instance as ElementHandle;
				if (instance != null)
				{
					if (value == instance)
						return false;
					RootedHandle rooted = value as RootedHandle;
					if (rooted != null && rooted.IsRootLinkedTo(instance))
						return false;
				}
			}
			return base.IsValueAllowed(context, value);
		}
	}
}
