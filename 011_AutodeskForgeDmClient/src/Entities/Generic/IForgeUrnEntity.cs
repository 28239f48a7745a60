namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    /// <summary>
    /// An entity whose id is a data-management URN.
    /// </summary>
    public interface IForgeUrnEntity
    {
        ForgeDmUrn Urn { get; }
    }
}
