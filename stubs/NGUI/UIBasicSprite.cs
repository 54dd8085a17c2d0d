// Stand-in for NGUI (not here): a widget drawn from an image; it keeps its effect (the project's
// grey-out effect among them).
public class UIBasicSprite : UIWidget
{
    public enum EffectType
    {
        None,
        Grayscale,
    }

    public EffectType effectType { get; set; }
}
