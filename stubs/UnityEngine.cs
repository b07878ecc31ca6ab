// Stand-in for the Unity engine, which can't be had here: components are plain objects,
// and a coroutine runs to its end at once.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object { }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator nested)
                {
                    StartCoroutine(nested);
                }
            }
        }
    }

    public class GameObject : Object
    {
        // As the engine does, creating the component calls its Awake.
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(component, null);
            return component;
        }
    }
}

namespace Pixelplacement
{
    // Stand-in for the engine's tween library; nothing here is called.
    internal class Placeholder { }
}
