// Stand-in for the card game itself, which can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using APIPlugin;
using UnityEngine;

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

    public enum Ability { }

    public enum AbilityMetaCategory { Part1Rulebook, Part1Modular }

    public enum MixerGroup { TableObjectsSFX }

    public class AbilityInfo : ScriptableObject
    {
        public int powerLevel;
        public string rulebookName;
        public string rulebookDescription;
        public List<AbilityMetaCategory> metaCategories;
        public bool activated;
        public Sprite pixelIcon;
    }

    public class CardInfo : ScriptableObject
    {
        public List<Ability> abilities;
    }

    public static class CardLoader
    {
        public static List<CardInfo> AllData = new List<CardInfo> {
            new CardInfo { name = "BoneLordsHorn" },
            new CardInfo { name = "EnergyConduit" }
        };
    }

    public class ResourcesManager
    {
        public static ResourcesManager Instance = new ResourcesManager();
        public int PlayerEnergy;
        public int PlayerBones;

        public IEnumerator AddBones(int amount)
        {
            PlayerBones += amount;
            yield break;
        }

        public IEnumerator AddEnergy(int amount)
        {
            PlayerEnergy += amount;
            yield break;
        }
    }

    public class AudioController
    {
        public static AudioController Instance = new AudioController();

        /// <summary>
        /// This stub plays nothing, whereas the game's audio controller plays the named sound.
        /// </summary>
        public void PlaySound2D(string sound, MixerGroup group, float volume, float skipToTime, object option1, object option2, object option3, object option4, bool looping) { }
    }

    public class CardAnimationController
    {
        /// <summary>
        /// No animation runs in this stub, whereas the game plays the card's negation effect here.
        /// </summary>
        public void StrongNegationEffect() { }
    }

    public class CardSlot
    {
        public bool WithinConduitCircuit;
    }

    public class PlayableCard
    {
        public CardAnimationController Anim = new CardAnimationController();
        public CardSlot slot = new CardSlot();
        public bool OpponentCard;
        public List<AbilityBehaviour> Behaviours = new List<AbilityBehaviour>();

        public PlayableCard(CardInfo info)
        {
            foreach (NewAbility registered in NewAbility.abilities.FindAll(a => info.abilities.Contains(a.ability)))
            {
                AbilityBehaviour behaviour = (AbilityBehaviour)Activator.CreateInstance(registered.abilityBehaviour);
                behaviour.Card = this;
                Behaviours.Add(behaviour);
            }
        }
    }

    public abstract class AbilityBehaviour : MonoBehaviour
    {
        public abstract Ability Ability { get; }
        public PlayableCard Card { get; set; }

        public virtual bool RespondsToTurnEnd(bool playerTurnEnd)
        {
            return false;
        }

        public virtual IEnumerator OnTurnEnd(bool playerTurnEnd)
        {
            yield break;
        }
    }

    public abstract class ActivatedAbilityBehaviour : AbilityBehaviour
    {
        protected virtual int EnergyCost { get { return 0; } }

        public abstract IEnumerator Activate();

        // Run by the game when the player activates the ability: the cost is paid first, and
        // nothing happens without the energy for it.
        public IEnumerator OnActivatedAbility()
        {
            if (ResourcesManager.Instance.PlayerEnergy >= EnergyCost)
            {
                ResourcesManager.Instance.PlayerEnergy -= EnergyCost;
                yield return Activate();
            }
        }
    }
}

namespace GBC
{
    internal class Placeholder { }
}
