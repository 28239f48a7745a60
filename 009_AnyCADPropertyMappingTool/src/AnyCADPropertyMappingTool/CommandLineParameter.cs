/*
 * Language and format from the command line; both default to empty, not null, when absent.
 */
namespace AnyCADPropertyMappingTool
{
    public class CommandLineParameter
    {
        public string Language { get; set; }
        public string Format { get; set; }
        public CommandLineParameter()
        {
            Language = string.Empty;
            Format = string.Empty;
        }
    }
}
