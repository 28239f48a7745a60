namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO
{
    /// <summary>
    /// Why the active model could not be loaded, as shown by the page.
    /// </summary>
    public class ModelError
    {
        public ModelError(string type, string message)
        {
            Type = type;
            Message = message;
        }

        public string Type { get; }

        public string Message { get; }
    }
}
