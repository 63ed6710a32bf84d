using System.Runtime.CompilerServices;

// The tests reach the report's group comparer, which the window keeps internal.
[assembly: InternalsVisibleTo("Simuland4.Tests")]
