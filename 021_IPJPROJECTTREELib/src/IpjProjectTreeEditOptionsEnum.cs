/*
 * Repeats the IpjProjectTreeEditOptions flag values without a Guid attribute; fully editable is
 * 15.
 */
namespace IPJPROJECTTREELib
{
	public enum IpjProjectTreeEditOptionsEnum
	{
		kProjTreeReadOnly = 0,
		kProjTreeFileName = 1,
		kProjTreeShortcut = 2,
		kProjTreeAddLibrary = 4,
		kProjTreeRemainder = 8,
		kProjTreeFullyEditable = 1 + 2 + 4 + 8
	}
}
