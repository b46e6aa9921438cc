// Stand-in for the Unity engine's screen: the size the UI is laid out for.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
