using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using DB = Autodesk.Revit.UI;
using System;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for TemporaryGraphicsManagerData.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class TemporaryGraphicsCommandDataAdapter : Bim360.RevitAPI.Adapters.RevitAdapter<DB.TemporaryGraphicsCommandData>, ITemporaryGraphicsCommandData
	{
		public TemporaryGraphicsCommandDataAdapter(DB.TemporaryGraphicsCommandData instance) : base(instance)
		{
		}
		public IDocument Document { get => new DocumentAdapter(Instance.Document); }
		public int Index => Instance.Index;
	}
}
