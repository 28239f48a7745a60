/*
 * Tags an enum field with a numeric event ID and a name, storing the name as the inherited string
 * value.
 */
namespace Autodesk.Extensions
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class EventIdAttribute : EnumStringValueAttribute
    {
        public EventIdAttribute(int id, string name) : base(name)
        {
            Id = id;
        }

        public int Id { get; }
        public string Name => Value;
    }
}
