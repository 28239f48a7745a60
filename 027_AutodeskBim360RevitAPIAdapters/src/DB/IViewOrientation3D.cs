namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     A stated position and orientation in three-space for view model eye point.
    public interface IViewOrientation3D : IRevitAdapter
    {
        IXYZ EyePosition { get; }

        IXYZ ForwardDirection { get; }

        IXYZ UpDirection { get; }
    }
}
