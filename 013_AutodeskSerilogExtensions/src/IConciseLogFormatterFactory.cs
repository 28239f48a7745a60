using Newtonsoft.Json.Serialization;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Factory for <see cref="IConciseLogFormatter"/>
    /// </summary>
    public interface IConciseLogFormatterFactory
    {
        /// <summary>
        /// Creates <see cref="IConciseLogFormatter"/>. Uses default exception contract resolver.
        /// </summary>
        IConciseLogFormatter Create();

        /// <summary>
        /// Creates <see cref="IConciseLogFormatter"/>
        /// </summary>
        /// <param name="exceptionResolver">Exception contract resolver</param>
        IConciseLogFormatter Create(IContractResolver exceptionResolver);
    }
}
