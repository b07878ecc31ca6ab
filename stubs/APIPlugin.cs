// Stand-in for the game's API plug-in, which both plug-ins name as a dependency; it can't be had here.
using System;
using System.Collections.Generic;
using DiskCardGame;
using UnityEngine;

namespace APIPlugin
{
    public class NewAbility
    {
        public static List<NewAbility> abilities = new List<NewAbility>();
        public Ability ability;
        public AbilityInfo info;
        public Type abilityBehaviour;

        public NewAbility(AbilityInfo info, Type abilityBehaviour, Texture tex, object id)
        {
            // Starts at 1, so that an ability never registered (0) is none of these.
            ability = (Ability)(abilities.Count + 1);
            this.info = info;
            this.abilityBehaviour = abilityBehaviour;
            abilities.Add(this);
        }
    }

    public class CustomCard
    {
        public static List<CustomCard> cards = new List<CustomCard>();
        public string name;
        public List<Ability> abilities;

        public CustomCard(string name)
        {
            this.name = name;
            cards.Add(this);
        }

        // The real API runs this as a patch on the game's card loading; here the host calls it
        // once the plug-ins are loaded.
        public static void ApplyAll()
        {
            foreach (CustomCard card in cards)
            {
                CardLoader.AllData.Find(info => info.name == card.name).abilities = card.abilities;
            }
        }
    }
}
