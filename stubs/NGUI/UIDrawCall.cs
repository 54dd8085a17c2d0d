// Stand-in for NGUI (not here): the draw call a panel builds for its widgets. Nothing is drawn,
// so no panel builds one; it only keeps its render queue.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public int renderQueue { get; set; }
}
