using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;
using System;
using System.Linq;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the PushButtonData
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PushButtonDataAdapter : RevitAdapter<DB.PushButtonData>, IPushButtonData
	{
		public PushButtonDataAdapter(DB.PushButtonData instance) : base(instance)
		{
		}
		public string AvailabilityClassName { get => Instance.AvailabilityClassName; set => Instance.AvailabilityClassName = value; }
		public ImageSource Image { get => Instance.Image; set => Instance.Image = value; }
		public ImageSource LargeImage { get => Instance.LargeImage; set => Instance.LargeImage = value; }
		public string ToolTip { get => Instance.ToolTip; set => Instance.ToolTip = value; }

		public void SetContextualHelp(IContextualHelp contextualHelp)
		{
			if(contextualHelp is null) { throw new ArgumentNullException(nameof(contextualHelp)); }
			Instance.SetContextualHelp(contextualHelp.ToRevit<DB.ContextualHelp>());
		}
	}
}
