/*
 * Loads as a BepInEx plugin that stores its logger and folder path, then applies every Harmony
 * patch in the assembly; the one patch resets the save file's ouroborosDeaths counter each time
 * CardBattleNPC.StartEncounterSequence returns.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using DiskCardGame;
using GBC;
using HarmonyLib;
using Pixelplacement;
using UnityEngine;

namespace OuroNerf
{
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    [BepInDependency("cyantist.inscryption.api", BepInDependency.DependencyFlags.HardDependency)]

    public class Plugin : BaseUnityPlugin
    {
        private const string PluginGuid = "modmaker.inscryption.ouronerf";
        private const string PluginName = "OuroNerf";
        private const string PluginVersion = "1.0.0";
        public static string Directory;
        internal static new ManualLogSource Log;

        private void Awake()
        {
            Log = base.Logger;
            // Removing the DLL name leaves the folder path; a renamed DLL leaves the full file
            // path unchanged.
            Directory = this.Info.Location.Replace("OuroNerf.dll", "");
            base.Logger.LogInfo($"Loaded OuroNerf!");
            var harmony = new Harmony(PluginGuid);
            // PatchAll finds the nested HarmonyPatch class below, so no separate registration is
            // needed.
            harmony.PatchAll();
        }

        [HarmonyPatch(typeof(CardBattleNPC), nameof(CardBattleNPC.StartEncounterSequence))]
        public class OuroNerf
        {
            [HarmonyPostfix]
            public static void Postfix() 
            {
                // Runs on every encounter start, so deaths counted earlier never carry over into
                // the next battle.
                SaveManager.SaveFile.ouroborosDeaths = 0;
            }
        }
    }
}
