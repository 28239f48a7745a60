using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using DB = Autodesk.Revit.UI;
using System;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the DockablePane state (IDockablePaneState)
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DockablePaneStateAdapter : RevitAdapter<DB.DockablePaneState>, IDockablePaneState
	{
		private readonly IEnumConverter _enumConverter;

		public DockablePaneStateAdapter(DB.DockablePaneState instance, IEnumConverter enumConverter) : base(instance)
		{
			_enumConverter = enumConverter;
		}
		public DockPosition DockPosition { get { return _enumConverter.Convert<DB.DockPosition, DockPosition>(Instance.DockPosition); } set { Instance.DockPosition = _enumConverter.Convert<DockPosition, DB.DockPosition>(value); } }
		public int MinimumWidth { get => Instance.MinimumWidth; set => Instance.MinimumWidth = value; }
	}
}
