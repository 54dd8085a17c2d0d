namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The entity ids: fixed ones for the models that a screen shows one of, and a new one for each
    /// effect or bullet. Battle fighters use their positions (1 to 20), below all of these.
    /// </summary>
    public static class EntityIdManager
    {
        private static int s_SerialId = 10000;

        public static int GetMainSceneLeadModId()
        {
            return 1001;
        }

        public static int GetMainSceneStoryNPC()
        {
            return 1002;
        }

        public static int GetUIPetEntityID()
        {
            return 1003;
        }

        public static int GetGashaponEntityId()
        {
            return 1004;
        }

        public static int GetWorldSceneDec()
        {
            return 1005;
        }

        public static int GetEffectEntityId()
        {
            return ++s_SerialId;
        }

        public static int GetBulletEntityId()
        {
            return ++s_SerialId;
        }
    }
}
