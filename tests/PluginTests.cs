using System;
using APIPlugin;
using DiskCardGame;
using UnityEngine;
using VanillaRebalance;
using Xunit;

public class PluginTests
{
    // The mod loader's part, then the game's loading of its cards, where the API applies its changes.
    private static MonoBehaviour Load()
    {
        GameObject host = new GameObject();
        host.AddComponent(typeof(VanillaRebalance.Plugin));
        MonoBehaviour plugin = (MonoBehaviour)host.AddComponent(typeof(OuroNerf.Plugin));
        CustomCard.ApplyAll();
        return plugin;
    }

    // Makes the named card as the game does, with the behaviour of its one ability.
    private static T Behaviour<T>(string cardName) where T : AbilityBehaviour
    {
        PlayableCard card = new PlayableCard(CardLoader.AllData.Find(info => info.name == cardName));
        return Assert.IsType<T>(Assert.Single(card.Behaviours));
    }

    [Fact]
    public void EncounterStartResetsOuroborosDeaths()
    {
        MonoBehaviour plugin = Load();
        Assert.Equal(AppContext.BaseDirectory, OuroNerf.Plugin.Directory);

        SaveManager.SaveFile.ouroborosDeaths = 4;
        plugin.StartCoroutine(new CardBattleNPC().StartEncounterSequence());

        Assert.Equal(0, SaveManager.SaveFile.ouroborosDeaths);
    }

    [Theory]
    [InlineData("BoneLordsHorn", typeof(BoneHornNEW), "BoneHornNEW")]
    [InlineData("EnergyConduit", typeof(EnergyConduitGood), "EnergyConduitGood")]
    public void LoadGivesTheCardsTheNewAbilitiesWithTheirIcons(string cardName, Type behaviour, string rulebookName)
    {
        Load();

        Ability ability = Assert.Single(CardLoader.AllData.Find(info => info.name == cardName).abilities);
        NewAbility registered = NewAbility.abilities.Find(a => a.ability == ability);
        Assert.Equal(behaviour, registered.abilityBehaviour);
        Assert.Equal(rulebookName, registered.info.rulebookName);
        Assert.True(registered.info.activated);
        Assert.Equal(17f, registered.info.pixelIcon.rect.width);
        Assert.Equal(17f, registered.info.pixelIcon.rect.height);
    }

    [Fact]
    public void BoneLordsHornTurnsTwoEnergyIntoOneBone()
    {
        MonoBehaviour plugin = Load();
        BoneHornNEW horn = Behaviour<BoneHornNEW>("BoneLordsHorn");
        ResourcesManager.Instance.PlayerEnergy = 3;
        ResourcesManager.Instance.PlayerBones = 0;

        plugin.StartCoroutine(horn.OnActivatedAbility());
        Assert.Equal((1, 1), (ResourcesManager.Instance.PlayerEnergy, ResourcesManager.Instance.PlayerBones));

        plugin.StartCoroutine(horn.OnActivatedAbility());
        Assert.Equal((1, 1), (ResourcesManager.Instance.PlayerEnergy, ResourcesManager.Instance.PlayerBones));
    }

    [Fact]
    public void EnergyConduitGivesThreeEnergyOncePerOwnTurnInACircuit()
    {
        MonoBehaviour plugin = Load();
        EnergyConduitGood conduit = Behaviour<EnergyConduitGood>("EnergyConduit");
        ResourcesManager.Instance.PlayerEnergy = 0;
        void Activate() => plugin.StartCoroutine(conduit.OnActivatedAbility());
        // The game's turn end: only a behaviour that responds runs.
        void TurnEnd(bool playerTurnEnd)
        {
            if (conduit.RespondsToTurnEnd(playerTurnEnd))
            {
                plugin.StartCoroutine(conduit.OnTurnEnd(playerTurnEnd));
            }
        }

        Activate();
        Assert.Equal(0, ResourcesManager.Instance.PlayerEnergy);

        conduit.Card.slot.WithinConduitCircuit = true;
        Activate();
        Activate();
        Assert.Equal(3, ResourcesManager.Instance.PlayerEnergy);

        TurnEnd(false);
        Activate();
        Assert.Equal(3, ResourcesManager.Instance.PlayerEnergy);

        TurnEnd(true);
        Activate();
        Assert.Equal(6, ResourcesManager.Instance.PlayerEnergy);
    }
}
