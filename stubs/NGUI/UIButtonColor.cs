// Stand-in for NGUI (not here): a widget that changes with its state; it keeps the state.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public State state { get; private set; }

    public void SetState(State state, bool instant)
    {
        this.state = state;
    }
}
