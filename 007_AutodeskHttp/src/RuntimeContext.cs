/*
 * Records the assembly, type and method that started a pipeline operation.
 */
using System;
using System.Reflection;

namespace Autodesk.Http;

public class RuntimeContext : IRuntimeContext
{
    public AssemblyName CallingAssemblyName { get; set; }
    
    public MethodInfo CallingMethodInfo { get; set; }
    
    public Type CallingType { get; set; }
}
