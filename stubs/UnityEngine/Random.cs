// Stand-in for Unity's Random (the Unity engine can't be had here).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// A number from 0 to 1.
        /// </summary>
        public static float value
        {
            // Never reaches 1, unlike Unity's Random.value.
            get { return (float)random.NextDouble(); }
        }
    }
}
