using System.IO;
using System.Linq;
using com.soomla.unity;
using UnityEngine;
using Xunit;

/// <summary>Level1 run in this process, built and started as the start program does, for the
/// rules of play: the tests put things where they happen and read the scripts' state.</summary>
static class Level
{
	public static StringWriter Log;

	/// <summary>Loads Level1 with the tutorial seen and starts play through the slot page's Skip.</summary>
	public static void Play(int potions = 20, bool throwing = false, bool tutorial = false)
	{
		Log = new StringWriter();
		Engine.Out = Log;
		Engine.Seed(1);
		PlayerPrefs.values.Clear();
		PlayerPrefs.SetInt("tutorial", tutorial ? 0 : 1);
		PlayerPrefs.SetInt("ActiveObjectives2", 1);
		StoreInventory.balances.Clear();
		StoreInventory.GiveItem("currency_potion", potions);
		Engine.SceneBuilder = Scenes.Build;
		Application.LoadLevel("Level1");
		Frames(20);
		Press("playButtonTexture");
		Frames(20);
		Press("skipTextureNormal");
		Frames(10);
		ThrowFoodScript.shouldThrow = throwing;
		Assert.Equal(1, PauseMenuScript.pref_guimode);
	}

	public static void Frames(int n, FrameInput input = null)
	{
		for (int i = 0; i < n; i++) Engine.Frame(input ?? new FrameInput());
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	public static void Press(string name)
	{
		GuiElement e = Engine.LastGui.Last(g => g.name == name);
		Frames(1, new FrameInput { click = new Vector2(e.rect.x + e.rect.width / 2, e.rect.y + e.rect.height / 2) });
	}

	public static bool Shows(string name) { return Engine.LastGui.Any(g => g.name == name); }

	public static GameObject Player { get { return GameObject.Find("Player"); } }
	public static ThrowFoodScript Thrower { get { return (ThrowFoodScript)GameObject.Find("Game").GetComponent(typeof(ThrowFoodScript)); } }

	/// <summary>A copy of a prefab at a place, as the scripts make them; Start runs on the next frame.</summary>
	public static T Spawn<T>(Rigidbody prefab, Vector3 at) where T : Component
	{
		return (T)((Rigidbody)Object.Instantiate(prefab, at, Quaternion.identity)).GetComponent(typeof(T));
	}

	public static Vector3 At(float x, float y) { return new Vector3(x, y, 0); }

	public static string[] Texts()
	{
		return Engine.Live().Select(go => go.GetComponent(typeof(GUIText)) as GUIText).Where(t => t != null).Select(t => t.text).ToArray();
	}
}
