using System.Reflection;

// The program's version (TAuditApp.Version reads the program file's version): that of the newest templates it ships
// (the balance sheet of 2024.1), so a file of an earlier version is converted when it is read.
[assembly: AssemblyVersion("2024.1.0.0")]
[assembly: AssemblyFileVersion("2024.1.0.0")]
