// Stand-in for NGUI (not here): a bar filled from 0 to 1; it keeps its value.
public class UIProgressBar : UIWidget
{
    private float m_Value;

    public float value
    {
        get
        {
            return m_Value;
        }
        set
        {
            m_Value = value < 0f ? 0f : (value > 1f ? 1f : value);
        }
    }
}
