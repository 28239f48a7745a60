namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

using Newtonsoft.Json;

public class ViewableData
{
    /// <summary>
    /// Send from C#, make optional for VS backwards compatibility
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public bool Is3D { get; set; }

    public string Name { get; set; }
    public string ViewableGuid { get; set; }
    public string ViewableId { get; set; }
}
