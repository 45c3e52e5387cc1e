// Stand-in for Unity's player (the Unity engine can't be had here): starts one MonoBehaviour as a scene does,
// calls its Start once, then its Update each frame while Time.time advances by a fixed step, until the given game time.
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;

        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// PlayerLoop BehaviourName [seconds of game time]
        /// </summary>
        public static void Main(string[] args)
        {
            Run(args[0], args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 0f);
        }

        public static void Run(string behaviourName, float seconds)
        {
            var type = Type.GetType(behaviourName, true);
            var behaviour = Activator.CreateInstance(type);
            Call(behaviour, "Start");
            // Each frame adds exactly FrameTime, unlike Unity, where the step varies with frame
            // rate.
            for (Time.time = 0f; Time.time < seconds; Time.time += FrameTime)
            {
                Call(behaviour, "Update");
            }
        }

        private static void Call(object behaviour, string name)
        {
            var method = behaviour.GetType().GetMethod(name, Flags, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(behaviour, null);
            }
        }
    }
}
