/*
 * Round-trips one object through Newtonsoft.Json using the settings the serialization provider
 * creates. It checks the enum, Maybe and Urn converters on the way out and on the way back in. The
 * expected text shows camel-cased property names and null for an empty Maybe.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Json;
using Autodesk.Extensions.Json.Converters;
using Autodesk.Extensions.Json.Serialization;
using Newtonsoft.Json;

namespace Tests.Extensions;

public class JsonTests
{
    public enum Shade { [JsonEnumString("dark-blue")] DarkBlue, LightGreen }

    public class Doc
    {
        [JsonConverter(typeof(JsonEnumStringConverter))] public Shade Shade { get; set; }
        [JsonConverter(typeof(JsonEnumStringConverter))] public Shade? Other { get; set; }
        [JsonConverter(typeof(JsonMaybeConverter))] public Maybe<string> Note { get; set; }
        /// <summary>
        /// Never assigned, so it stays an empty Maybe and is written as null.
        /// </summary>
        [JsonConverter(typeof(JsonMaybeConverter))] public Maybe<string> Empty { get; set; }
        public Urn Item { get; set; }
    }

    [Fact]
    public void ConvertersWriteAndReadBack()
    {
        var settings = new JsonSerializationSettingsProvider().CreateSerializerSettings();
        var doc = new Doc { Shade = Shade.DarkBlue, Other = Shade.LightGreen, Note = "n".ToMaybe(), Item = Urn.FromString("urn:a:b?v=1") };

        var json = JsonConvert.SerializeObject(doc, settings);

        // Shade is written as its JsonEnumString label; LightGreen has no label and is written by
        // name.
        Assert.Equal("{\"shade\":\"dark-blue\",\"other\":\"LightGreen\",\"note\":\"n\",\"empty\":null,\"item\":\"urn:a:b?v=1\"}", json);
        var back = JsonConvert.DeserializeObject<Doc>(json, settings);
        Assert.Equal((Shade.DarkBlue, Shade.LightGreen, "n", false), (back.Shade, back.Other.Value, back.Note.Value, back.Empty.HasValue));
        Assert.Equal(doc.Item, back.Item);
        // A JSON null for the nullable enum reads back as null, not as a default member.
        Assert.Null(JsonConvert.DeserializeObject<Doc>("{\"other\":null}", settings).Other);
    }
}
