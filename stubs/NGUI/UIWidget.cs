// Stand-in for NGUI (not here): the base of every drawn widget.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}
