// Stand-in for the Unity Game Framework (not here): the Sound component. Its sound groups (the
// scene's Music and SoundEffect among them) keep their mute switch; sounds are art, which is not
// here, so a sound played is logged.
using System.Collections.Generic;
using GameFramework;
using GameFramework.Sound;

namespace UnityGameFramework.Runtime
{
    public sealed class SoundComponent : GameFrameworkComponent
    {
        private readonly Dictionary<string, SoundGroup> m_SoundGroups = new Dictionary<string, SoundGroup>();
        private int m_Serial;

        /// <summary>
        /// The sound group of that name.
        /// </summary>
        public ISoundGroup GetSoundGroup(string soundGroupName)
        {
            SoundGroup soundGroup;
            if (!m_SoundGroups.TryGetValue(soundGroupName, out soundGroup))
            {
                soundGroup = new SoundGroup();
                m_SoundGroups.Add(soundGroupName, soundGroup);
            }

            return soundGroup;
        }

        /// <summary>
        /// Plays the sound in the group and returns its serial id.
        /// </summary>
        public int PlaySound(string soundAssetName, string soundGroupName)
        {
            Log.Info("Play sound '{0}' in '{1}'{2}.", soundAssetName, soundGroupName, GetSoundGroup(soundGroupName).Mute ? " (muted)" : string.Empty);
            return ++m_Serial;
        }

        private sealed class SoundGroup : ISoundGroup
        {
            public bool Mute { get; set; }
        }
    }
}
