using System.Windows.Media;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents main interface for push button.
/// </summary>
public interface IPushButton
{
    /// <summary>
    /// Indicates whether this button is enabled at the time of item data processing and whether it can be clicked by the user, displayed in the UI application now.
    /// </summary>
    bool Enabled { get; set; }

    /// <summary>
    /// The button text as displayed to the end user in a UI application.
    /// </summary>
    string ItemText { get; set; }
    
    /// <summary>
    /// Retrieves the text to display when the mouse hovers over the push button.
    /// </summary>
    string ToolTip { get; set; }

    /// <summary>
    /// Gets the file of the command. This can be .bmp, .png, .jpg, or .gif.
    /// </summary>
    ImageSource Image { get; set; }

    /// <summary>
    /// Gets or sets the write-only file property used to specify the image shown in the item as it is added to a UI application (32 pixels by 32 pixels).
    /// </summary>
    ImageSource LargeImage { get; set; }
    
    /// <summary>
    /// Returns an object containing the contextual help for the command.
    /// </summary>
    /// <returns>A contextual help object for the push button.</returns>
    IContextualHelp GetContextualHelp();
    
    /// <summary>
    /// Sets the contextual help for the command.
    /// </summary>
    /// <param name="contextualHelp">The new ContextualHelp object to use.</param>
    void SetContextualHelp(IContextualHelp contextualHelp);
}
