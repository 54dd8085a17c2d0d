/*
 * The tests round-trip a fixed payload through each CompressUtils codec and through folder
 * archives, comparing the restored bytes with the original. The folder tests write files into a
 * fresh temporary directory, pack it, unpack the result and read entries back by relative path. A
 * file name containing "@" makes packing return null.
 */
using System.IO;
using System.Text;
using Xunit;

namespace GameClient.Tests
{
    public class CompressUtilsTests
    {
        /// <summary>
        /// 5000 repeated 'a' bytes plus "tail" make 5004 bytes of highly repetitive data, so the
        /// zlib output is expected to be shorter than the input.
        /// </summary>
        private static readonly byte[] Raw = Encoding.UTF8.GetBytes(new string('a', 5000) + "tail");

        [Fact]
        public void EachFormatRestoresWhatItCompressedAndLeavesTheCallersStreamOpenWhenAsked()
        {
            Assert.Equal(Raw, CompressUtils.Decompress(CompressUtils.Compress(Raw)));
            Assert.Equal(Raw, CompressUtils.DecompressDeflate(CompressUtils.CompressDeflate(Raw)));
            byte[] zlib = CompressUtils.CompressZlib(Raw);
            Assert.True(zlib.Length < Raw.Length);
            Assert.Equal(Raw, CompressUtils.DecompressZlib(zlib));
            MemoryStream caller = new MemoryStream(zlib);
            // With offset 0 and leaveOpen true, the caller's stream is still readable after
            // decompressing, which CanRead confirms.
            Assert.Equal(Raw, CompressUtils.DecompressZlibStream(caller, 0, true).ToArray());
            Assert.True(caller.CanRead);
        }

        /// <summary>
        /// Two pairings are checked: zlib merging files before compressing, and gzip compressing
        /// each file before merging.
        /// </summary>
        [Theory]
        [InlineData(ZipFileCompressFormat.Zlib, ZipFileCombineType.MergeBeforeCompress)]
        [InlineData(ZipFileCompressFormat.Gzip, ZipFileCombineType.CompressBeforeMerge)]
        public void FolderPacksIntoOneArchiveAndReadsBack(ZipFileCompressFormat format, ZipFileCombineType combine)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllBytes(Path.Combine(dir, "a.txt"), Raw);
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "b.csv"), "1,2,3");

            // Entries are looked up by path relative to the folder with forward slashes, for
            // example "sub/b.csv". A name not in the archive gives null.
            UnZipFile archive = CompressUtils.DecompressZipFile(CompressUtils.CompressZipFile(dir, "*.*", format, combine));

            Assert.Equal(Raw, archive.GetFile("a.txt"));
            Assert.Equal("1,2,3", Encoding.UTF8.GetString(archive.GetFile("sub/b.csv")));
            Assert.Null(archive.GetFile("missing.txt"));
        }

        [Fact]
        public void NameWithTableSeparatorIsRefused()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            // The "@" in the file name is enough for CompressZipFile to return null instead of an
            // archive.
            File.WriteAllText(Path.Combine(dir, "a@b.txt"), "x");

            Assert.Null(CompressUtils.CompressZipFile(dir));
        }
    }
}
