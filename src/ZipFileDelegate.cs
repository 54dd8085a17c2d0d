/// <summary>
/// Compresses bytes in an archive's format.
/// </summary>
public delegate byte[] ZipFileCompressMethod(byte[] src);

/// <summary>
/// Restores bytes in an archive's format; capacity presizes the output.
/// </summary>
public delegate byte[] ZipFileDecompressMethod(byte[] src, int capacity);
