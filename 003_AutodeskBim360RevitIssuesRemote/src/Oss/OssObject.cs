/*
 * Turns a storage object identifier into its bucket key and object name, expecting the fixed
 * prefix followed by "bucket/object". The constructor throws FormatException for input without the
 * prefix, without a slash, or with an empty bucket or object segment, so every instance holds two
 * non-empty strings that never change afterwards.
 */
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Remote.Oss;

/// <summary>
/// Object representation of an OSS object name/urn
/// </summary>
public sealed class OssObject
{
    private const string UrnPrefix = "urn:adsk.objects:os.object:";

    /// <summary>
    /// Constructs a new object storage object
    /// </summary>
    /// <param name="ossUrn">The OSS Urn of the object</param>
    /// <exception cref="FormatException">Throws when the OssUrn is invalid</exception>
    public OssObject(string ossUrn)
    {
        Check.IsNotNullOrWhitespace(ossUrn);
        if (!ossUrn.StartsWith(UrnPrefix))
        {
#pragma warning disable CA1303 // Ignore string literal checks when throwing exceptions
            throw new FormatException($"The OSS Urn should start with '{UrnPrefix}'.");
#pragma warning restore CA1303
        }

        string urn = ossUrn.Replace(UrnPrefix, string.Empty);
        // After the prefix is removed, splitting "bkt/photo.png" gives ["bkt", "photo.png"];
        // everything after the first slash stays in the object name, so "bkt/dir/x" yields ObjectName "dir/x".
        string[] urnParts = urn.Split(new[] { '/' }, 2);
        if (urnParts.Length < 2)
        {
            throw new FormatException($"The number of parts of the OSS Urn {ossUrn} is not correct.");
        }

        // Catches inputs such as "bkt/" or "/photo.png", which split into two parts but leave one
        // of them empty.
        if (string.IsNullOrEmpty(urnParts[0]) || string.IsNullOrEmpty(urnParts[1]))
        {
            throw new FormatException($"One of the parts of the OSS Urn {ossUrn} is empty.");
        }

        BucketKey = urnParts[0];
        ObjectName = urnParts[1];
    }

    /// <summary>
    /// The OSS bucket containing the object
    /// </summary>
    public string BucketKey { get; }

    /// <summary>
    /// The name of the object in the given <see cref="BucketKey"/>
    /// </summary>
    public string ObjectName { get; }
}
