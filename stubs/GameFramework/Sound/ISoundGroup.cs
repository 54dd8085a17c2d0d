// Stand-in for the Game Framework (not here): a sound group, whose sounds it can mute together.
namespace GameFramework.Sound
{
    public interface ISoundGroup
    {
        bool Mute { get; set; }
    }
}
