/*
 * Contract for a timer helper whose only operation is Interrupt.
 */
namespace Zalvevex.RPG.GameClient
{
    public interface ITimerUtilityHelper
    {
        void Interrupt();
    }
}
