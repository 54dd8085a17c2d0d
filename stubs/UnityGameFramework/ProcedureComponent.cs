// Stand-in for the Unity Game Framework (not here): the procedure component. The scene gives it
// the procedures' type names and the entrance; it starts the entrance on Start and updates the
// current procedure every frame.
using System;
using GameFramework.Procedure;

namespace UnityGameFramework.Runtime
{
    public sealed class ProcedureComponent : GameFrameworkComponent
    {
        private readonly ProcedureManager m_ProcedureManager = new ProcedureManager();

        /// <summary>
        /// The procedures' type names, as the scene's inspector lists them.
        /// </summary>
        public string[] AvailableProcedureTypeNames = new string[0];

        public string EntranceProcedureTypeName;

        public ProcedureBase CurrentProcedure
        {
            get
            {
                return m_ProcedureManager.CurrentProcedure;
            }
        }

        public T GetProcedure<T>() where T : ProcedureBase
        {
            return (T)m_ProcedureManager.GetProcedure<T>();
        }

        private void Start()
        {
            ProcedureBase[] procedures = new ProcedureBase[AvailableProcedureTypeNames.Length];
            Type entrance = null;
            for (int i = 0; i < procedures.Length; i++)
            {
                Type type = FindType(AvailableProcedureTypeNames[i]);
                procedures[i] = (ProcedureBase)Activator.CreateInstance(type);
                if (AvailableProcedureTypeNames[i] == EntranceProcedureTypeName)
                {
                    entrance = type;
                }
            }

            m_ProcedureManager.Initialize(procedures);
            m_ProcedureManager.StartProcedure(entrance);
        }

        private void Update()
        {
            m_ProcedureManager.Update(UnityEngine.Time.deltaTime, UnityEngine.Time.deltaTime);
        }

        private static Type FindType(string typeName)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }

            throw new GameFramework.GameFrameworkException("Can not find procedure type '" + typeName + "'.");
        }
    }
}
