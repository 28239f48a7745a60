namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Contains the type of help that is available: None, ContextId, URL, or CHM file.
/// </summary>
public enum ContextualHelpType
{
    /// <summary>
    /// There is no contextual help available.
    /// </summary>
    None = 0,
    
    /// <summary>
    /// There is help available in the form of a string that is similar to a URL.
    /// </summary>
    ContextId = 1,
    
    /// <summary>
    /// There is help available in the form of an URL.
    /// </summary>
    Url = 2,
    
    /// <summary>
    /// There is help available in the form of a CHM file (Windows help file).
    /// </summary>
    ChmFile = 3
}
