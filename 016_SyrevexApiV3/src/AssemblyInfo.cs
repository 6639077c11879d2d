using System.Reflection;
using System.Runtime.CompilerServices;
using Syrevex;

[assembly: AssemblyTitle("Syrevex .NET Core API 3.0")]
[assembly: AssemblyDescription("Exposes Core class for Syrevex's software products.")]
[assembly: AssemblyCompany("Syrevex")]
[assembly: AssemblyProduct("Syrevex Core API 3.0")]
[assembly: AssemblyCopyright("Copyright (c) 2011, Syrevex Inc.")]
[assembly: AssemblyTrademark("Syrevex Rapidform")]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: System.Runtime.InteropServices.Guid("075B64B2-DEE1-44e4-A96A-0C472F92A6CF")]


[assembly: AssemblyConfiguration("Release")]
[assembly: AssemblyVersion("6.3.0.0")]
