// Stand-in for NGUI (not here): a panel that draws its widgets at its depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
}
