/*
 * Holds the credentials and the choice of request signer used for authorization; SignerType starts
 * as Null, and assigning CustomSigner also switches it to Custom.
 */
using Autodesk.Extensions;

namespace Autodesk.Http
{
    public class AuthorizationOptions
    {
        public Credentials Credentials { get; set; }
        private IRestRequestSigner _customSigner;
        public RequestSignerType SignerType { get; set; } = RequestSignerType.Null;

        public IRestRequestSigner CustomSigner
        {
            set
            {
                _customSigner = value;
                SignerType = RequestSignerType.Custom;
            }
            get { return _customSigner; }
        }
    }
}
