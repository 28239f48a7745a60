/*
 * Exposes the add-in's feature flags from the application configuration file as a typed section,
 * and the same objects can also be serialized to JSON. Each property reads and writes through the
 * configuration indexer under the key named in its ConfigurationProperty attribute, so the key and
 * the attribute name must stay the same.
 */
using System.Configuration;

using Newtonsoft.Json;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// Opt-in serialization limits the JSON output to members marked JsonProperty, which keeps the
    /// inherited configuration base members out of it.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class IssuesAddinConfigurationSection : ConfigurationSection
    {
        [JsonProperty]
        [ConfigurationProperty(nameof(FeatureFlags))]
        public FeatureFlagsConfiguration FeatureFlags
        {
            get => (FeatureFlagsConfiguration)this[nameof(FeatureFlags)];
            set => this[nameof(FeatureFlags)] = value;
        }
        [JsonObject(MemberSerialization.OptIn)]
        public class FeatureFlagsConfiguration : ConfigurationElement
        {
            /// <summary>
            /// Both keys come from nameof, so they always equal the attribute names that the
            /// configuration system registers.
            /// </summary>
            private const string Allow2DPushPinsKey = nameof(Allow2DPushPins);
            private const string EnableCreateIssueKey = nameof(EnableCreateIssue);

            [JsonProperty]
            [ConfigurationProperty(nameof(Allow2DPushPins))]
            public bool Allow2DPushPins
            {
                get => (bool)this[Allow2DPushPinsKey];
                set => this[Allow2DPushPinsKey] = value;
            }

            [JsonProperty]
            [ConfigurationProperty(nameof(EnableCreateIssue))]
            public bool EnableCreateIssue
            {
                get => (bool)this[EnableCreateIssueKey];
                set => this[EnableCreateIssueKey] = value;
            }
        }
    }
}
