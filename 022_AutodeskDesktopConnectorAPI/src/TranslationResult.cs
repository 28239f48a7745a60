using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Contains the url and/or the local path of the translated item.
    /// </summary>
    public class TranslationResult
    {
        internal TranslationResult(Proxies.TranslationResult proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            TranslatedItemId = new ItemId(proxy.ItemId);
            Result = proxy.ItemResult.FromProxy();
            TranslatedFileLocation = proxy.LocalPath;
        }

        /// <summary>
        /// The id of the item that represents the derivative that resulted from the translation request.
        /// </summary>
        public ItemId TranslatedItemId { get; internal set; }

        /// <summary>
        /// The result class for the item
        /// </summary>
        public Result Result { get; internal set; }

        /// <summary>
        /// The location at which the translated file was written.
        /// </summary>
        public string TranslatedFileLocation { get; internal set; }
    }
}
