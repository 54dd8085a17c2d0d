// Stand-in for the Game Framework's finite state machine interface (the framework's core library
// is not here).
namespace GameFramework.Fsm
{
    /// <summary>
    /// A finite state machine whose owner is a T.
    /// </summary>
    public interface IFsm<T> where T : class
    {
        T Owner { get; }

        FsmState<T> CurrentState { get; }
    }
}
