/*
 * Declares the project tree control's IDispatch events. OnOpenIncludedProject takes pVeto by
 * reference, so a handler's change goes back to the control. The DispIds -605, -601 and -600 are
 * the standard OLE ids for mouse down, double click and click.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComImport]
	[Guid("D1E0E332-5B0B-11D4-9D34-00C04F8EFDB5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IIpjProjectTreeCtrlEvents
	{
		/// <param name="pVeto">[in,out] </param>
		[DispId(1)]
		void OnOpenIncludedProject([In, Out] ref bool pVeto);

		[DispId(2)]
		void OnIncludedProjectOpened();

		[DispId(-605)]
		void MouseDown([In] int iButton, [In] bool bShiftDown, [In] int iX, [In] int iY);

		[DispId(-601)]
		void DoubleClick();

		[DispId(-600)]
		void Click();
	}
}
