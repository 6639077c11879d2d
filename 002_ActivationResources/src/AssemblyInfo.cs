using System.Reflection;

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//

[assembly: AssemblyVersion("11.2.0.33")]
[assembly: AssemblyFileVersion("11.2.0.33")]
