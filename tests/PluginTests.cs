/*
 * Tests for the two plug-ins that drive them as the game would. The constructor loads both
 * plug-ins through AddComponent, which runs their Awake, and then ApplyAll copies the registered
 * abilities onto the game's card data. Each test then builds cards or runs coroutines through the
 * plugin object and checks the static SaveManager and ResourcesManager state. Those are shared
 * statics, so every test that reads them sets them first.
 */
using System;
using APIPlugin;
using DiskCardGame;
using UnityEngine;
using VanillaRebalance;
using Xunit;

public class PluginTests
{
    private readonly ResourcesManager resources = ResourcesManager.Instance;
    private readonly MonoBehaviour plugin;

    // The mod loader's part, then the game's loading of its cards, where the API applies its changes.
    public PluginTests()
    {
        GameObject host = new GameObject();
        host.AddComponent(typeof(VanillaRebalance.Plugin));
        // The plug-in is only a coroutine runner here, and StartCoroutine runs a routine and its
        // nested routines to the end at once, so an assert right after a call sees the final
        // state.
        plugin = (MonoBehaviour)host.AddComponent(typeof(OuroNerf.Plugin));
        // This must follow both AddComponent calls, since it copies the ability lists of the cards
        // registered in Awake onto CardLoader.AllData, which PlayableCard's constructor then
        // reads.
        CustomCard.ApplyAll();
    }

    private static CardInfo Card(string name)
    {
        return CardLoader.AllData.Find(info => info.name == name);
    }

    [Fact]
    public void EncounterStartResetsOuroborosDeaths()
    {
        // Info.Location is the plug-in assembly's path, which lies in the test output folder, so
        // the plug-in's Directory is expected to match AppContext.BaseDirectory.
        Assert.Equal(AppContext.BaseDirectory, OuroNerf.Plugin.Directory);
        SaveManager.SaveFile.ouroborosDeaths = 4;
        plugin.StartCoroutine(new CardBattleNPC().StartEncounterSequence());
        Assert.Equal(0, SaveManager.SaveFile.ouroborosDeaths);
    }

    [Fact]
    public void LoadGivesTheCardsTheNewAbilitiesWithTheirIcons()
    {
        foreach ((string name, Type behaviour) in new[] { ("BoneLordsHorn", typeof(BoneHornNEW)), ("EnergyConduit", typeof(EnergyConduitGood)) })
        {
            Ability ability = Assert.Single(Card(name).abilities);
            NewAbility registered = NewAbility.abilities.Find(a => a.ability == ability);
            Assert.Equal(behaviour, registered.abilityBehaviour);
            Assert.Equal(behaviour.Name, registered.info.rulebookName);
            // The size is read from the sprite's Rect, so this checks the dimensions the plug-in
            // passed to Sprite.Create for each icon.
            Assert.Equal((17f, 17f), (registered.info.pixelIcon.rect.width, registered.info.pixelIcon.rect.height));
        }
    }

    [Fact]
    public void BoneLordsHornTurnsTwoEnergyIntoOneBone()
    {
        var horn = (BoneHornNEW)Assert.Single(new PlayableCard(Card("BoneLordsHorn")).Behaviours);
        resources.PlayerEnergy = 3;
        resources.PlayerBones = 0;
        plugin.StartCoroutine(horn.OnActivatedAbility());
        // From 3 energy, one use leaves 1 energy and 1 bone, so 2 energy bought 1 bone. The second
        // use finds only 1 energy, below the cost, so OnActivatedAbility skips Activate and
        // nothing changes.
        Assert.Equal((1, 1), (resources.PlayerEnergy, resources.PlayerBones));
        plugin.StartCoroutine(horn.OnActivatedAbility());
        Assert.Equal((1, 1), (resources.PlayerEnergy, resources.PlayerBones));
    }

    [Fact]
    public void EnergyConduitGivesThreeEnergyOncePerOwnTurnInACircuit()
    {
        var conduit = (EnergyConduitGood)Assert.Single(new PlayableCard(Card("EnergyConduit")).Behaviours);
        resources.PlayerEnergy = 0;
        plugin.StartCoroutine(conduit.OnActivatedAbility());
        Assert.Equal(0, resources.PlayerEnergy);

        conduit.Card.slot.WithinConduitCircuit = true;
        plugin.StartCoroutine(conduit.OnActivatedAbility());
        plugin.StartCoroutine(conduit.OnActivatedAbility());
        // Two uses inside the circuit give 3 rather than 6, because only the first use in a turn
        // pays out.
        Assert.Equal(3, resources.PlayerEnergy);

        // At a turn end the game runs OnTurnEnd only where the behaviour responds: the owner's.
        Assert.False(conduit.RespondsToTurnEnd(false));
        Assert.True(conduit.RespondsToTurnEnd(true));
        plugin.StartCoroutine(conduit.OnTurnEnd(true));
        plugin.StartCoroutine(conduit.OnActivatedAbility());
        // OnTurnEnd(true) lifts the once-per-turn limit, so the next use adds 3 more: 3 + 3 = 6.
        Assert.Equal(6, resources.PlayerEnergy);
    }
}
