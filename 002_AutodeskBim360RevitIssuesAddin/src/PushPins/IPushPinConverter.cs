namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinConverter
{
    /// <summary>
    /// Convert JSON from JS world into a managed push pin.
    /// </summary>
    IPushPin PushPinFromJson(string pushPinJson);
}
