/*
 * Read-write settings kept for the user: active model, project and model type, push pin
 * visibility, issue filters, associated models, trial flag, tolerance and view settings, and
 * selected statuses. Nullable booleans allow an unset state distinct from false, and the persister
 * is IDisposable.
 */
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence;

// #lizard forgives
public interface IUserDataPersister : IDisposable
{
    string ActiveModelId { get; set; }
    string ActiveProjectId { get; set; }
    ModelType ActiveModelType { get; set; }
    bool? PushpinsHidden { get; set; }
    string IssueFilters { get; set; }
    IEnumerable<PermanentId> AssociatedModels { get; set; }
    bool? ShowMcTrial { get; set; }
    ToleranceSettings ToleranceSettings { get; set; }
    string[] SelectedStatuses { get; set; }
    ViewSettings ViewSettings { get; set; }
}
