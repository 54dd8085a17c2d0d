// Stand-in for the Unity Game Framework (not here): an int variable.
namespace UnityGameFramework.Runtime
{
    public sealed class VarInt : GameFramework.Variable<int>
    {
        public static implicit operator VarInt(int value)
        {
            VarInt varValue = new VarInt();
            varValue.Value = value;
            return varValue;
        }

        public static implicit operator int(VarInt value)
        {
            return value.Value;
        }
    }
}
