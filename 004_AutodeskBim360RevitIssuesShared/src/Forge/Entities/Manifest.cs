/*
 * Serializable holder for a URN and its encoded form, both settable.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
    [Serializable]
    public class Manifest
    {
        public string EncodedUrn { get; set; }
        public string Urn { get; set; }
    }
}
