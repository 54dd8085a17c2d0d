// Stand-in for the Game Framework's variables (the framework's core library is not here): a value
// that an FSM keeps by name.
namespace GameFramework
{
    public abstract class Variable
    {
        public abstract object GetValue();

        public abstract void SetValue(object value);
    }

    public abstract class Variable<T> : Variable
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

        public override object GetValue()
        {
            return m_Value;
        }

        public override void SetValue(object value)
        {
            m_Value = (T)value;
        }

        /// <summary>
        /// The value as text.
        /// </summary>
        public override string ToString()
        {
            return m_Value == null ? "<Null>" : m_Value.ToString();
        }
    }
}
