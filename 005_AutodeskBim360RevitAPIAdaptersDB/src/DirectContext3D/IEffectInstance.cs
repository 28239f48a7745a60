namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Interface for EffectInstance class
    /// </summary>
    public interface IEffectInstance : IRevitAdapter
    {
        bool	IsValid();
    }
}
