/// <summary>
/// A number that a button carries, set in the prefab, to tell its handler which one it is: the
/// framework's UIIntKey under the name the screens use.
/// </summary>
public class UIIntKey : UnityGameFramework.Runtime.UIIntKey
{
}
