// Stand-in for the IDE host's package loader: calls the registration entry of each add-in package
// that is in the product's build, as the host does when it loads a package.
using System;
using System.Reflection;

namespace IdeHost
{
    public static class Packages
    {
        // The packages' registration entries, in the order the host loads them.
        private static readonly string[] Entries =
        {
            "Eco.BdsLoader.Loader.IDERegister",
            "Elrevia.Studio.StarTeam.Initialize.IDERegister",
        };

        public static void LoadAll(HostWindow window)
        {
            Assembly product = Assembly.Load("Parts");
            foreach (string entry in Entries)
            {
                int dot = entry.LastIndexOf('.');
                Type type = product.GetType(entry.Substring(0, dot));
                if (type == null)
                    continue; // that package is not in the build yet
                try
                {
                    type.GetMethod(entry.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
                    window.AddPackage(type.FullName, null);
                }
                catch (TargetInvocationException e)
                {
                    window.AddPackage(type.FullName, e.InnerException);
                }
            }
        }
    }
}
