// Stand-in for the Behavior Designer plug-in (not here): a value tasks share by holding the same variable.
namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        /// <summary>
        /// Sets the value; it must be of the variable's type.
        /// </summary>
        public abstract void SetValue(object value);
    }

    public abstract class SharedVariable<T> : SharedVariable
    {
        private T m_Value;

        public T Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public override void SetValue(object value)
        {
            m_Value = (T)value;
        }
    }
}
