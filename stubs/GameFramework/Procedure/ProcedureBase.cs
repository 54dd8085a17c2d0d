// Stand-in for the Game Framework's procedure base (the framework's core library is not here).
using GameFramework.Fsm;

namespace GameFramework.Procedure
{
    /// <summary>
    /// One stage of the game's flow: a state of the procedure manager's FSM.
    /// </summary>
    public abstract class ProcedureBase : FsmState<IProcedureManager>
    {
    }
}
