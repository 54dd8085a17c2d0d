// Stand-in for the Unity Game Framework (not here): a string variable.
namespace UnityGameFramework.Runtime
{
    public sealed class VarString : GameFramework.Variable<string>
    {
        public static implicit operator VarString(string value)
        {
            VarString varValue = new VarString();
            varValue.Value = value;
            return varValue;
        }

        public static implicit operator string(VarString value)
        {
            return value.Value;
        }
    }
}
