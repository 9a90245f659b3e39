using System.Reflection;
using System.Runtime.InteropServices;

[assembly: ComVisible(false)]
[assembly: AssemblyTitle("Resto.Front.Api.SellaLix")]
[assembly: AssemblyProduct("Resto.Front.Api.SellaLix")]
[assembly: AssemblyConfiguration("Release")]
