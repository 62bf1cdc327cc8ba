/*
 * Assembly-wide attributes (the project sets GenerateAssemblyInfo off, so they are written here).
 * The test project may use the program's internal classes, so its tests go through the classes as
 * the program itself calls them.
 */
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FSFO_V6.Tests")]
