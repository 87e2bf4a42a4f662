// Stand-in for the Unity engine's player, not the engine: it builds the game's scenes in code
// with blank placeholder prefabs (no art, nothing drawn), runs the frames and takes typed taps.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Object = UnityEngine.Object;

public static class Player
{
	public static string sceneName;
	static readonly HashSet<MonoBehaviour> awoken = new(), started = new();

	public static void Main()
	{
		GameObject.made = o => { if( o.GetComponent<AudioSource>() ) Console.WriteLine("sound " + o.name); };
		Load("main");
		string line;
		while( (line = Console.ReadLine()) != null && line.Trim() != "quit" )
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch( w.FirstOrDefault() + w.Length )
			{
			case "tap3":
				Tap("Fire1", float.Parse(w[1]), float.Parse(w[2]));
				break;
			case "flag3":
				Tap("Fire2", float.Parse(w[1]), float.Parse(w[2]));
				break;
			case "wait2":
				Frames(int.Parse(w[1]));
				break;
			case "show1":
				Show();
				break;
			default:
				Console.WriteLine("commands: tap X Y, flag X Y, wait N, show, quit");
				break;
			}
		}
	}

	////////////////////////////////////////////////////////
	//	Scenes: every object of the old one goes, static fields stay
	////////////////////////////////////////////////////////
	public static void Load(string name)
	{
		foreach( GameObject o in GameObject.scene.ToList() )
		{
			Object.Destroy(o);
		}
		awoken.Clear();
		started.Clear();
		sceneName = name;
		SceneManager.pending = null;
		Console.WriteLine("scene " + name);
		switch( name )
		{
		case "main":
			Script<main_program>();
			return;
		case "title":
			Script<TitleMain>();
			Script<DispTitle>().TITLE_Prefab = Prefab("TITLE_Prefab");
			break;
		case "game":
			Script<gameMain>();
			Script<Bomber>();
			DispMainSc main = Script<DispMainSc>();
			main.Front_Prefab = Prefabs("Front_Prefab", 20);
			main.MAINSC_Prefab = Prefab("MAINSC_Prefab");
			main.explosionPrefab = Prefab("explosionPrefab");
			main.CountexplosionPrefab = Prefab("CountexplosionPrefab");
			main.Parts01_Prefab = Prefab("Parts01_Prefab");
			main.Gray_Prefab = Prefab("Gray_Prefab");
			main.Mask_Prefab = Prefab("Mask_Prefab");
			main.VIDEO_Prefab = VideoPrefab();
			main.Video_Clip = Clips();
			DispSelectSc select = Script<DispSelectSc>();
			select.Menu_Prefab = Prefab("Menu_Prefab");
			select.Stage_Prefab = Prefabs("Stage_Prefab", 4);
			break;
		case "gallery":
			Script<GalleryMain>();
			DispGallerySc gallery = Script<DispGallerySc>();
			gallery.BG_Prefab = Prefab("BG_Prefab");
			gallery.VIDEO_Prefab = VideoPrefab();
			gallery.Stage_Prefab = Prefabs("Stage_Prefab", 20);
			gallery.MiniGall_Prefab = Prefab("MiniGall_Prefab");
			gallery.Video_Clip = Clips();
			break;
		}
		GameSound sound = Script<GameSound>();
		sound.BGM_Prefab = Sounds<GameBGM_CODE>();
		sound.SE_Prefab = Sounds<GameSE_CODE>();
		sound.Voice_Prefab = Sounds<GameVOICE_CODE>();
		Script<system>().FadePrefab = Prefab("FadePrefab");
		Script<TouchFunc>().camerawork = new GameObject("Camera").AddComponent<Camera>();
	}
	static T Script<T>() where T : MonoBehaviour, new()
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
	// A prefab is an asset, not an object of the scene.
	static GameObject Asset(string name)
	{
		GameObject asset = new GameObject(name);
		GameObject.scene.Remove(asset);
		return asset;
	}
	static GameObject Prefab(string name)
	{
		GameObject prefab = Asset(name);
		prefab.AddComponent<Renderer>();
		return prefab;
	}
	static GameObject[] Prefabs(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Prefab(name + i)).ToArray();
	}
	static GameObject VideoPrefab()
	{
		GameObject prefab = Prefab("VIDEO_Prefab");
		prefab.AddComponent<VideoPlayer>();
		return prefab;
	}
	static VideoClip[] Clips()
	{
		return Enumerable.Range(0, 4).Select(i => new VideoClip { name = "Video_Clip" + i }).ToArray();
	}
	// One sound prefab for each code but the last, the _MAX count.
	static GameObject[] Sounds<T>() where T : struct, Enum
	{
		return Enum.GetNames<T>()[..^1].Select(n => { GameObject s = Asset(n); s.AddComponent<AudioSource>(); return s; }).ToArray();
	}

	////////////////////////////////////////////////////////
	//	Frames: Awake for new scripts, Start before the first Update, then Update for each
	////////////////////////////////////////////////////////
	public static void Frame()
	{
		List<MonoBehaviour> scripts = GameObject.scene.SelectMany(o => o.GetComponents()).OfType<MonoBehaviour>().ToList();
		// Awake runs here at the start of the first frame after a script is made, in the same
		// frame as its Start. Unity instead calls Awake as soon as the object is made or
		// instantiated, so code that reads another script's Awake result right after creating it
		// sees it later here.
		foreach( MonoBehaviour s in scripts.Where(awoken.Add).ToList() )
		{
			Call(s, "Awake");
		}
		foreach( MonoBehaviour s in scripts.Where(started.Add).ToList() )
		{
			Call(s, "Start");
		}
		// Update goes to every script on every object in the scene, because this stub has no
		// enabled or active state. Unity skips disabled scripts and scripts on inactive objects.
		foreach( MonoBehaviour s in scripts )
		{
			Call(s, "Update");
		}
		Object.Tick();
		if( SceneManager.pending != null )
		{
			Load(SceneManager.pending);
		}
	}
	// As the engine does, an exception is printed and the frame goes on.
	static void Call(MonoBehaviour script, string method)
	{
		try
		{
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}
		catch( TargetInvocationException e )
		{
			Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({script.GetType().Name}.{method})");
		}
	}
	public static void Frames(int count)
	{
		for( int i = 0 ; i < count ; i++ )
		{
			Frame();
		}
	}
	// The button goes down at x,y (screen pixels from the top-left) on one frame and up on the next.
	public static void Tap(string button, float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.buttonDown = Input.button = button;
		Frame();
		Input.buttonDown = Input.button = null;
		Input.buttonUp = button;
		Frame();
		Input.buttonUp = null;
	}

	////////////////////////////////////////////////////////
	//	What is on screen, what sounds and what plays
	////////////////////////////////////////////////////////
	public static void Show()
	{
		Console.WriteLine("scene " + sceneName);
		foreach( GameObject o in GameObject.scene )
		{
			if( o.GetComponent<Renderer>() is Renderer r )
			{
				Vector3 p = CharCommon.GetCharPosi(o);
				Material m = r.material;
				Console.WriteLine($"  {o.name} rect {F(p.x)},{F(p.y)},{F(o.transform.localScale.x)},{F(o.transform.localScale.y)} z {F(p.z)} offset {F(m.mainTextureOffset.x)},{F(m.mainTextureOffset.y)} scale {F(m.mainTextureScale.x)},{F(m.mainTextureScale.y)} colour {F(m.color.r)},{F(m.color.g)},{F(m.color.b)},{F(m.color.a)}");
			}
			if( o.GetComponent<AudioSource>() is AudioSource a )
			{
				Console.WriteLine($"  sound {o.name} volume {F(a.volume)}");
			}
			if( o.GetComponent<VideoPlayer>() is VideoPlayer v )
			{
				Console.WriteLine($"  video {v.clip?.name} speed {F(v.playbackSpeed)}");
			}
		}
	}
	static string F(float f)
	{
		return f.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
