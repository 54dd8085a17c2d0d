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
}
