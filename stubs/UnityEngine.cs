// Stand-in for the Unity engine, which can't run here: only what the game's code calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
  public class Object {
    public string name;
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
  }

  public class MonoBehaviour : Component {
    // runs the routine through at once
    public void StartCoroutine(IEnumerator routine) {
      while (routine.MoveNext()) {
        if (routine.Current is WaitForSeconds w) {
          // Blocks the calling thread for the wait, whereas Unity suspends the coroutine and
          // resumes it on a later frame.
          Thread.Sleep((int)(w.seconds * 1000));
        }
      }
    }
  }

  public record WaitForSeconds(float seconds);

  public class GameObject : Object {
    private List<Component> components = new List<Component>();
    public Transform transform;
    public bool activeSelf = true;

    public GameObject(string name) {
      this.name = name;
      transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() {
      T c = new T { gameObject = this, name = name };
      components.Add(c);
      return c;
    }

    // calls that method on the object's scripts
    public void SendMessage(string method) {
      foreach (Component c in components) {
        // Only non-public methods are found here, while Unity also calls public ones.
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
      }
    }
  }

  public class Transform : Component {
    public List<Transform> children = new List<Transform>();

    /// <summary>
    /// The transform stays in its old parent's list, unlike Unity, which moves it.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);

    public Transform Find(string name) => children.Find(t => t.name == name);
  }

  public class Sprite : Object {}

  public class AudioClip : Object {}

  public class AudioSource : Component {
    public void PlayOneShot(AudioClip clip) => System.Console.WriteLine("sound: " + clip.name);
  }

  public record struct Color(float r, float g, float b);

  public static class Mathf {
    public static int Abs(int value) => System.Math.Abs(value);
  }

  public static class Debug {
    public static void Log(object message) => System.Console.WriteLine(message);

    public static void LogWarning(object message) => System.Console.WriteLine(message);
  }

  // no art or sound ships: a blank asset named by its path
  public static class Resources {
    public static T Load<T>(string path) where T : Object, new() => new T { name = path };
  }
}

namespace UnityEngine.UI {
  public class Graphic : Component {
    public Color color;
  }

  public class Text : Graphic {
    public string text;
  }

  public class Image : Graphic {
    public Sprite sprite;
  }
}
