// Stand-in for the Unity engine's objects and components: not the engine, only what src/ calls,
// so that the game's scripts run in the console player of stubs/Player.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;
		static readonly List<(Object obj, float time)> later = new();

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)original.Copy();
		}
		internal virtual Object Copy()
		{
			return (Object)MemberwiseClone();
		}
		public static void Destroy(Object obj)
		{
			if( obj is null || obj.destroyed )
			{
				return;
			}
			obj.destroyed = true;
			obj.OnDestroy();
		}
		// Destroys obj once that many seconds of game time have passed.
		public static void Destroy(Object obj, float time)
		{
			later.Add((obj, time));
		}
		internal virtual void OnDestroy()
		{
		}
		// The player calls this once a frame.
		public static void Tick()
		{
			for( int i = later.Count - 1 ; i >= 0 ; i-- )
			{
				var (obj, time) = later[i];
				later[i] = (obj, time - Time.deltaTime);
				if( later[i].time <= 0 )
				{
					later.RemoveAt(i);
					Destroy(obj);
				}
			}
		}
		// As in the engine, a destroyed object equals null and is false as a bool.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.destroyed;
			bool bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		// The objects of the scene now loaded, in the order they were made; prefabs are not in it.
		public static readonly List<GameObject> scene = new();
		// Told of every clone that Instantiate makes.
		public static Action<GameObject> made;
		readonly List<Component> components = new();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public IEnumerable<Component> GetComponents()
		{
			return components;
		}
		internal override Object Copy()
		{
			GameObject clone = new GameObject(name + "(Clone)");
			clone.components.Clear();
			foreach( Component c in components )
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform = clone.GetComponent<Transform>();
			made?.Invoke(clone);
			return clone;
		}
		internal override void OnDestroy()
		{
			scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Object Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = (Material)material.Copy();
			return copy;
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Texture mainTexture;
		public Shader shader;

		// Only "_MainTex" is used.
		public void SetTextureOffset(string name, Vector2 offset)
		{
			mainTextureOffset = offset;
		}
		public void SetTextureScale(string name, Vector2 scale)
		{
			mainTextureScale = scale;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	// There is no art here: nothing is found to load.
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			return null;
		}
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	// The 2D camera maps one screen pixel to one world unit from the bottom-left.
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(position, new Vector3(0, 0, 1));
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}
}
