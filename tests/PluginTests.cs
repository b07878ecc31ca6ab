using System;
using DiskCardGame;
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void EncounterStartResetsOuroborosDeaths()
    {
        var plugin = (MonoBehaviour)new GameObject().AddComponent(typeof(OuroNerf.Plugin));
        Assert.Equal(AppContext.BaseDirectory, OuroNerf.Plugin.Directory);

        SaveManager.SaveFile.ouroborosDeaths = 4;
        plugin.StartCoroutine(new CardBattleNPC().StartEncounterSequence());

        Assert.Equal(0, SaveManager.SaveFile.ouroborosDeaths);
    }
}
