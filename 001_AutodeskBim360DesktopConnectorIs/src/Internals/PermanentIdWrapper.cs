/*
 * Wraps a FilePermanentId with a type tag for data-contract serialization under the keys type and
 * pid.
 */
using System.Runtime.Serialization;

namespace Autodesk.Bim360.DesktopConnector.Issues.Internals
{
    [DataContract]
    internal class PermanentIdWrapper
	{
		internal const string FilePermanentIdType = "urn:pid:file:1";

        private string _type = FilePermanentIdType;

        public PermanentIdWrapper()
        { }

        public PermanentIdWrapper(FilePermanentId pId)
        {
            PId = pId;
        }

		[DataMember(Name = "type")]
        public string Type { get => _type; set => _type = FilePermanentIdType; }

		[DataMember(Name = "pid")]
		public FilePermanentId PId { get; set; }
	}
}
