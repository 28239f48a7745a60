namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
    /// <summary>
    /// Converts culture codes to ISO 639xx codes used by services.
    /// </summary>
    public interface ICultureCodeConverter
    {
        /// <summary>
        /// Converts a culture code to an ISO 639xx code.
        /// </summary>
        string ToIso639(string languageCode);
    }
}
