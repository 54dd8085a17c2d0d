using System.Collections.Generic;

/// <summary>
/// An archive read back by CompressUtils.DecompressZipFile: its files by name.
/// </summary>
public class UnZipFile
{
    private readonly ZipFileHeader m_Header;
    private readonly List<ZipFileEntry> m_Entries;
    private readonly ZipFileDecompressMethod m_DecompressMethod;

    public UnZipFile(ZipFileHeader header, List<ZipFileEntry> entries, ZipFileCompressMethod compressMethod, ZipFileDecompressMethod decompressMethod)
    {
        m_Header = header;
        m_Entries = entries;
        m_DecompressMethod = decompressMethod;
    }

    /// <summary>
    /// The bytes of the file at this relative path ('/' separated), or null if the archive has
    /// none. Files compressed one by one are restored here.
    /// </summary>
    public byte[] GetFile(string fileName)
    {
        foreach (ZipFileEntry entry in m_Entries)
        {
            if (entry.name == fileName)
            {
                if (m_Header.combineType == ZipFileCombineType.CompressBeforeMerge)
                {
                    return m_DecompressMethod(entry.data, 0);
                }

                return entry.data;
            }
        }

        return null;
    }
}
