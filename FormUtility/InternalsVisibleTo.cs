// The layout builders are internal classes; the tests build reports through them.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
