// Stand-in for the Unity engine and its Android bridge, not Unity itself: only the members that this
// project, its example and its tests call. No Java runs: each Java call prints one line instead.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        Android
    }

    public static class Application
    {
        //Not Android until it is set
        public static RuntimePlatform platform { get; set; }
    }

    public class Component
    {
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        private static List<GameObject> _scene = new List<GameObject>();
        private List<Component> _components = new List<Component>();

        public string name;

        public GameObject(string name)
        {
            this.name = name;
            _scene.Add(this);
        }

        //First object in the scene with this name, or null
        public static GameObject Find(string name)
        {
            return _scene.Find(obj => obj.name == name);
        }

        //Takes the object out of the scene
        public static void DestroyImmediate(GameObject obj)
        {
            _scene.Remove(obj);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            this._components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)this._components.Find(component => component is T);
        }

        //Calls the named method, public or not, on each component that has it, as the engine does
        public void SendMessage(string methodName)
        {
            foreach (Component component in this._components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, null);
                }
            }
        }
    }

    public class AndroidJavaObject
    {
        protected string _className = null;

        public AndroidJavaObject(string className)
        {
            this._className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            this.Print(methodName, args);
        }

        //Prints className.methodName(args): a string array as [a, b], a bool as True/False
        protected void Print(string methodName, object[] args)
        {
            string[] shown = Array.ConvertAll(args, arg => arg is string[] items ? "[" + string.Join(", ", items) + "]" : Convert.ToString(arg));
            Console.WriteLine(this._className + "." + methodName + "(" + string.Join(", ", shown) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        //The instance that the static method hands back is an object of this class
        public T CallStatic<T>(string methodName, params object[] args) where T : class
        {
            this.Print(methodName, args);
            return new AndroidJavaObject(this._className) as T;
        }
    }
}
