/*
 * Adds two activated sigils and attaches them to two existing cards when the plugin loads. Each
 * Create method builds an AbilityInfo with rulebook text and a pixel icon read from a PNG beside
 * the plugin assembly, registers it through the API's NewAbility, and stores the returned Ability
 * id in a static field on its behaviour class. The Change methods read those static fields, so
 * they must run after both Create methods. BoneHornNEW turns 2 energy into 1 bone.
 * EnergyConduitGood gives 3 energy when its card sits in a conduit circuit, and a per-instance
 * flag that is cleared at turn end limits it to one payout per turn.
 */
using System.Collections.Generic;
using System.IO;
using APIPlugin;
using BepInEx;
using BepInEx.Configuration;
using DiskCardGame;
using Pixelplacement;
using UnityEngine;

namespace VanillaRebalance
{
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    [BepInDependency("cyantist.inscryption.api", BepInDependency.DependencyFlags.HardDependency)]
    public partial class Plugin : BaseUnityPlugin
    {
        // Basic info
        private const string PluginGuid = "lordarel.inscryption.Act2Butitsjust2sigilchanges";
        private const string PluginName = "Fuck";
        private const string PluginVersion = "1.0.99";

        // --- Create BoneHornNEW ability ---
        private APIPlugin.NewAbility CreateBoneHornNEW()
        {
            AbilityInfo info = ScriptableObject.CreateInstance<AbilityInfo>();
            info.powerLevel = 5;
            info.rulebookName = "BoneHornNEW";
            info.rulebookDescription = "Pay 2 Energy for [creature] to grant you 1 Bone.";
            info.metaCategories = new List<AbilityMetaCategory> {
                AbilityMetaCategory.Part1Rulebook,
                AbilityMetaCategory.Part1Modular
            };
            info.activated = true;
            // The folder is found by stripping the assembly's file name from Info.Location, and
            // the Artwork path is appended to it. ReadAllBytes throws if the PNG is absent, which
            // stops the rest of Awake.
            byte[] rawData = File.ReadAllBytes(System.IO.Path.Combine(Info.Location.Replace("DraroVexRebalancedSigils.dll", ""), "Artwork/2Energyfor1Bone.png"));
            // The 2x2 size is only a starting size, since LoadImage resizes the texture to the
            // PNG's own dimensions.
            Texture2D tex = new Texture2D(2, 2); tex.LoadImage(rawData);
            List<Texture> textures = new List<Texture> {
                tex
            };
            // The sprite covers the whole texture, with its pivot at the centre and 100 pixels per
            // world unit.
            info.pixelIcon = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100f);
            NewAbility newAbility = new NewAbility(info, typeof(BoneHornNEW), tex, null);
            // BoneHornNEW's Ability property returns this static field, so the behaviour only
            // reports the right id once this line has run.
            BoneHornNEW.ability = newAbility.ability;
            return newAbility;
        }


        // --- Create EnergyConduitGood ability ---
        private APIPlugin.NewAbility CreateEnergyConduitGood()
        {
            AbilityInfo info = ScriptableObject.CreateInstance<AbilityInfo>();
            info.powerLevel = 5;
            info.rulebookName = "EnergyConduitGood";
            info.rulebookDescription = "If [creature] is part of a Circuit, gain 3 Energy once per turn.";
            info.metaCategories = new List<AbilityMetaCategory> { AbilityMetaCategory.Part1Rulebook, AbilityMetaCategory.Part1Modular };
            info.activated = true;
            byte[] rawData = File.ReadAllBytes(System.IO.Path.Combine(Info.Location.Replace("DraroVexRebalancedSigils.dll", ""), "Artwork/IfInConduitGet3EnergyONCE.png"));
            Texture2D tex = new Texture2D(2, 2); tex.LoadImage(rawData);
            List<Texture> textures = new List<Texture> {
                tex
            };
            info.pixelIcon = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100f);
            NewAbility newAbility = new NewAbility(info, typeof(EnergyConduitGood), tex, null);
            // Other code reads this field. EnergyConduitGood's Ability property returns it, and
            // ChangeEnergyConduit uses it.
            EnergyConduitGood.ability = newAbility.ability;
            return newAbility;
        }

        // --- Give Bone Lord's Horn the BoneHornNEW ability ---
        private void ChangeBoneLordsHorn()
        {
            // The CustomCard is keyed by the card's name and gets a one-item ability list. Because
            // it reads BoneHornNEW.ability, calling it before CreateBoneHornNEW would pass the
            // field's default value.
            new CustomCard("BoneLordsHorn") { abilities = new List<Ability> { BoneHornNEW.ability } };
        }

        // --- Give Energy Conduit the EnergyConduitGood ability ---
        private void ChangeEnergyConduit()
        {
            new CustomCard("EnergyConduit") { abilities = new List<Ability> { EnergyConduitGood.ability } };
        }

        // --- Plugin Awake: register abilities and apply overrides ---
        private void Awake()
        {
            Logger.LogInfo($"Loaded Custom Bone Lord + Energy Circuit");
            // Register our custom abilities first
            CreateBoneHornNEW();
            CreateEnergyConduitGood();

            ChangeBoneLordsHorn();

            ChangeEnergyConduit();
        }
    }

    // New BoneHorn ability: pay 2 energy to gain 1 bone
    public class BoneHornNEW : ActivatedAbilityBehaviour
    {
        public static Ability ability;
        public override Ability Ability { get { return ability; } }
        /// <summary>
        /// The activation costs 2 energy. EnergyConduitGood has no override and keeps the base
        /// class's cost.
        /// </summary>
        protected override int EnergyCost { get { return 2; } }
    
        public override System.Collections.IEnumerator Activate()
        {
            Card.Anim.StrongNegationEffect();
            AudioController.Instance.PlaySound2D("creepy_cue_long_lower", MixerGroup.TableObjectsSFX, 1f, 0.625f, null, null, null, null, false);
            AudioController.Instance.PlaySound2D("creepy_cue_long_lower", MixerGroup.TableObjectsSFX, 1f, 0.625f, null, null, null, null, false);
            // Yielding on AddBones lets the bone finish being added before the short pause that
            // ends the activation.
            yield return ResourcesManager.Instance.AddBones(1);
            yield return new WaitForSeconds(0.1f);
            yield break;
        }
    }

    // New Energy conduit ability: gain 3 energy once per turn if in a circuit
    public class EnergyConduitGood : ActivatedAbilityBehaviour
    {
        /// <summary>
        /// The flag belongs to each card's behaviour instance, so two conduits each keep their own
        /// once-per-turn limit.
        /// </summary>
        public bool HasBeenActivatedthisTurn;

        public static Ability ability;
        public override Ability Ability { get { return ability; } }

        public override bool RespondsToTurnEnd(bool playerTurnEnd)
        {
            // The behaviour responds only when the turn ending is its own side's. For a player
            // card OpponentCard is false, so it responds when playerTurnEnd is true.
            return base.Card != null && base.Card.OpponentCard != playerTurnEnd;
        }

        public override System.Collections.IEnumerator Activate()
        {
            // If the slot is outside a circuit, or the flag is already set, the activation grants
            // nothing.
            if (base.Card.slot.WithinConduitCircuit)
            {
                if (HasBeenActivatedthisTurn == false)
                {
                    Card.Anim.StrongNegationEffect();
                    yield return ResourcesManager.Instance.AddEnergy(3);
                    yield return new WaitForSeconds(0.1f);
                    // The flag is set only after the energy has been added. Any later activation
                    // in the same turn falls through without effect.
                    HasBeenActivatedthisTurn = true;
                }
            }

        }

        public override System.Collections.IEnumerator OnTurnEnd(bool playerTurnEnd)
        {
            // Clearing the flag at the end of its side's turn allows one more payout next turn.
            HasBeenActivatedthisTurn = false;
            yield break;
        }
    }

    // --- Plugin info ---
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "JackalopeSigil";
        public const string PLUGIN_NAME = "JackalopeSigil";
        public const string PLUGIN_VERSION = "1";
    }
}
