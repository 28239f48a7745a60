using System.IO;
using System.IO.Compression;
using System.Text;

namespace Autodesk.Bim360.DesktopConnector.Issues.Internals
{
	internal class GenericSerializer : IGenericSerializer
	{
		public string Serialize<T>(T input, bool compress)
		{
			var inputJson = input.ToJson();
			var inputBytes = Encoding.UTF8.GetBytes(inputJson);
			if (compress)
			{
				inputBytes = Compress(inputBytes);
			}
			var outputBase64 = System.Convert.ToBase64String(inputBytes);
			return outputBase64;
		}

		public T Deserialize<T>(string input, bool decompress)
		{
			var outputBytes = System.Convert.FromBase64String(input);
			if (decompress)
			{
				outputBytes = Decompress(outputBytes);
			}
			var outputJson = Encoding.UTF8.GetString(outputBytes);
			var output = outputJson.ParseJson<T>();
			return output;
		}

		/// <summary>
		/// Compresses bytes.
		/// </summary>
		/// <example>
		/// This snippet will show how to convert and restore a string.
		/// <code>
		/// var original = "Here is some data to compress!";
		/// var compressed = Compress(Encoding.UTF8.GetBytes(original));
		/// var decompressed = Encoding.UTF8.GetString(Decompress(compressed));
		/// </code>
		/// </example>
		/// <param name="toCompress"></param>
		/// <param name="compressionLevel">A value indicating whether to emphasize speed or compression efficiency when compressing the data.</param>
		/// <returns>A byte array containing the data after compression</returns>
		private static byte[] Compress(byte[] toCompress, CompressionLevel compressionLevel = CompressionLevel.Optimal)
		{
			using (var inputStream = new MemoryStream(toCompress))
			{
				using (var outputStream = new MemoryStream())
				{
					using (var ds = new DeflateStream(outputStream, compressionLevel))
					{
						inputStream.CopyTo(ds);
					}
					return outputStream.ToArray();
				}
			}
		}

		/// <summary>
		/// Decompresses bytes.
		/// </summary>
		/// <example>
		/// This snippet will show how to convert and restore a string.
		/// <code>
		/// var original = "Here is some data to compress!";
		/// var compressed = Compress(Encoding.UTF8.GetBytes(original));
		/// var decompressed = Encoding.UTF8.GetString(Decompress(compressed));
		/// </code>
		/// </example>
		/// <param name="toDecompress"></param>
		/// <returns>A byte array containing the uncompressed data</returns>
		private static byte[] Decompress(byte[] toDecompress)
		{
			using (var inputStream = new MemoryStream(toDecompress))
			{
				using (var outputStream = new MemoryStream())
				{
					using (var ds = new DeflateStream(inputStream, CompressionMode.Decompress))
					{
						ds.CopyTo(outputStream);
					}
					return outputStream.ToArray();
				}
			}
		}
	}
}
