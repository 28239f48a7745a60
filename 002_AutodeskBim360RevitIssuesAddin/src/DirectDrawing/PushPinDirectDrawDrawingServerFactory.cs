/*
 * Creates a PushPinDirectDrawDrawingServer for each pin the drawer asks for. The adapter factory,
 * buffer storage factory and enum converter are given once at construction and are passed along
 * with each document and pin.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    [ExcludeFromCodeCoverage]
    public class PushPinDirectDrawDrawingServerFactory : IPushPinDrawingServerFactory
    {
        private readonly IAdapterFactory _adapterFactory;
        private readonly IDrawingBufferStorageFactory _bufferStorageFactory;
        private readonly IEnumConverter _enumConverter;

        public PushPinDirectDrawDrawingServerFactory(IAdapterFactory adapterFactory, IDrawingBufferStorageFactory bufferStorageFactory, IEnumConverter enumConverter)
        {
            _adapterFactory = adapterFactory;
            _bufferStorageFactory = bufferStorageFactory;
            _enumConverter = enumConverter;
        }

        public IPushPinDrawingServer Create(IUIDocument uiDocument, IPushPin pushPin)
        {
            // A null pin is rejected here, so servers built through this factory never take the
            // null-pin path in the server's builder.
            if (pushPin == null)
            {
                throw new ArgumentNullException(nameof(pushPin));
            }

            return new PushPinDirectDrawDrawingServer(_adapterFactory, _bufferStorageFactory, _enumConverter, uiDocument, pushPin);
        }
    }
}
