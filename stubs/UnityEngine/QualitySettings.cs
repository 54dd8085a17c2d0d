// Stand-in for the Unity engine (not here): the graphics quality levels; nothing is drawn here, so
// a change of level is logged.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            Debug.Log("[QualitySettings] SetQualityLevel " + index);
        }
    }
}
