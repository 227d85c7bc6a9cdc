using System.Reflection;

[assembly: AssemblyTitle("$ProjectName$")]
