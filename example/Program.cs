// The host's part, the mod loader's and the game's: loads both plug-ins, lets the game load its
// cards, starts an encounter and activates the two cards. Arguments: see README.md.
using System;
using APIPlugin;
using DiskCardGame;
using UnityEngine;
using VanillaRebalance;

GameObject host = new GameObject();
host.AddComponent(typeof(OuroNerf.Plugin));
MonoBehaviour plugin = (MonoBehaviour)host.AddComponent(typeof(VanillaRebalance.Plugin));
CustomCard.ApplyAll();
ResourcesManager resources = ResourcesManager.Instance;
SaveManager.SaveFile.ouroborosDeaths = int.Parse(args[0]);
resources.PlayerEnergy = int.Parse(args[1]);

plugin.StartCoroutine(new CardBattleNPC().StartEncounterSequence());
Console.WriteLine($"Encounter started: Ouroboros deaths {SaveManager.SaveFile.ouroborosDeaths}");

PlayableCard horn = new PlayableCard(CardLoader.AllData.Find(info => info.name == "BoneLordsHorn"));
plugin.StartCoroutine(((BoneHornNEW)horn.Behaviours[0]).OnActivatedAbility());
Console.WriteLine($"Bone Lord's Horn: energy {resources.PlayerEnergy}, bones {resources.PlayerBones}");

PlayableCard conduit = new PlayableCard(CardLoader.AllData.Find(info => info.name == "EnergyConduit"));
conduit.slot.WithinConduitCircuit = args.Length > 2 && args[2] == "circuit";
EnergyConduitGood conduitAbility = (EnergyConduitGood)conduit.Behaviours[0];
plugin.StartCoroutine(conduitAbility.OnActivatedAbility());
plugin.StartCoroutine(conduitAbility.OnActivatedAbility());
Console.WriteLine($"Energy Conduit twice: energy {resources.PlayerEnergy}");
