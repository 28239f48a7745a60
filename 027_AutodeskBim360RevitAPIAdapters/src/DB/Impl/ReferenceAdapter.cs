/*
 * Wraps a Revit reference. It returns its points and element ids as new adapters on each read and
 * converts its reference type with EnumConverter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public sealed class ReferenceAdapter : RevitAdapter<RevitDB.Reference>, IReference
    {
        public ReferenceAdapter(RevitDB.Reference instance) : base(instance)
        {
        }

        /// <summary>
        /// Disposal is forwarded to the wrapped Revit reference, so the adapter should not be used
        /// after this.
        /// </summary>
        public void Dispose()
        {
            Instance.Dispose();
        }

        public IXYZ GlobalPoint => new XYZAdapter(Instance.GlobalPoint);

        public IElementId ElementId => new ElementIdAdapter(Instance.ElementId);

        public IElementId LinkedElementId => new ElementIdAdapter(Instance.LinkedElementId);

        public IUV UVPoint => new UVAdapter(Instance.UVPoint);

        public ElementReferenceType ElementReferenceType => EnumConverter.Convert<RevitDB.ElementReferenceType, ElementReferenceType>(Instance.ElementReferenceType);
    }
}
