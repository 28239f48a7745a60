/*
 * Color exposing its channels and transparency as uint getters. It is IDisposable, so its owner
 * disposes it.
 */
using System;
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IColorWithTransparency : IRevitAdapter, IDisposable
    {
        uint GetTransparency();
        uint GetRed();
        uint GetGreen();
        uint GetBlue();
    }
}
