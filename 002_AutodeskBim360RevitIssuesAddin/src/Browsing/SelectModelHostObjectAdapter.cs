/*
 * Forwards select-model page calls to a SelectModelHostObject, running the token and project
 * lookups on the thread pool.
 */
using CefSharp;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    [ExcludeFromCodeCoverage]
    public class SelectModelHostObjectAdapter : ISelectModelHostObjectAdapter
    {
        readonly SelectModelHostObject _selectModelHostObject;

        public SelectModelHostObjectAdapter(SelectModelHostObject selectModelHostObject)
        {
            _selectModelHostObject = selectModelHostObject;
        }

        public void getToken(IJavascriptCallback callback)
        {
            // Task.Run returns to the caller at once, so the result reaches the page only through
            // the callback; ConfigureAwait(false) avoids resuming on any captured context.
            Task.Run(async () => await _selectModelHostObject.GetToken(callback).ConfigureAwait(false));
        }

        public void getCurrentProject(IJavascriptCallback callback)
        {
            Task.Run(async () => await _selectModelHostObject.GetCurrentProjectAsync(callback).ConfigureAwait(false));
        }

        public void onOpen(string selectedModelData)
        {
            // onOpen and onCancel run synchronously on the calling thread.
            _selectModelHostObject.OnOpen(selectedModelData);
        }

        public void onCancel()
        {
            _selectModelHostObject.OnCancel();
        }
    }
}
