// Stand-in for ScriptHookRDR2DotNet's RDR2.Native (the game's native functions), so that the script runs without the game.
// Audio, law and freezing record what was last asked in Game.Asked and change nothing else.
namespace RDR2.Native
{
    public static class AUDIO
    {
        public static void SET_AUDIO_FLAG(string flag, bool toggle)
        {
            Game.Asked["SET_AUDIO_FLAG"] = flag + " " + toggle;
        }
    }

    public static class LAW
    {
        public static void _SET_LAW_DISABLED(bool toggle)
        {
            Game.Asked["_SET_LAW_DISABLED"] = toggle.ToString();
        }

        public static void SET_DISABLE_DISTURBANCE_CRIMES(int player, bool toggle)
        {
            Game.Asked["SET_DISABLE_DISTURBANCE_CRIMES"] = player + " " + toggle;
        }
    }

    public static class PLAYER
    {
        public static void CLEAR_PLAYER_WANTED_LEVEL(int player)
        {
            Game.Asked["CLEAR_PLAYER_WANTED_LEVEL"] = player.ToString();
        }

        public static void SET_EVERYONE_IGNORE_PLAYER(int player, bool toggle)
        {
            Game.Asked["SET_EVERYONE_IGNORE_PLAYER"] = player + " " + toggle;
        }
    }

    public static class MISC
    {
        // the game's string hash: Jenkins one-at-a-time over the lower-cased text
        public static uint GET_HASH_KEY(string text)
        {
            uint hash = 0;
            foreach (char c in text.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return hash;
        }
    }

    public static class MAP
    {
        public static bool DOES_BLIP_EXIST(int blip)
        {
            return World.Blips.Exists(b => (int)b == blip && b.Exists);
        }
    }

    public static class ENTITY
    {
        public static void FREEZE_ENTITY_POSITION(int entity, bool toggle)
        {
            Game.Asked["FREEZE_ENTITY_POSITION"] = entity + " " + toggle;
        }
    }
}
