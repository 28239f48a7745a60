namespace Autodesk.Forge.Dm.Client.Logging
{
    using Autodesk.Extensions;

    public class LoggingIdAttribute : EventIdAttribute
    {
        public static readonly int ForgeDmId = 970_324_526;

        /// <summary>
        /// Create a new annotation for a Logging Id.
        /// </summary>
        /// <param name="value">The textual representation of the Logging id, will be used as the event id name.</param>
        public LoggingIdAttribute(string value)
            : base(ForgeDmId, value)
        {
        }
    }
}
