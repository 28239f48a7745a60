using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	/// <summary>
	/// Wrapper class for the original CoClass.
	/// </summary>
	[ComImport]
	[Guid("6DD0B929-30BB-11D4-9D02-00C04F8EFDB5")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("IPJPROJECTTREELib._IIpjProjectTreeCtrlEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class IpjProjectTreeCtrlClass : IIpjProjectTreeCtrl, IpjProjectTreeCtrl, _IIpjProjectTreeCtrlEvents_Event
	{
		#region IIpjProjectTreeCtrl Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public extern virtual void Save();

		/// <param name="bAllowCancel"> [in,optional] </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public extern virtual bool CanClose([In, Optional, DefaultParameterValue(true)] bool bAllowCancel);

		#endregion
	}
}
