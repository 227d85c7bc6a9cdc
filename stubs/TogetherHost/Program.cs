// Stand-in for the modelling host program: once its source model is up it makes each plug-in of the product
// (the classes that implement ITogetherPlugin), calls its OnLoad as the host does, and prints what the loaded
// modules registered with the host. With "model DIR PACKAGE CLASS CLASS" it opens a project in DIR (named after
// it), draws a package, two classes, an attribute of the first class and an association between the classes
// through the registered actions, names the package and classes as the diagram's in-place editor does, parses
// the sources again after each change as the host does, and prints them.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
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
        private static int Main(string[] args)
        {
            HostProject project = null;
            if (args.Length == 5 && args[0] == "model")
            {
                Directory.CreateDirectory(args[1]);
                project = new HostProject(Path.Combine(Path.GetFullPath(args[1]), Path.GetFileName(Path.GetFullPath(args[1])) + ".bdsproj"), AppDomain.CurrentDomain.BaseDirectory);
                ElreviaIDE.Services = project;
            }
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
            if (project != null)
                return Model(project, args);
            foreach (BaseModule module in ModuleManagerAccess.Manager.Modules)
                Print(module);
            return ModuleManagerAccess.Manager.Modules.Count > 0 ? 0 : 1;
        }

        /// <summary>The host parses the project's sources again after a change and reports it.</summary>
        private static Entity Changed(HostProject project, Entity element)
        {
            project.SynchronizeModel();
            SciModelAccess.Model.OnChanged(project.Sci);
            return element;
        }

        /// <summary>Runs an action of the loaded modules, as a click on the diagram or its toolbox does.</summary>
        private static Entity Run(HostProject project, string action, IActionContext context)
        {
            foreach (BaseModule module in ModuleManagerAccess.Manager.Modules)
                foreach (BaseActionExtensionProvider p in Providers(module, "Module.ExtType.Action"))
                    if (p.FindAction(action) != null && p.FindAction(action).Apply(context))
                        return Changed(project, (Entity)context.CreatedElement);
            throw new InvalidOperationException("action " + action + " failed");
        }

        /// <summary>Names the element, as its in-place editor on the diagram does.</summary>
        private static void Name(HostProject project, Entity element, string name)
        {
            element.setPropertyValue("$name", name);
            Changed(project, element);
        }

        private static int Model(HostProject project, string[] args)
        {
            Entity package = Run(project, "$diagram.class.tbx.create_package", new ActionContext(project.Element, null));
            Name(project, package, args[2]);
            Entity first = Run(project, "$diagram.class.tbx.create_class", new ActionContext(package, null));
            Name(project, first, args[3]);
            Entity second = Run(project, "$diagram.class.tbx.create_class", new ActionContext(package, null));
            Name(project, second, args[4]);
            Run(project, "$diagram.class.tbx.create_attribute", new ActionContext(first, null));
            Run(project, "diagram.class.tbx.create_association_link", new ActionContext(first, second, "Class Diagram"));
            foreach (string file in project.Sci.Units.Keys)
                Console.WriteLine("// " + file + Environment.NewLine + File.ReadAllText(file));
            return 0;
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
