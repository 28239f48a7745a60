/*
 * Enumerates folder option values; kCanPromptUser shares value 0 with kSetPath.
 */
namespace IPJPROJECTTREELib
{
	public enum IpjFileSetFolderOptionsEnum
	{
		kSetPath = 0,
		kSetUseNo = 1,
		kSetUseYes = 2,
		kSetUseReadOnly = 3,
		kSetDefaultFolder = 4,
		kCanPromptUser = 0,
		kDontPromptUser = 8
	}
}
