// Stand-in for NGUI (not here): a text label; it keeps its text.
public class UILabel : UIWidget
{
    public string text { get; set; }
}
