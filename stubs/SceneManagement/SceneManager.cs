// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity is not available here): the scene is rebuilt through the
// host's scene builder at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestLoadScene(sceneBuildIndex);
        }
    }
}
