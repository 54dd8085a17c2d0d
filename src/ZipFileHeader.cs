/// <summary>
/// The fixed header at the start of an archive made by CompressUtils.CompressZipFile.
/// </summary>
public class ZipFileHeader
{
    /// <summary>
    /// Bytes the header takes: Int16 version, two format bytes and five Int32 values.
    /// </summary>
    public const int SIZE_OF_HEADER = 24;

    public short version;
    public ZipFileCompressFormat compressFormat;
    public ZipFileCombineType combineType;
    public int nameLen;
    public int rawNameLen;
    public int contentLen;
    public int rawContentLen;
    public int checksum;
}
