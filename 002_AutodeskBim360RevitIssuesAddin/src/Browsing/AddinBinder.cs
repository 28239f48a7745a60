using System.Diagnostics.CodeAnalysis;
using CefSharp;
using CefSharp.ModelBinding;
using Newtonsoft.Json;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

[ExcludeFromCodeCoverage]
public class AddinBinder : IBinder
{
    public object Bind(object obj, Type modelType)
    {
        // Javascript callbacks can't be round-tripped through JSON, so use the default binder for them.
        if (modelType == typeof(IJavascriptCallback))
        {
            return BindingOptions.DefaultBinder.Binder.Bind(obj, modelType);
        }

        var objJson = JsonConvert.SerializeObject(obj);
        return JsonConvert.DeserializeObject(objJson, modelType);
    }
}
