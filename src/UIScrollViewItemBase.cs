using UnityEngine;

/// <summary>
/// Gives a list entry its data for a row of the list.
/// </summary>
public delegate T GetDataByIndex<T>(int index);

/// <summary>
/// The base of an entry of a recycled list: set up once, then given a row to show, and reset
/// when the row leaves it.
/// </summary>
public class UIScrollViewItemBase : MonoBehaviour
{
    /// <summary>
    /// The row the entry shows, or -1.
    /// </summary>
    public int index { get; private set; }

    public virtual void OnInit()
    {
        this.index = -1;
    }

    public virtual void SetData(int index)
    {
        this.index = index;
    }

    public virtual void ResetData(int index)
    {
        this.index = -1;
    }

    /// <summary>
    /// Takes the entry off the list until it is given a row again.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
