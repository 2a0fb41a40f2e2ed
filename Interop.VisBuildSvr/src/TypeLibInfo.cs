using System;
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("VisBuildSvr")]
[assembly: Guid("4654C27E-D0D6-486E-A86E-8916153223F9")]
