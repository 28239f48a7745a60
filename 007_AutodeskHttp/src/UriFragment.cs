/*
 * Settable pieces of a URI, used for PipelineOptions.Host.
 */
namespace Autodesk.Http;

public class UriFragment
{
    private int? _port;

    public string Scheme { get; set; }

    public string Host { get; set; }

    public int? Port
    {
        get => _port;
        // A port of -1 is stored as null, so both mean no port.
        set => _port = value.HasValue && value.Value == -1 ? null : value;
    }

    public string Path { get; set; }

    public string Query { get; set; }
}
