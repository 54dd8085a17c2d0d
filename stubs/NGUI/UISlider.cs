// Stand-in for NGUI (not here): a slider, a progress bar that the player can drag.
public class UISlider : UIProgressBar
{
}
