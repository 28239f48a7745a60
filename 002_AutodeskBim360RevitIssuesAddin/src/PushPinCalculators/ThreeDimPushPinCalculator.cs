using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPinCalculators
{
    /// <summary>
    /// Calculates <see cref="IPushPin"/> positions for 3D <see cref="IView"/>s.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global", Justification = "This class is constructed through dependency injection.")]
    [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "This class is accessed through dependency injection.")]
    internal class ThreeDimPushPinCalculator
    {
        private readonly IAdapterFactory _adapterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeDimPushPinCalculator"/> class.
        /// </summary>
        /// <param name="adapterFactory">An <see cref="IAdapterFactory"/> that can create entities implementing adapter interfaces.</param>
        public ThreeDimPushPinCalculator(IAdapterFactory adapterFactory)
        {
            _adapterFactory = adapterFactory;
        }

        /// <summary>
        /// Calculates the location of the <see cref="IPushPin"/> in the active document.
        /// </summary>
        /// <param name="pushPin">The <see cref="IPushPin"/> for which to calculate a position.</param>
        /// <returns>The location of the <see cref="IPushPin"/> within the document.</returns>
        public IXYZ CalculatePosition(IPushPin pushPin)
        {
            return _adapterFactory.CreateXYZ(pushPin.Data.Location[0], pushPin.Data.Location[1], pushPin.Data.Location[2]);
        }
    }
}
