/*
 * Defines edit permissions as bit flags: zero is read-only, and the single bits combine.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[Guid("E0A196A9-A676-11D4-9D83-00C04F8EFDB5")]
	public enum IpjProjectTreeEditOptions
	{
		kProjTreeReadOnly = 0,
		kProjTreeFileName = 1,
		kProjTreeShortcut = 2,
		kProjTreeAddLibrary = 4,
		kProjTreeRemainder = 8,
		/// <summary>
		/// 1+2+4+8 = 15, every bit set.
		/// </summary>
		kProjTreeFullyEditable = 1 + 2 + 4 + 8
	}
}
