/// <summary>
/// How CompressUtils packs an archive's content.
/// </summary>
public enum ZipFileCompressFormat : byte
{
    Zlib,
    Gzip,
}
