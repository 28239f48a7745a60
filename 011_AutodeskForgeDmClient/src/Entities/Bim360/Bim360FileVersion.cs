/*
 * Extends the generic Version with BIM 360 extraction, process, review and splitting states held
 * as plain strings, plus a nullable revision label and a conforming status.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Bim360
{
    public class Bim360FileVersion: Version
    {
        public string ExtractionState { get; set; }

        public string ProcessState { get; set; }

        public string ReviewState { get; set; }

        public string SplittingState { get; set; }

        public int? RevisionDisplayLabel { get; set; }

        public string ConformingStatus { get; set; }
    }
}
