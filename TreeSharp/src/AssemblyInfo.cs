using System.Reflection;

[assembly: AssemblyTitle("TreeSharp")]
[assembly: AssemblyProduct("TreeSharp")]
[assembly: AssemblyVersion("1.0.0.0")]
