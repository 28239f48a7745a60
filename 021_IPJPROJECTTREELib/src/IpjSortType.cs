/*
 * Gives the sort orders: 0 leaves items unsorted, 1 sorts ascending, 2 descending.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[Guid("65804305-A345-11D4-9D7F-00C04F8EFDB5")]
	public enum IpjSortType
	{
		kSortUnsorted = 0,
		kSortAscending = 1,
		kSortDescending = 2
	}
}
