/*
 * Chooses between the two camera shake strengths, Normal and Hard.
 */
namespace Zalvevex.RPG.GameClient.Behavior
{
    public enum CameraShakeMode
    {
        Normal  = 0, // 非毁灭
        Hard    = 1, // 毁灭
    }
}
