using System;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.AutoContainers
{
	/// <summary>Makes the auto container (AutoForm) of an element.</summary>
	public sealed class AutoContainerService
	{
		private static readonly AutoContainerService m_Instance = new AutoContainerService();

		private AutoContainerService()
		{
		}

		public static AutoContainerService Instance
		{
			get { return m_Instance; }
		}

		/// <summary>
		/// A form that shows the element: the members of its class for an object, its items for a
		/// list. Null when there is nothing to show (no element, or no EcoSpace).
		/// </summary>
		public IAutoContainer RetrieveContainer(IElement element, AutoContainerArgs args)
		{
			if (element == null || args == null || args.EcoSpace == null)
				return null;
			return new AutoForm(element, args);
		}

		/// <summary>Whether a feature of the given visibility is shown under the args' member visibility.</summary>
		internal static bool IsVisible(VisibilityKind visibility, AutoContainerMemberVisibility memberVisibility)
		{
			switch (memberVisibility)
			{
				case AutoContainerMemberVisibility.PublicOnly:
					return visibility == VisibilityKind.Public;
				case AutoContainerMemberVisibility.ProtectedOrHigher:
					return visibility == VisibilityKind.Public || visibility == VisibilityKind.Protected;
				default:
					return true;
			}
		}
	}
}
