using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using DB = Autodesk.Revit.UI;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the DockablePane Provider (IDockablePaneProvider)
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DockablePaneProviderAdapter : Bim360.RevitAPI.Adapters.RevitAdapter<IDockablePaneProvider>, DB.IDockablePaneProvider
	{
		private readonly IEnumConverter _enumConverter;
		public DockablePaneProviderAdapter(IDockablePaneProvider instance, IEnumConverter enumConverter) : base(instance)
		{
			_enumConverter = enumConverter;
		}
		public void SetupDockablePane(DB.DockablePaneProviderData data)
		{
			Instance.SetupDockablePane(new DockablePaneProviderDataAdapter(data, _enumConverter));
		}
	}
}
