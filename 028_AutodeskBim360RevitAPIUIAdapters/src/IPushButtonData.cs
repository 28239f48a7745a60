using System.Windows.Media;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents main interface for push button data.
/// </summary>
public interface IPushButtonData : IRevitAdapter
{
    /// <summary>
    /// The qualified name of the class that derives from the IExternalCommandAvailability interface.
    /// </summary>
    string AvailabilityClassName { get; set; }

    /// <summary>
    /// Gets or sets the file of the command. This can be .bmp, .png, .jpg, or .gif. Total size should be less than 16 MB.
    /// </summary>
    ImageSource Image { get; set; }

    /// <summary>
    /// Gets or sets the file used to specify the image shown in the item as it is added to a UI application (32 pixels by 32 pixels).
    /// </summary>
    ImageSource LargeImage { get; set; }

    /// <summary>
    /// Retrieves the text to display when the mouse hovers over the push button.
    /// </summary>
    string ToolTip { get; set; }

    /// <summary>
    /// Sets the contextual help for the command.
    /// </summary>
    /// <param name="contextualHelp">The new ContextualHelp object to use.</param>
    void SetContextualHelp(IContextualHelp contextualHelp);
}
