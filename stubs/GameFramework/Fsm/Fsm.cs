// Stand-in for the Game Framework's FSM (the framework's core library is not here): one state at a
// time, entered, updated and left.
using System;
using System.Collections.Generic;

namespace GameFramework.Fsm
{
    /// <summary>
    /// Keeps one state per type and data by name; unlike the framework, a second Start is not
    /// refused and ChangeState logs each change.
    /// </summary>
    internal sealed class Fsm<T> : IFsm<T> where T : class
    {
        private readonly Dictionary<Type, FsmState<T>> m_States = new Dictionary<Type, FsmState<T>>();
        private readonly Dictionary<string, Variable> m_Datas = new Dictionary<string, Variable>();

        public Fsm(T owner, FsmState<T>[] states)
        {
            Owner = owner;
            foreach (FsmState<T> state in states)
            {
                // A repeated state type throws ArgumentException here, where the framework throws
                // GameFrameworkException.
                m_States.Add(state.GetType(), state);
                state.OnInit(this);
            }
        }

        public T Owner { get; private set; }

        public FsmState<T> CurrentState { get; private set; }

        public FsmState<T> GetState(Type stateType)
        {
            FsmState<T> state;
            return m_States.TryGetValue(stateType, out state) ? state : null;
        }

        public Variable GetData(string name)
        {
            Variable data;
            return m_Datas.TryGetValue(name, out data) ? data : null;
        }

        public TData GetData<TData>(string name) where TData : Variable
        {
            return (TData)GetData(name);
        }

        public void SetData<TData>(string name, TData data) where TData : Variable
        {
            m_Datas[name] = data;
        }

        public void Start(Type stateType)
        {
            CurrentState = GetState(stateType);
            if (CurrentState == null)
            {
                throw new GameFrameworkException(string.Format("FSM can not start state '{0}' which is not exist.", stateType.FullName));
            }

            CurrentState.OnEnter(this);
        }

        public void ChangeState(Type stateType)
        {
            FsmState<T> state = GetState(stateType);
            if (state == null)
            {
                throw new GameFrameworkException(string.Format("FSM can not change state to '{0}' which is not exist.", stateType.FullName));
            }

            CurrentState.OnLeave(this, false);
            Log.Info("{0} -> {1}.", CurrentState.GetType().Name, stateType.Name);
            CurrentState = state;
            CurrentState.OnEnter(this);
        }

        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            if (CurrentState != null)
            {
                CurrentState.OnUpdate(this, elapseSeconds, realElapseSeconds);
            }
        }
    }
}
