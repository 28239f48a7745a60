/*
 * Immutable holder for an account id, project id and model URN. The values are stored as given,
 * without validation or null checks.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues
{
    public class PermanentIdTriplet
    {
    	public PermanentIdTriplet(string accountId, string projectId, string modelUrn)
    	{
    		AccountId = accountId;
    		ProjectId = projectId;
    		ModelUrn = modelUrn;
    	}

		public string AccountId { get; }
		public string ProjectId { get; }
		public string ModelUrn { get; }
    }
}
