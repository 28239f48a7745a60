/*
 * Lists the HRESULTs the project tree library returns for path and file operations. Failure codes
 * have the high bit set and need unchecked casts, because 0x80040200 exceeds int.MaxValue.
 * S_MADE_NAME_UNIQUE has that bit clear, so it counts as success.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[Guid("C2431ED1-5305-42D9-98C4-80F143FF4A87")]
	public enum IpjProjectTreeLibResult
	{
		E_PATH_ALREADY_ADDED = unchecked((int)0x80040200),
		S_MADE_NAME_UNIQUE = 0x00040201,
		E_FILE_ALREADY_EXISTS = unchecked((int)0x80040202),
		E_PATH_RELATIVE = unchecked((int)0x80040203),
		E_PATH_CANONICALIZE = unchecked((int)0x80040204),
		E_PATH_INVALIDCHAR = unchecked((int)0x80040205),
		E_NO_PROJECT_FILE_FOLDER = unchecked((int)0x80040206),
		E_PATH_EXCEEDS_SYSTEM_LENGTH = unchecked((int)0x80040207),
		E_OLD_VERSIONS_PATH = unchecked((int)0x80040208),
		E_PATH_NESTED = unchecked((int)0x80040209),
		/// <summary>
		/// These two codes sit at 0x2A and 0x2B, below the 0x200 range of the others.
		/// </summary>
		E_INVALID_VAULT_PATH = unchecked((int)0x8004002A),
		E_INVALID_FREQ_USED_PATH = unchecked((int)0x8004002B)
	}
}
