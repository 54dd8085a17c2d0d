/// <summary>
/// Whether an archive's files are merged and then compressed as one block, or compressed one by
/// one and then merged.
/// </summary>
public enum ZipFileCombineType : byte
{
    MergeBeforeCompress,
    CompressBeforeMerge,
}
