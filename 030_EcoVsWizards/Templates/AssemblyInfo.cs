using System.Reflection;

[assembly: AssemblyTitle("$rootnamespace$")]
