/*
 * Holds the account, project, file and optional created-version identifiers of a file, serialized
 * by data contract under lowercase JSON keys.
 */
using System.Runtime.Serialization;

namespace Autodesk.Bim360.DesktopConnector.Issues.Internals
{
    [DataContract]
    public class FilePermanentId
	{
        /// <summary>
        /// Starts the three required ids as empty strings and leaves CreatedVersionUrn null.
        /// </summary>
        public FilePermanentId()
            : this(string.Empty, string.Empty, string.Empty)
        { }

        public FilePermanentId(string accountId, string projectId, string fileUrn, string createdVersionUrn = null)
		{
			AccountId = accountId;
			ProjectId = projectId;
			FileUrn = fileUrn;
			CreatedVersionUrn = createdVersionUrn;
		}

		[DataMember(Name = "accountId")]
		public string AccountId { get; set; }

		[DataMember(Name = "projectId")]
		public string ProjectId { get; set; }

		[DataMember(Name = "fileUrn")]
		public string FileUrn { get; set; }

		[DataMember(Name = "createdVersionUrn")]
		public string CreatedVersionUrn { get; set; }
	}
}
