namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// This enum defines whether a UI element should be shown and whether it's enabled.
    /// </summary>
    public enum FeatureAvailability
    {
        /// <summary> Don't show this UI element. </summary>
        Hidden = 0,

        /// <summary> Show this UI element but disable it </summary>
        Disabled = 1,

        /// <summary> Show and allow this UI element to be used </summary>
        Enabled = 2
    }
}
