using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part: each test starts from an empty world and builds what its scene holds.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		Singleton<GameManager>.applicationIsQuitting = false;
		GoogleAnalytics.screensLogged.Clear();
		Chartboost.moreAppsShown.Clear();
		Chartboost.moreAppsAvailable = true;
	}

	protected static GameManager Game { get { return Singleton<GameManager>.Instance; } }
	protected static SoundManager Sound { get { return Singleton<SoundManager>.Instance; } }

	protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	protected static GameObject At(float x, float y, float z)
	{
		GameObject go = Obj("placement");
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A draggable tool: collider, drag and ToolController, as the tool scripts expect.</summary>
	protected static GameObject Tool(string name)
	{
		GameObject tool = Obj(name);
		tool.AddComponent<BoxCollider>();
		tool.AddComponent<UIDragObject>();
		tool.AddComponent<ToolController>();
		return tool;
	}

	/// <summary>A tool script on a child of its tool, with the child's own collider.</summary>
	protected static T OnChildOf<T>(GameObject tool) where T : MonoBehaviour
	{
		GameObject child = Obj(tool.name + " part", tool);
		child.AddComponent<BoxCollider>();
		return child.AddComponent<T>();
	}

	protected static void Press(GameObject go, bool pressed)
	{
		go.SendMessage("OnPress", pressed);
	}

	protected static void Enter(Component target, string tag)
	{
		GameObject other = Obj(tag);
		other.tag = tag;
		target.SendMessage("OnTriggerEnter", other.AddComponent<BoxCollider>());
	}

	protected static ParticleEmitter Shine()
	{
		GameObject shine = Obj("shine");
		shine.AddComponent<AudioSource>();
		ParticleEmitter emitter = shine.AddComponent<ParticleEmitter>();
		shine.AddComponent<EmitShineParticles>();
		return emitter;
	}

	protected static UITexture Widget(string name)
	{
		return Obj(name).AddComponent<UITexture>();
	}

	protected static T Panel<T>(State state, bool isPopup = false) where T : BasePanel
	{
		T panel = Obj(state.ToString()).AddComponent<T>();
		panel.state = state;
		panel.isPopup = isPopup;
		return panel;
	}

	/// <summary>The navigation with these panels and a plain main menu, run until it shows.</summary>
	protected static GameNavigationController Navigation(params BasePanel[] panels)
	{
		GameNavigationController navigation = Obj("UI Root").AddComponent<GameNavigationController>();
		navigation.panels = panels.Any(p => p.state == State.MainMenu) ? panels : panels.Append(Panel<BasePanel>(State.MainMenu)).ToArray();
		EngineHost.Run(EngineHost.FrameTime);
		return navigation;
	}

	protected static int Played(AudioClip clip)
	{
		return Sound.effectsSource.oneShots.Count(c => c == clip);
	}
}
