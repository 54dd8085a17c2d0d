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

        /// <summary>
        /// The data kept under name, or null.
        /// </summary>
        Variable GetData(string name);

        TData GetData<TData>(string name) where TData : Variable;

        /// <summary>
        /// Keeps data under name, in place of what was there.
        /// </summary>
        void SetData<TData>(string name, TData data) where TData : Variable;
    }
}
