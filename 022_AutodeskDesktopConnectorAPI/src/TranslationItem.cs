using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API.Proxies;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Use this class to instruct the Connector to either download or obtain a url to a translated file.
    /// </summary>
    public class TranslationItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idOfItemToTranslate">The id of the item that you want to get translated.</param>
        /// <param name="translationType">The type of translation to perform.</param>
        /// <param name="customParameters">Custom parameters for the translation, grouped by application type.</param>
        /// <param name="outputFileLocation">If you only want a url to the translated file you can specify null otherwise you specify a location on disk where you would like the translated file to be written. If the directory does not exist it will be created. If a file of the same name already exists it will be overwritten.</param>
        public TranslationItem(ItemId idOfItemToTranslate, string translationType, IEnumerable<KeyValuePair<string, string>> customParameters, string outputFileLocation)
        {
            IdOfItemToTranslate = idOfItemToTranslate;
            TranslationType = translationType;
            CustomParameters = customParameters;
            OutputFileLocation = outputFileLocation;
        }

        /// <summary>
        /// Helper method that returns a new instance of the proxy type associated with this type.
        /// </summary>
        internal Proxies.TranslationItem ToProxy()
        {
            return new Proxies.TranslationItem
            {
                ItemId = IdOfItemToTranslate?.ToProxy(),
                OutputPath = OutputFileLocation,
                TranslationType = TranslationType,
                CustomParameters = CustomParameters?.Select(kvp => new KeyValueProperty{ Key = kvp.Key, Value = kvp.Value }).ToArray()
            };
        }

        /// <summary>
        /// The id of the item that you want to get translated.
        /// </summary>
        public ItemId IdOfItemToTranslate { get; internal set; }

        /// <summary>
        /// The type of translation to perform.
        /// </summary>
        public string TranslationType { get; internal set; }

        /// <summary>
        /// Custom parameters for the translation, grouped by application type.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> CustomParameters { get; internal set; }

        /// <summary>
        /// If you only want a url to the translated file you can specify null otherwise you specify a location on disk where you would like the translated file to be written. If the directory does not exist it will be created. If a file of the same name already exists it will overwritten.
        /// </summary>
        public string OutputFileLocation { get; internal set; }
    }
}
