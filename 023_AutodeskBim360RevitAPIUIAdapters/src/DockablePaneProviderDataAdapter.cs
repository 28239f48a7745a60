using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using DB = Autodesk.Revit.UI;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the DockablePane Provider (IDockablePaneProvider) Data
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DockablePaneProviderDataAdapter : RevitAdapter<DB.DockablePaneProviderData>, IDockablePaneProviderData
	{
		private readonly IEnumConverter _enumConverter;
		public DockablePaneProviderDataAdapter(DB.DockablePaneProviderData instance, IEnumConverter enumConverter) : base(instance)
		{
			_enumConverter = enumConverter;
		}
		public IContextualHelp ContextualHelp { get => new ContextualHelpAdapter(Instance.ContextualHelp); set => Instance.ContextualHelp = value?.ToRevit<DB.ContextualHelp>(); }
		public FrameworkElement FrameworkElement { get => Instance.FrameworkElement; set => Instance.FrameworkElement = value; }
		public IDockablePaneState InitialState { get => new DockablePaneStateAdapter(Instance.InitialState, _enumConverter); set => Instance.InitialState = value?.ToRevit<DB.DockablePaneState>(); }
		public bool VisibleByDefault { get => Instance.VisibleByDefault; set => Instance.VisibleByDefault = value; }
	}
}
