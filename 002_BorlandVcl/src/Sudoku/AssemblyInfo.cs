using System.Reflection;

// The program's version (Sudoko53LastC_Version: 5.3), which TVersionInfo reads from Sudoku.exe's version resource.
[assembly: AssemblyVersion("5.3.0.0")]
