// Stand-in for the VCL.NET Classes unit's component registration (Elrevia.Vcl.Units.Classes.RegisterComponents):
// the design-time packages put their component classes on a page of the IDE host's tool palette.
using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	public static partial class Classes
	{
		private static readonly Dictionary<string, List<Type>> FRegisteredComponents = new Dictionary<string, List<Type>>();

		/// <summary>Puts the component classes on the palette page Page (created when new), once each.</summary>
		public static void RegisterComponents(string Page, TClass[] ComponentClasses)
		{
			lock (FRegisteredComponents)
			{
				List<Type> classes;
				if (!FRegisteredComponents.TryGetValue(Page, out classes))
					FRegisteredComponents[Page] = classes = new List<Type>();
				foreach (TClass componentClass in ComponentClasses)
					if (!classes.Contains(componentClass.InstanceType))
						classes.Add(componentClass.InstanceType);
			}
		}
	}
}
