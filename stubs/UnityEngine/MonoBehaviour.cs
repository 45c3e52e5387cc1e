// Stand-in for Unity's MonoBehaviour (the Unity engine can't be had here): the base of the scene scripts that PlayerLoop starts.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}
