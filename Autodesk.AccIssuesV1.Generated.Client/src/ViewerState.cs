namespace Autodesk.AccIssuesV1.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ViewerState {
        [Newtonsoft.Json.JsonProperty("globalX", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double GlobalX { get; set; }

        [Newtonsoft.Json.JsonProperty("globalY", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double GlobalY { get; set; }

        [Newtonsoft.Json.JsonProperty("globalZ", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double GlobalZ { get; set; }

        [Newtonsoft.Json.JsonProperty("upX", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double UpX { get; set; }

        [Newtonsoft.Json.JsonProperty("upY", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double UpY { get; set; }

        [Newtonsoft.Json.JsonProperty("upZ", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double UpZ { get; set; }

        [Newtonsoft.Json.JsonProperty("eyeX", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double EyeX { get; set; }

        [Newtonsoft.Json.JsonProperty("eyeY", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double EyeY { get; set; }

        [Newtonsoft.Json.JsonProperty("eyeZ", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double EyeZ { get; set; }

        [Newtonsoft.Json.JsonProperty("targetX", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double TargetX { get; set; }

        [Newtonsoft.Json.JsonProperty("targetY", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double TargetY { get; set; }

        [Newtonsoft.Json.JsonProperty("targetZ", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double TargetZ { get; set; }

        [Newtonsoft.Json.JsonProperty("pivotX", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double PivotX { get; set; }

        [Newtonsoft.Json.JsonProperty("pivotY", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double PivotY { get; set; }

        [Newtonsoft.Json.JsonProperty("pivotZ", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double PivotZ { get; set; }

        [Newtonsoft.Json.JsonProperty("worldUpX", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double WorldUpX { get; set; }

        [Newtonsoft.Json.JsonProperty("worldUpY", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double WorldUpY { get; set; }

        [Newtonsoft.Json.JsonProperty("worldUpZ", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double WorldUpZ { get; set; }

        [Newtonsoft.Json.JsonProperty("aspectRatio", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double AspectRatio { get; set; }

        [Newtonsoft.Json.JsonProperty("isOrthographic", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsOrthographic { get; set; }

        [Newtonsoft.Json.JsonProperty("orthographicHeightOrFieldOfView", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double OrthographicHeightOrFieldOfView { get; set; }
    }
}
