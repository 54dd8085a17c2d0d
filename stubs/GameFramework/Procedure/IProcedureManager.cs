// Stand-in for the Game Framework's procedure manager interface (the framework's core library is
// not here).
namespace GameFramework.Procedure
{
    /// <summary>
    /// Runs the game's procedures, one at a time.
    /// </summary>
    public interface IProcedureManager
    {
        ProcedureBase CurrentProcedure { get; }

        ProcedureBase GetProcedure<T>() where T : ProcedureBase;
    }
}
