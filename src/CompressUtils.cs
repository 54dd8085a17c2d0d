/*
 * Wraps the Gzip, Deflate and Zlib streams of Ionic.Zlib as byte-array compress and decompress
 * pairs, and builds a single-buffer archive format on top of them. CompressZipFile reads all
 * matching files under a directory and joins their bytes. It then writes a header and a name
 * table, and compresses the content with the chosen format, either per file or once for the merged
 * block. DecompressZipFile reads the header back, picks the matching method pair, unpacks the
 * table and content, and slices the content into ZipFileEntry items in table order for an
 * UnZipFile. The decompressors read in 4 KB chunks and take a capacity hint for their output.
 */
using UnityEngine;
using System.IO;
using Ionic.Zlib;
using System.Collections.Generic;
using GameFramework;
using System.Text;
using System;

/// <summary>
/// 压缩工具
/// </summary>
public class CompressUtils
{
    /***********************Gzip压缩***********************/
    #region Gzip压缩

    /// <summary>
    /// Gzip压缩
    /// </summary>
    public static byte[] Compress(byte[] _srcByte)
    {
        MemoryStream ms = new MemoryStream();
        // leaveOpen is true, so closing the GZipStream, which writes the final block and trailer,
        // leaves ms open to be read back. Reading before Close would miss the end of the data.
        GZipStream gzip = new GZipStream(ms, CompressionMode.Compress, true);
        gzip.Write(_srcByte, 0, _srcByte.Length);
        gzip.Close();
        // Writing left the position at the end, so the stream is rewound before its bytes are
        // copied out.
        ms.Seek(0, SeekOrigin.Begin);
        byte[] results = new byte[ms.Length];
        ms.Read(results, 0, results.Length);
        ms.Close();
        return results;
    }

    /// <summary>
    /// Gzip解压
    /// </summary>
    public static byte[] Decompress(byte[] _srcByte, int _capacity = 0)
    {
        MemoryStream ms = new MemoryStream(_srcByte);
        GZipStream gzip = new GZipStream(ms, CompressionMode.Decompress);

        // Data is read 4 KB per pass until Read returns 0, and the output stream grows as needed.
        byte[] buffer = new byte[1024 * 4];
        // _capacity only preallocates the output. With 0 the stream grows from empty, while
        // DecompressZipFile passes the known raw length to avoid regrowth.
        MemoryStream outBuffer = new MemoryStream(_capacity);
        int readCount = 0;
        while ((readCount = gzip.Read(buffer, 0, buffer.Length)) > 0)
        {
            outBuffer.Write(buffer, 0, readCount);
        }

        gzip.Close();
        ms.Close();

        outBuffer.Seek(0, SeekOrigin.Begin);
        byte[] results = new byte[outBuffer.Length];
        outBuffer.Read(results, 0, results.Length);
        outBuffer.Close();

        buffer = null;
        return results;
    }

    #endregion
    /***********************Deflate压缩***********************/
    #region Deflate压缩

    /// <summary>
    /// Deflate压缩
    /// </summary>
    public static byte[] CompressDeflate(byte[] _srcByte)
    {
        MemoryStream ms = new MemoryStream();
        // Produces raw deflate data with no gzip header or trailer, so only DecompressDeflate can
        // read it back.
        DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress, true);
        ds.Write(_srcByte, 0, _srcByte.Length);
        ds.Close();
        ms.Seek(0, SeekOrigin.Begin);
        byte[] results = new byte[ms.Length];
        ms.Read(results, 0, results.Length);
        ms.Close();
        return results;
    }

    /// <summary>
    /// Deflate解压
    /// </summary>
    public static byte[] DecompressDeflate(byte[] _srcByte, int _capacity = 0)
    {
        MemoryStream ms = new MemoryStream(_srcByte);
        DeflateStream ds = new DeflateStream(ms, CompressionMode.Decompress);

        byte[] buffer = new byte[1024 * 4];
        MemoryStream outBuffer = new MemoryStream(_capacity);
        int readCount = 0;
        while ((readCount = ds.Read(buffer, 0, buffer.Length)) > 0)
        {
            outBuffer.Write(buffer, 0, readCount);
        }

        ds.Close();
        ms.Close();

        outBuffer.Seek(0, SeekOrigin.Begin);
        byte[] results = new byte[outBuffer.Length];
        outBuffer.Read(results, 0, results.Length);
        outBuffer.Close();

        buffer = null;
        return results;
    }

    #endregion
    /***********************Zlib压缩***********************/
    #region Zlib压缩

    /// <summary>
    /// Zlib压缩
    /// </summary>
    public static byte[] CompressZlib(byte[] _srcByte)
    {
        MemoryStream ms = new MemoryStream();
        // Zlib framing adds a two-byte header and an Adler-32 trailer around the deflate data. It
        // is not interchangeable with the Gzip or raw Deflate output above.
        ZlibStream ds = new ZlibStream(ms, CompressionMode.Compress, true);
        ds.Write(_srcByte, 0, _srcByte.Length);
        ds.Close();
        ms.Seek(0, SeekOrigin.Begin);
        byte[] results = new byte[ms.Length];
        ms.Read(results, 0, results.Length);
        ms.Close();
        return results;
    }

    /// <summary>
    /// Zlib解压
    /// </summary>
    public static byte[] DecompressZlib(byte[] _srcByte, int _capacity = 0)
    {
        MemoryStream ms = new MemoryStream(_srcByte);
        // leaveOpen is false, so the wrapper MemoryStream created here is closed once decoding
        // ends.
        return DecompressZlib(ms, _capacity, false);
    }

    /// <summary>
    /// Zlib解压
    /// </summary>
    public static byte[] DecompressZlib(Stream stream, int capacity = 0, bool leaveOpen = true)
    {
        MemoryStream resultStream = DecompressZlibStream(stream, capacity, leaveOpen);
        // ToArray copies every written byte regardless of the current position, so no rewind is
        // needed first.
        byte[] results = resultStream.ToArray();
        resultStream.Close();
        return results;
    }

    public static MemoryStream DecompressZlibStream(Stream stream, int capacity = 0, bool leaveOpen = true)
    {
        // The stream is decoded from byte 0 whatever its current position, so it must be seekable.
        stream.Seek(0, SeekOrigin.Begin);
        ZlibStream decompressionStream = new ZlibStream(stream, CompressionMode.Decompress, leaveOpen);

        byte[] buffer = new byte[1024 * 4];
        MemoryStream outBuffer = new MemoryStream(capacity);
        int readCount = 0;
        while ((readCount = decompressionStream.Read(buffer, 0, buffer.Length)) > 0)
        {
            outBuffer.Write(buffer, 0, readCount);
        }

        decompressionStream.Close();
        // When leaveOpen is false, the caller's stream is closed here and cannot be used
        // afterwards.
        if (!leaveOpen)
        {
            stream.Close();
        }

        // The result is returned rewound to 0, and the caller owns it and must close it, as
        // DecompressZlib does.
        outBuffer.Seek(0, SeekOrigin.Begin);
        buffer = null;
        return outBuffer;
    }

    #endregion

    /// <summary>
    /// Archive layout: a 24-byte header (Int16 version, two format bytes, five Int32 values) is
    /// followed by the Zlib-compressed file table and then the content. Every entry in the table is
    /// "name@index@offset@length", and entries are separated by '%'.
    /// </summary>
    public static byte[] CompressZipFile(string dirPath, string searchPattern = "*.*", 
        ZipFileCompressFormat compressFormat = ZipFileCompressFormat.Zlib,
        ZipFileCombineType combineType = ZipFileCombineType.MergeBeforeCompress)
    {
        // The trailing separator is trimmed so that dirPath plus one separator matches each file's
        // prefix exactly. For example, "root/" and the file "root/a/b.txt" give the name
        // "a/b.txt".
        if (dirPath.Length > 0 && dirPath[dirPath.Length - 1] == Path.DirectorySeparatorChar)
        {
            dirPath = dirPath.Substring(0, dirPath.Length - 1);
        }

        // This choice applies only to the content, because the name table is always compressed
        // with Zlib.
        ZipFileCompressMethod compressMethod = CompressZlib;
        if(compressFormat == ZipFileCompressFormat.Gzip)
        {
            compressMethod = Compress;
        }
        // The search is recursive, and the order GetFiles returns sets each entry's index and
        // offset. An empty directory yields an empty table and empty content, but a header is
        // still written.
        var srcFiles = Directory.GetFiles(dirPath, searchPattern, SearchOption.AllDirectories);
        var srcStream = new MemoryStream();
        var offset = 0;
        var rawLength = 0;
        var compressLength = 0;
        var fileInfo = string.Empty;

        for (int index = 0; index < srcFiles.Length; index++)
        {
            var srcName = srcFiles[index];
            var fileName = srcName.Replace(dirPath + Path.DirectorySeparatorChar, string.Empty);
            if(Path.DirectorySeparatorChar != '/')
            {
                // Backslashes become '/', so stored names look the same whatever platform packed
                // them.
                fileName = fileName.Replace(Path.DirectorySeparatorChar, '/');
            }
            // '@' and '%' are the table's delimiters, so such a name aborts the whole pack and
            // returns null.
            if(fileName.Contains("@") || fileName.Contains("%"))
            {
                Log.Error("ZipFile file name can not contain : @ or % char.");
                srcStream.Close();
                return null;
            }
            var content = File.ReadAllBytes(srcName);
            // rawLength adds up the uncompressed sizes in both modes and becomes the header's
            // rawContentLen.
            rawLength += content.Length;
            // In CompressBeforeMerge, each file is compressed on its own, so the offset and length
            // in the table describe its compressed piece.
            if (combineType == ZipFileCombineType.CompressBeforeMerge)
            {
                content = compressMethod(content);
            }
            srcStream.Write(content, 0, content.Length);
            //文件名字@Index@Offset@Length
            fileInfo += fileName + "@" + index + "@" + offset + "@" + content.Length + "%";
            offset += content.Length;
        }

        //去掉结尾%
        if(fileInfo.EndsWith("%"))
        {
            fileInfo = fileInfo.Substring(0, fileInfo.Length - 1);
        }
        var fileInfoBytes = Encoding.UTF8.GetBytes(fileInfo);
        var fileInfoBytesCompress = CompressZlib(fileInfoBytes);
        var srcContent = srcStream.ToArray();
        var content2 = srcContent;
        if(combineType == ZipFileCombineType.MergeBeforeCompress)
        {
            // MergeBeforeCompress compresses the whole joined block once, using the chosen format.
            content2 = compressMethod(srcContent);
        }
        compressLength = content2.Length;
        srcStream.Close();

        var fileHeader = new ZipFileHeader();
        fileHeader.version = 1;
        fileHeader.compressFormat = compressFormat;
        fileHeader.combineType = combineType;
        fileHeader.nameLen = fileInfoBytesCompress.Length;
        fileHeader.rawNameLen = fileInfoBytes.Length;
        fileHeader.contentLen = compressLength;
        fileHeader.rawContentLen = rawLength;
        fileHeader.checksum = 0;

        var dstStream = new MemoryStream();
        var writer = new BinaryWriter(dstStream);
        // The field order written here must match the reads in DecompressZipFile exactly.
        writer.Write(fileHeader.version);
        writer.Write((byte)fileHeader.compressFormat);
        writer.Write((byte)fileHeader.combineType);
        writer.Write(fileHeader.nameLen);
        writer.Write(fileHeader.rawNameLen);
        writer.Write(fileHeader.contentLen);
        writer.Write(fileHeader.rawContentLen);
        writer.Write(fileHeader.checksum);
        writer.Write(fileInfoBytesCompress);
        writer.Write(content2);
        writer.Flush();

        // The writer leaves the position at the end, so the stream is rewound before the archive
        // is copied out.
        dstStream.Seek(0,SeekOrigin.Begin);
        var ret = new byte[dstStream.Length];
        dstStream.Read(ret, 0, ret.Length);

        dstStream.Close();
        writer.Close();

        return ret;
    }

    public static UnZipFile DecompressZipFile(byte[] src)
    {
        var srcStream = new MemoryStream(src);
        var reader = new BinaryReader(srcStream);
        var fileHeader = new ZipFileHeader();
        // The header fields are read in the same order and with the same widths that
        // CompressZipFile wrote them.
        fileHeader.version = reader.ReadInt16();
        fileHeader.compressFormat = (ZipFileCompressFormat)reader.ReadByte();
        fileHeader.combineType = (ZipFileCombineType)reader.ReadByte();
        fileHeader.nameLen = reader.ReadInt32();
        fileHeader.rawNameLen = reader.ReadInt32();
        fileHeader.contentLen = reader.ReadInt32();
        fileHeader.rawContentLen = reader.ReadInt32();
        fileHeader.checksum = reader.ReadInt32();

        // The format is checked before anything else is read. An unknown value logs an error and
        // returns null.
        if(fileHeader.compressFormat != ZipFileCompressFormat.Zlib 
                && fileHeader.compressFormat != ZipFileCompressFormat.Gzip)
        {
            Log.Error("ZipFile Unknown Compress Method. method : " + fileHeader.compressFormat);
            srcStream.Close();
            reader.Close();
            return null;
        }
        // Zlib is the default pair. The chosen pair is also handed to UnZipFile at the end.
        ZipFileDecompressMethod decompressMethod = DecompressZlib;
        ZipFileCompressMethod compressMethod = CompressZlib;
        if (fileHeader.compressFormat == ZipFileCompressFormat.Gzip)
        {
            decompressMethod = Decompress;
            compressMethod = Compress;
        }

        var fileNameBytes = reader.ReadBytes(fileHeader.nameLen);
        // The content length is whatever remains after the header and table, not the header's
        // contentLen, so any trailing bytes are included. This relies on SIZE_OF_HEADER equalling
        // the bytes the header reads consumed.
        var contentLength = (int)(srcStream.Length - ZipFileHeader.SIZE_OF_HEADER - fileHeader.nameLen);
        var fileContentBytes = reader.ReadBytes(contentLength);
        reader.Close();
        srcStream.Close();
        
        byte[] fileNameBytesDecompress = null;
        byte[] fileContentBytesDecompress = null;
        // The packer always writes the table with Zlib, whatever the content format.
        fileNameBytesDecompress = DecompressZlib(fileNameBytes, fileHeader.rawNameLen);
        // Merged content is decompressed with rawContentLen as the capacity hint. In
        // CompressBeforeMerge the stored bytes are kept as they are, so each entry's data holds
        // that file's own compressed bytes.
        if (fileHeader.combineType == ZipFileCombineType.MergeBeforeCompress)
        {
            fileContentBytesDecompress = decompressMethod(fileContentBytes, fileHeader.rawContentLen);
        }
        else
        {
            fileContentBytesDecompress = fileContentBytes;
        }

        //文件名字@Index@Offset@Length
        var fileInfoStr = Encoding.UTF8.GetString(fileNameBytesDecompress);
        // RemoveEmptyEntries makes an empty table yield zero entries.
        var fileInfos = fileInfoStr.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
        var entrys = new List<ZipFileEntry>();
        var dstStream = new MemoryStream(fileContentBytesDecompress);
        var r2 = new BinaryReader(dstStream);
        for (int i = 0; i < fileInfos.Length; i++)
        {
            var entry = new ZipFileEntry();
            entry.RawInfo = fileInfos[i];
            // entry.index is read right after RawInfo is assigned and must equal the entry's
            // position (0, 1, 2 and so on). A mismatch discards every entry and returns null.
            if(entry.index != i)
            {
                Log.Error("ZipFile ZipFileEntry index not equal : " + entry.index + " != " + i + " , fileName : " + entry.name);
                r2.Close();
                dstStream.Close();
                entrys.Clear();
                entrys = null;
                return null;
            }
            // The data is read one entry after another and the table's offsets are not consulted,
            // so content order must follow table order. BinaryReader.ReadBytes returns fewer bytes
            // at the end of the stream rather than throwing.
            entry.data = r2.ReadBytes(entry.length);
            entrys.Add(entry);
        }

        r2.Close();
        dstStream.Close();

        // UnZipFile receives the header, the entries and the method pair matching the archive's
        // format.
        var unzipFile = new UnZipFile(fileHeader, entrys, compressMethod, decompressMethod);
        return unzipFile;
    }
}
