using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Domain class that retrieves EC2 instance metadata in a fire-and-forget fashion
    /// </summary>
    public static class Ec2Metadata
    {
        private const string NotFound = "NOT-FOUND";

        /// <summary>
        /// Retrieves EC2 metadata in a fire-and-forget fashion
        /// </summary>
        /// <param name="dataId">The id of the EC2 Instance metadata</param>
        /// <returns>The text value of the EC2 instance metadata, or null if the data is NOT-FOUND</returns>
        public static async Task<string> GetMetadata(string dataId)
        {
            var result = await TryGetMetadata(dataId);
            return result == NotFound ? null : result;
        }

        private static async Task<string> TryGetMetadata(string dataId)
        {
            try
            {
                using (WebResponse response = await WebRequest.Create("http://169.254.169.254/latest/meta-data/" + dataId).GetResponseAsync())
                using (var stream = response.GetResponseStream())
                {
                    if (stream != null)
                        using (var sr = new StreamReader(stream))
                        {
                            return await sr.ReadToEndAsync();
                        }

                    return NotFound;
                }
            }
            catch (WebException)
            {
                return NotFound;
            }
            catch (TaskCanceledException)
            {
                return NotFound;
            }
        }

        /// <summary>
        /// Retrieves the current AWS instanceId
        /// </summary>
        /// <returns>The instanceId text, or null if the operation failed or was not performed on an AWS instance</returns>
        public static async Task<string> GetLocalInstanceId() => await GetMetadata("instance-id");
    }
}
