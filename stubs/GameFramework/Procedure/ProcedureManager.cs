// Stand-in for the Game Framework's procedure manager (the framework's core library is not here):
// an FSM over the procedures.
using System;
using GameFramework.Fsm;

namespace GameFramework.Procedure
{
    /// <summary>
    /// Runs the procedures as one FSM's states; unlike the framework, Shutdown here gives the
    /// current procedure no OnLeave or OnDestroy.
    /// </summary>
    internal sealed class ProcedureManager : GameFrameworkModule, IProcedureManager
    {
        private Fsm<IProcedureManager> m_Fsm;

        public ProcedureBase CurrentProcedure
        {
            get
            {
                return m_Fsm == null ? null : (ProcedureBase)m_Fsm.CurrentState;
            }
        }

        public void Initialize(ProcedureBase[] procedures)
        {
            m_Fsm = new Fsm<IProcedureManager>(this, procedures);
        }

        public void StartProcedure(Type procedureType)
        {
            Log.Info("Procedure {0}.", procedureType.Name);
            m_Fsm.Start(procedureType);
        }

        public ProcedureBase GetProcedure<T>() where T : ProcedureBase
        {
            return (ProcedureBase)m_Fsm.GetState(typeof(T));
        }

        internal override void Update(float elapseSeconds, float realElapseSeconds)
        {
            m_Fsm.Update(elapseSeconds, realElapseSeconds);
        }

        internal override void Shutdown()
        {
        }
    }
}
