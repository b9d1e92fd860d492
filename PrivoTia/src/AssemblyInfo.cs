using System.Reflection;
using System.Runtime.InteropServices;

// 組件特性
[assembly: AssemblyTitle("PrivoTia")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("BeldaTix")]
[assembly: AssemblyProduct("PrivoTia")]
[assembly: AssemblyCopyright("Copyright © BeldaTix")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.1.4381.25656")]
[assembly: AssemblyFileVersion("1.1.4381.25656")]
