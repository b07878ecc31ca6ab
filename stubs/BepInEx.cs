// Stand-in for BepInEx, the mod loader that starts the plug-ins; it can't be had here.
using System;
using System.Reflection;
using BepInEx.Logging;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string Name;

        /// <summary>
        /// This stub keeps only the name and ignores the guid and version, whereas BepInEx's
        /// attribute also stores them.
        /// </summary>
        public BepInPlugin(string guid, string name, string version)
        {
            Name = name;
        }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency }

        public BepInDependency(string guid, DependencyFlags flags) { }
    }

    public class PluginInfo
    {
        public string Location;
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        public PluginInfo Info { get; }
        protected ManualLogSource Logger { get; }

        protected BaseUnityPlugin()
        {
            Info = new PluginInfo { Location = GetType().Assembly.Location };
            Logger = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName)
        {
            this.sourceName = sourceName;
        }

        public void LogInfo(object data)
        {
            Console.WriteLine($"[Info: {sourceName}] {data}");
        }
    }
}

namespace BepInEx.Configuration
{
    internal class Placeholder { }
}
