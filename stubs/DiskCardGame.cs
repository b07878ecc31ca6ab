// Stand-in for the card game itself, which can't be had here.
using System.Collections;

namespace DiskCardGame
{
    public class SaveFile
    {
        public int ouroborosDeaths;
    }

    public static class SaveManager
    {
        public static SaveFile SaveFile = new SaveFile();
    }

    public class CardBattleNPC
    {
        public IEnumerator StartEncounterSequence()
        {
            yield break;
        }
    }
}

namespace GBC
{
    // Nothing here is called; the type only lets the plug-ins' using compile.
    internal class Placeholder { }
}
