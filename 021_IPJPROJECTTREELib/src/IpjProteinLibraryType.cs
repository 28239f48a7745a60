/*
 * Classifies library kinds; with no explicit values the members are numbered 0 through 4, starting
 * with kUnknownType.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[Guid("103479BD-81C1-41B1-92A8-E1AD4D1F2DE2")]
	public enum IpjProteinLibraryType
	{
		kUnknownType,
		kJALRANIXAppearanceProteinLibrary,
		kJALRANIXPhysicalProteinLibrary,
		kMFGProteinLibrary,
		kCustomedProteinLibrary
	}
}
