/*
 * Exposes a task's serial number and whether it has finished.
 */
namespace GameFramework
{
    internal interface ITask
    {
        int SerialId { get; }
        bool Done { get; }
    }
}
