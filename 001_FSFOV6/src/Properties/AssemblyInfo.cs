/*
 * Assembly-wide attributes (the project sets GenerateAssemblyInfo off, so they are written here).
 * The version is the one the settings file defaults to and the update check compares against. The
 * test project may use the program's internal classes, so its tests go through the classes as the
 * program itself calls them.
 */
[assembly: System.Reflection.AssemblyVersion("6.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FSFO_V6.Tests")]
