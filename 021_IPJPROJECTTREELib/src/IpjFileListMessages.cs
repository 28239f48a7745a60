/*
 * Lists the message kinds that GetFileListMessage takes; kVaultErrorMessage, value 1, is the only
 * one.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("0AF37DA9-6518-4E26-8434-836D510C414A")]
    public enum IpjFileListMessages
    {
        
        kVaultErrorMessage = 1,
    }
}
