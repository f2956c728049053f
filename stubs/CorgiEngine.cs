// Stand-in for the Corgi Engine, which can't be had here: only the Singleton and LevelManager members
// that the menu calls.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.Tools
{
    public class Singleton<T> : MonoBehaviour where T : Component, new()
    {
        static T instance;

        /// <summary>The one instance, made on a new GameObject when there is none.</summary>
        public static T Instance => instance ??= new GameObject(typeof(T).Name).AddComponent<T>();
    }
}

namespace MoreMountains.CorgiEngine
{
    using MoreMountains.Tools;

    public class LevelManager : Singleton<LevelManager>
    {
        public virtual void GotoLevel(string levelName)
        {
            SceneManager.LoadScene(levelName);
        }
    }
}
