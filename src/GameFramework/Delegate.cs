/*
 * Declares the framework's own callback types: GameFrameworkAction takes zero to three arguments
 * and returns nothing, and GameFrameworkFunc takes zero to three arguments and returns a TResult.
 */
namespace GameFramework
{
    public delegate void GameFrameworkAction();
    public delegate void GameFrameworkAction<in T>(T obj);
    public delegate void GameFrameworkAction<in T1, in T2>(T1 arg1, T2 arg2);
    public delegate void GameFrameworkAction<in T1, in T2, in T3>(T1 arg1, T2 arg2, T3 arg3);
    public delegate TResult GameFrameworkFunc<out TResult>();
    public delegate TResult GameFrameworkFunc<in T, out TResult>(T arg);
    public delegate TResult GameFrameworkFunc<in T1, in T2, out TResult>(T1 arg1, T2 arg2);
    public delegate TResult GameFrameworkFunc<in T1, in T2, in T3, out TResult>(T1 arg1, T2 arg2, T3 arg3);
}
