// Stand-in for Unity's Time (the Unity engine can't be had here): the game time that PlayerLoop advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
    }
}
