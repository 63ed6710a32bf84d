using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Simuland4.Tests")]
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]
