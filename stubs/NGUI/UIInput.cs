// Stand-in for NGUI (not here): a text input; it keeps what was typed.
public class UIInput : UIWidget
{
    private string m_Value = string.Empty;

    public string value
    {
        get
        {
            return m_Value;
        }
        set
        {
            m_Value = value ?? string.Empty;
        }
    }

    public bool isSelected { get; set; }

    /// <summary>
    /// Sets the text; notify would tell the input's change listeners, which nothing here has.
    /// </summary>
    public void Set(string value, bool notify = true)
    {
        this.value = value;
    }
}
