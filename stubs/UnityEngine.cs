// Stand-in for the Unity engine: only what the scripts and the example call.
namespace UnityEngine;

public class Component {
	public GameObject gameObject;
	public Transform transform => GetComponent<Transform>();
	public Renderer renderer => GetComponent<Renderer>();
	public Collider collider => GetComponent<Collider>();
	public AudioSource audio => GetComponent<AudioSource>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public Camera camera => GetComponent<Camera>();
	public GUITexture guiTexture => GetComponent<GUITexture>();
	public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// Removes the whole GameObject from the scene at once, whereas Unity's Destroy on a component
	/// removes only that component, at the end of the frame.
	/// </summary>
	public static void Destroy(Component obj) => GameObject.scene.Remove(obj.gameObject);
}

public class GameObject : Component {
	public static List<GameObject> scene = new List<GameObject>();
	public List<Component> components = new List<Component>();
	public string name;
	public string tag;

	public GameObject(string name){
		gameObject = this;
		this.name = name;
		AddComponent<Transform>();
		scene.Add(this);
	}

	public static GameObject Find(string name) => scene.Find(o => o.name == name);

	public T AddComponent<T>() where T : Component, new(){
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
	List<Transform> children = new List<Transform>();
	public void SetParent(Transform parent) => parent.children.Add(this);
	public Transform GetChild(int index) => children[index];
	public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
	public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {}
public class Animator : Behaviour {}
public class Collider : Behaviour {}

public class Renderer : Behaviour {
	public string sortingLayerName;
}

public class SpriteRenderer : Renderer {
	public Sprite sprite;
}

public class ParticleSystem : Renderer {
	public void Play(){}
}

public class AudioSource : Behaviour {
	public int plays;
	public void Play() => plays++;
}

public class GUITexture : Behaviour {
	public Rect pixelInset;
}

public struct Rect {
	public float width;
}

public class Sprite {
	public Bounds bounds;
}

public struct Bounds {
	public Vector3 extents;
}

public class Camera : Behaviour {
	/// <summary>
	/// Looks the camera up by the name "Main Camera", whereas Unity finds the camera tagged
	/// MainCamera.
	/// </summary>
	public static Camera main => GameObject.Find("Main Camera").camera;
	public Ray ScreenPointToRay(Vector2 point) => new Ray{origin = new Vector3(point.x / 100, point.y / 100, 0)};
}

public struct Vector2 {
	public float x, y;
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion {
	public Vector3 forward;
	public static Quaternion LookRotation(Vector3 forward) => new Quaternion{forward = forward};
}

public struct Ray {
	public Vector3 origin;
	public Vector3 GetPoint(float distance) => new Vector3(origin.x, origin.y, origin.z + distance);
}

public struct RaycastHit {
	public Collider collider;
}

public static class Physics {
	/// <summary>
	/// Ignores the ray's direction and picks the first enabled collider within 0.5 of the origin in
	/// x and y, unlike Unity's cast along the ray.
	/// </summary>
	public static bool Raycast(Ray ray, out RaycastHit hit){
		hit = new RaycastHit{collider = GameObject.scene.Select(o => o.collider).FirstOrDefault(c => c != null && c.enabled
			&& Math.Abs(c.transform.position.x - ray.origin.x) <= 0.5f && Math.Abs(c.transform.position.y - ray.origin.y) <= 0.5f)};
		return hit.collider != null;
	}
}

public enum KeyCode { None, Escape }
public enum TouchPhase { Began, Moved }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

public static class Input {
	public static Touch[] touches = new Touch[0];
	public static KeyCode keyDown;
	public static int touchCount => touches.Length;
	public static Touch GetTouch(int index) => touches[index];
	public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public static class Screen {
	public static int width => 800;
	public static int height => 480;
}

public static class Application {
	public static void LoadLevel(int index) => GameObject.scene.Clear();
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
}
