/*
 * Describes the add-in's per-session state shared across components: the active and overview
 * models, pane and push-pin visibility, filters, view and tolerance settings, and login status. It
 * extends INotifyPropertyChanged so that listeners can observe property changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// Provides basic state for the add-in within a given session.
    /// </summary>
    public interface IApplicationState : INotifyPropertyChanged
    {
        IssueModelProps ActiveModel { get; set; }
        ModelError ActiveModelError { get; set; }
        bool IssuesPaneHidden { get; set; }
        bool OverviewPaneHidden { get; set; }
        bool PushPinsHidden { get; set; }
        string ViewName { get; set; }
        bool IsLoggedIn { get; }
        /// <summary>
        /// Marked CanBeNull, so callers must handle null before dereferencing it.
        /// </summary>
        [CanBeNull]
        IDocument CurrentDocument { get; set; }
        string IssueFilters { get; set; }
        bool ShowMcTrial { get; set; }
        /// <summary>
        /// Selected and overview models are read asynchronously with cancellation but set
        /// synchronously, and the selection is set by permanent identifiers rather than full props.
        /// </summary>
        Task<IEnumerable<RelatedModelProps>> GetSelectedModels(System.Threading.CancellationToken cancellationToken = default(CancellationToken));
        void SetSelectedModels(IEnumerable<PermanentId> selectedModels);
        Task<IssueModelProps> GetOverviewModel(System.Threading.CancellationToken cancellationToken = default(CancellationToken));
        void SetOverviewModel(IssueModelProps overviewModel);
        ToleranceSettings ToleranceSettings { get; set; }
        string[] SelectedStatuses { get; set; }
        ViewSettings ViewSettings { get; set; }
        /// <summary>
        /// Nullable, so readers must handle the case with no value.
        /// </summary>
        DateTimeOffset? LoggedInAt { get; set; }
        bool IsDesktopConnectorAvailable { get; }
        /// <summary>
        /// Holds one of the CreateIssueStatus values for whether issue creation is currently
        /// available.
        /// </summary>
        CreateIssueStatus CreateIssueStatus { get; set; }
        bool IsFedRampEnvironment();
    }
}
