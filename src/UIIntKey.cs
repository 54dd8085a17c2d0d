using UnityEngine;

/// <summary>
/// A number that a button carries, set in the prefab, to tell its handler which one it is.
/// </summary>
public class UIIntKey : MonoBehaviour
{
    public int Key;
}
