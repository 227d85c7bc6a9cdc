// Stand-in for the modelling host program: once its source model is up it makes each plug-in of the product
// (the classes that implement ITogetherPlugin), calls its OnLoad as the host does, and prints what the loaded
// modules registered with the host.
using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace TogetherHost
{
    internal static class Program
    {
        private static int Main()
        {
            SciModelAccess.Model = new SciModel();
            foreach (Type type in Assembly.Load("Parts").GetTypes())
            {
                if (type.IsAbstract || !typeof(ITogetherPlugin).IsAssignableFrom(type))
                    continue;
                try
                {
                    ((ITogetherPlugin)Activator.CreateInstance(type)).OnLoad();
                    Console.WriteLine("plug-in " + type.FullName + ": loaded");
                }
                catch (Exception e)
                {
                    Console.WriteLine("plug-in " + type.FullName + ": failed: " + (e.InnerException ?? e).Message);
                }
            }
            foreach (BaseModule module in ModuleManagerAccess.Manager.Modules)
                Print(module);
            return ModuleManagerAccess.Manager.Modules.Count > 0 ? 0 : 1;
        }

        private static ArrayList Providers(BaseModule module, string type)
        {
            return (ArrayList)module.ExtensionProviders[type] ?? new ArrayList();
        }

        private static void Print(BaseModule module)
        {
            Console.WriteLine("module " + module.Name);
            foreach (ModelExtensionProvider p in Providers(module, "Module.ExtType.Model"))
            {
                foreach (object[] e in p.PerformerList)
                    Console.WriteLine("  performer " + e[0] + " " + (e[1] ?? "*") + " / " + (e[2] ?? "*") + (e[3] == null ? "" : " / " + e[3]) + ": " + e[4].GetType().Name);
                foreach (NodeMetaData d in p.MetaData)
                    Console.WriteLine("  meta data " + d.Metaclass + ": children " + string.Join(", ", (string[])d.Children.ToArray(typeof(string))));
                foreach (DictionaryEntry u in p.ReferenceUpdaters)
                    Console.WriteLine("  reference updater " + u.Key + ": " + u.Value.GetType().Name);
            }
            foreach (DiagramExtensionProvider p in Providers(module, "Module.ExtType.Diagram"))
                foreach (DictionaryEntry v in p.Viewmaps)
                    Console.WriteLine("  viewmap " + v.Key + ": " + v.Value.GetType().Name);
            foreach (ResourceExtensionProvider p in Providers(module, "Module.ExtType.Resource"))
                foreach (object[] r in p.Resources)
                    Console.WriteLine("  icon " + r[0] + (r[1] == null ? "" : " (" + r[1] + ")") + ": " + r[3]);
            foreach (BaseActionExtensionProvider p in Providers(module, "Module.ExtType.Action"))
            {
                foreach (IAction a in p.Actions)
                    Console.WriteLine("  action " + a.Id + ": " + a.GetType().Name);
                foreach (ActionInfo i in p.ActionInfos)
                    Console.WriteLine("  action info " + i.Id + ": " + string.Join(", ", i.Subjects ?? i.Diagrams));
            }
            foreach (PropertyExtensionProvider p in Providers(module, "Module.ExtType.Property"))
            {
                foreach (Category c in p.Categories)
                    Console.WriteLine("  property category " + c.Id);
                foreach (DictionaryEntry e in p.Editors)
                    Console.WriteLine("  property editor " + e.Key + ": " + e.Value.GetType().Name);
                foreach (DictionaryEntry f in p.Factories)
                    Console.WriteLine("  property " + f.Key + ": " + ((PropertyFactory)f.Value).PropertyName);
                foreach (DictionaryEntry i in p.PropertyInfos)
                    Console.WriteLine("  properties of " + i.Key + ": " + ((string[])i.Value).Length);
            }
        }
    }
}
