namespace InventorApprentice
{
    /// <summary>
    /// The apprentice server: the active design project and the help system. ApprenticeSrvComponent creates it.
    /// </summary>
    public interface ApprenticeServerComponent
    {
        DesignProjectManager DesignProjectManager { get; }
        HelpManager HelpManager { get; }
    }
}
