using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Simuland4.Tests")]
