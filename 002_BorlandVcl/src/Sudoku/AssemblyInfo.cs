using System.Reflection;

// The program's version, 5.3 (the first commit kept the program in a folder named Sudoko53LastC_Version), which TVersionInfo reads from Sudoku.exe's version resource.
[assembly: AssemblyVersion("5.3.0.0")]
