// A plain stand-in for Unity's UI, event system and scene manager (not Unity itself): only the
// members that the game's scripts and the example call. It holds no scene content.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
        public GameObject pointerDrag;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static string activeScene = "";
        private static string pendingScene;

        /// <summary>Called once a load has taken effect, to build the new scene's objects.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }

        /// <summary>Takes effect at the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            pendingScene = sceneName;
        }

        /// <summary>The old scene's objects are destroyed, then the new one is active.</summary>
        internal static void ApplyPendingLoad()
        {
            if (pendingScene == null)
            {
                return;
            }
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null).ToList())
            {
                Object.Destroy(root);
            }
            activeScene = pendingScene;
            pendingScene = null;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
