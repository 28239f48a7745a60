/*
 * Mirrors IpjProteinLibraryType without a Guid; its members are implicitly numbered 0 to 4.
 */
namespace IPJPROJECTTREELib
{
	public enum IpjProteinLibraryTypeEnum
	{
		kUnknownType,
		kJALRANIXAppearanceProteinLibrary,
		kJALRANIXPhysicalProteinLibrary,
		kMFGProteinLibrary,
		kCustomedProteinLibrary
	}
}
