using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: PrimaryInteropAssemblyAttribute(1, 0)]
[assembly: CLSCompliantAttribute(false)]
