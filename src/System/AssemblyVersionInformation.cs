using System;
using System.Reflection;

[assembly: AssemblyVersion(AssemblyVersionInformation.Version)]
[assembly: AssemblyFileVersion(AssemblyVersionInformation.Version)]
[assembly: AssemblyInformationalVersion(AssemblyVersionInformation.Version)]

namespace System
{
	/// <summary>
	/// A single constant used as the library version string.
	/// </summary>
	static class AssemblyVersionInformation
	{
	    // we should only update this value before releasing
	    internal const string Version = "1.0.0";
	}
}
