// Stand-in for the Unity engine's UnityEngine.Object: only the members the project calls.
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // The object is gone: inactive, out of the frame loop and false as a bool.
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
                return;
            gameObject.SetActive(false);
            Engine.objects.Remove(gameObject);
            foreach (Component component in gameObject.components)
                component.destroyed = true;
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }
    }
}
