using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Scoping body used for logging contextual objects
    /// </summary>
    public class PipelineLogScope : IEnumerable<KeyValuePair<string, object>>
    {
        public static readonly string PipelineNamePropertyName = "PipelineName";

        private readonly string _pipelineName;

        public PipelineLogScope(string pipelineName)
        {
            _pipelineName = pipelineName;
        }

        /// <summary>
        /// Enumerator access to the loggable values
        /// </summary>
        /// <returns></returns>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            //Do not enumerate empty collections
            if (!string.IsNullOrWhiteSpace(_pipelineName))
            {
                yield return new KeyValuePair<string, object>(PipelineNamePropertyName, _pipelineName);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
