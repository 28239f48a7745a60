using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Autodesk.Bim360.DesktopConnector.Issues.Internals
{
	internal static class SerializationExtensions
	{
		/// <summary>
		/// Serializes an object into a Json string
		/// </summary>
		/// <remarks>
		/// Serialization requires a serializable object, see details at:
		/// https://devblogs.microsoft.com/dotnet/version-tolerant-serialization-callbacks-and-state/
		/// </remarks>
		/// <typeparam name="T">Type of object to serialize</typeparam>
		/// <param name="toSerialize"></param>
		/// <returns>String of serialized object</returns>
		public static string ToJson<T>(this T toSerialize)
		{
			if (Equals(toSerialize, default(T))) throw new ArgumentNullException(nameof(toSerialize));

			using var stream = new MemoryStream();

			var serializer = new DataContractJsonSerializer(typeof(T));
			serializer.WriteObject(stream, toSerialize);
			var json = stream.ToArray();
			var stringified = Encoding.UTF8.GetString(json, 0, json.Length);
			return stringified;
		}

		/// <summary>
		/// Parses a Json string into an object
		/// </summary>
		/// <remarks>
		/// Deserialization requires a deserializable object, see details at:
		/// https://devblogs.microsoft.com/dotnet/version-tolerant-serialization-callbacks-and-state/
		/// </remarks>
		/// <typeparam name="T">Type of the resulting object</typeparam>
		/// <param name="json"></param>
		/// <returns>Object of type specified</returns>
		public static T ParseJson<T>(this string json)
		{
			var deserializer = new DataContractJsonSerializer(typeof(T));

			using var stream = new MemoryStream();
			var bytes = Encoding.UTF8.GetBytes(json);
			stream.Write(bytes, 0, bytes.Length);
			stream.Position = 0;

			var value = deserializer.ReadObject(stream);
			if (value == null)
			{
				throw new InvalidOperationException("Failed to deserialize object");
			}
			return (T)value;
		}
	}
}
