using Autodesk.Extensions;

// ReSharper disable once CheckNamespace

// this is here since a lot of our web apis currently are located in this assembly
namespace Autodesk.Http
    {
    public static class PipelineOptionsExtensions
        {

        public static void AddStandardApigeeFragments(this PipelineOptions oauthOptions)
            {
            oauthOptions.IsNotNull(nameof(oauthOptions));
            oauthOptions.Host.IsNotNull(nameof(oauthOptions.Host));
            // ReSharper disable once NotResolvedInText
            if (oauthOptions.Host.Scheme == null)
                {
                oauthOptions.Host.Scheme = "https";
                }
            if (oauthOptions.Host.Path == null)
                {
                oauthOptions.Host.Path = "authentication/v1/authenticate";
                }
            }


        public static void AddStandardV2ApigeeFragments(this PipelineOptions oauthOptions)
            {
            oauthOptions.IsNotNull(nameof(oauthOptions));
            oauthOptions.Host.IsNotNull(nameof(oauthOptions.Host));
            // ReSharper disable once NotResolvedInText
            if (oauthOptions.Host.Scheme == null)
                {
                oauthOptions.Host.Scheme = "https";
                }
            if (oauthOptions.Host.Path == null)
                {
                oauthOptions.Host.Path = "authentication/v2/token";
                }
            }
        }
    }
