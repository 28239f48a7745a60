/*
 * Records the calling assembly, method and type for a REST call.
 */
using System;
using System.Reflection;

namespace Autodesk.Http
{
	public interface IRuntimeContext
	{
		AssemblyName CallingAssemblyName { get; set; }
		MethodInfo CallingMethodInfo { get; set; }
		Type CallingType { get; set; }
	}
}
