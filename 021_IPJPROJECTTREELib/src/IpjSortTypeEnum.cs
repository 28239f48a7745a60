/*
 * Holds the same three sort values as IpjSortType, declared without a Guid attribute.
 */
namespace IPJPROJECTTREELib
{
	public enum IpjSortTypeEnum
	{
		kSortUnsorted = 0,
		kSortAscending = 1,
		kSortDescending = 2
	}
}
