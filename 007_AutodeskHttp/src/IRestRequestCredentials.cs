using System.Collections.Generic;

namespace Autodesk.Http
{
	public interface IRestRequestCredentials
	{
		/// <summary>
		/// First part of a signing pair of key/secret, meant to be long lived and storable
		/// </summary>
		string Key { get; }
		/// <summary>
		/// Second part of a signing pair of key/secret, meant to be long lived and storable
		/// </summary>
		string Secret { get; }
		/// <summary>
		/// When the context is a resource owner, these are requested scopes for a user or application
		/// </summary>
		ICollection<string>? Scopes { get; }
		/// <summary>
		/// A temporary token meant to be used for a transaction to transmit resources, usually generated on behalf of a resource owner
		/// </summary>
		string? Token { get; }
		/// <summary>
		/// Second part of a signing pair of token/token secret, meant to be short lived and not storable
		/// </summary>
		string? TokenSecret { get; }
	}
}
