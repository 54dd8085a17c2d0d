/// <summary>
/// One file of an archive: its table entry "name@index@offset@length" and its bytes.
/// </summary>
public class ZipFileEntry
{
    private string m_RawInfo;

    public string name;
    public int index;
    public int length;
    public byte[] data;

    public string RawInfo
    {
        get
        {
            return m_RawInfo;
        }
        set
        {
            m_RawInfo = value;
            string[] parts = value.Split('@');
            name = parts[0];
            index = int.Parse(parts[1]);
            length = int.Parse(parts[3]);
        }
    }
}
