namespace Autodesk.AccIssuesV1.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum Status {
        [System.Runtime.Serialization.EnumMember(Value = @"open")]
        Open = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"pending")]
        Pending = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"in_review")]
        InReview = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"closed")]
        Closed = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"draft")]
        Draft = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"in_progress")]
        InProgress = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"completed")]
        Completed = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"not_approved")]
        NotApproved = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"in_dispute")]
        InDispute = 8,
    }
}
