/*
 * Pairs an item id with a provider id. The one-argument constructor defaults the provider to
 * DesktopConnectorProviderId.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues.Internals
{
	public class PermanentId
	{
		internal const string DesktopConnectorProviderId = "5654d41f-40ca-4746-820c-fe8e9fa605ca";

		/// <summary>
		/// Both ids become empty strings here, and the default provider constant is not applied.
		/// </summary>
		public PermanentId() : this(string.Empty, string.Empty)
		{ }

		public PermanentId(string itemId, string providerId = DesktopConnectorProviderId)
		{
			ItemId = itemId;
			ProviderId = providerId;
		}

		public string ItemId { get; set; }
		public string ProviderId { get; set; }
	}
}
