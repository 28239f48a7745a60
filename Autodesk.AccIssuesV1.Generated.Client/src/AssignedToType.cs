namespace Autodesk.AccIssuesV1.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum AssignedToType {
        [System.Runtime.Serialization.EnumMember(Value = @"user")]
        User = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"company")]
        Company = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"role")]
        Role = 2,
    }
}
