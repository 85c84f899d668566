/*
 * Drives single game components outside the menu flow, building bare GameObjects with the Add and
 * Mesh helpers and advancing simulated time with Player.Wait and Player.Step. Each test attaches a
 * component, sets its public fields before the first step, then asserts transforms, materials,
 * animation states, log lines or written files after set waits. xUnit builds a new instance per
 * test, so the constructor calls Player.Reset before each one. Only the InputX and back-button
 * tests start the full game through Host.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	public ComponentTests() { Player.Reset(); }

	/// <summary>
	/// Creates a named object under parent (null leaves it at the root) and returns the component
	/// of type T added to it.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The sharedMaterials slots are exactly the given materials, so one material may fill several
	/// slots, as Rope does below.
	/// </summary>
	static MeshRenderer Mesh(string name, Transform parent, params Material[] materials)
	{
		MeshRenderer renderer = Add<MeshRenderer>(name, parent);
		renderer.sharedMaterials = materials;
		return renderer;
	}

	[Fact]
	public void PlayerDataRoundTripsThroughItsString()
	{
		PlayerData data = new PlayerData();
		data.Set(true, "Dan Brook", 7, "G:42");
		// Both parsing routes, the string constructor and StringToClass, must restore all four
		// fields from ToStringFormat.
		foreach (PlayerData back in new[] { new PlayerData(data.ToStringFormat()), data.StringToClass(data.ToStringFormat()) })
			Assert.Equal(("Dan Brook", true, 7, "G:42"), (back.Name, back.isMale, back.characterIndex, back.ID));
		// A leading 0 field parses as not male; the multiplayer menu test sends a peer's data in
		// this same line layout.
		Assert.False(new PlayerData("0\nAnna\n3\n").isMale);
	}

	[Fact]
	public void InputXOffStopsEveryQueryButTheMousePosition()
	{
		Start();
		Run("tap Help");
		// With InputX off, the Escape key and the HelpPage tap are both ignored, so the help
		// screen stays up.
		InputX.Enabled = false;
		Run("key Escape", "tap HelpPage");
		Assert.True(Shown("HelpScreen"));
		// Touches read as null while off but as an empty collection once on, whereas mousePosition
		// still follows Input.
		Assert.Null(InputX.touches);
		Assert.Equal(Input.mousePosition.x, InputX.mousePosition.x);
		InputX.Enabled = true;
		Assert.Empty(InputX.touches);
	}

	[Fact]
	public void CartoonFxComponentsRotateDestroyAndRestartTheirEffects()
	{
		CFX2_AutoRotate rotate = Add<CFX2_AutoRotate>("Rotate");
		CFX_Demo_RandomDir random = Add<CFX_Demo_RandomDir>("Random");
		Transform centre = new GameObject("Centre").transform;
		CFX_Demo_RotateCamera orbit = Add<CFX_Demo_RotateCamera>("Orbit");
		orbit.rotationCenter = centre;
		orbit.transform.position = new Vector3(10, 0, 0);
		// The expected values pin the rates: 40 degrees of yaw after Wait(1), and an orbit of 30
		// degrees about Centre, taking (10, 0, 0) to (10·cos 30°, 0, −10·sin 30°) = (8.660, 0,
		// −5).
		Player.Wait(1);
		Assert.Equal(40, rotate.transform.eulerAngles.y, 3);
		Assert.InRange(random.transform.eulerAngles.y, 0, 360);
		Assert.Equal(8.660f, orbit.transform.position.x, 2);
		Assert.Equal(-5f, orbit.transform.position.z, 2);
		// Clearing the static rotating flag freezes the orbit, so z is still −5 after another
		// wait; being static, it is set back to true.
		CFX_Demo_RotateCamera.rotating = false;
		Player.Wait(1);
		CFX_Demo_RotateCamera.rotating = true;
		Assert.Equal(-5f, orbit.transform.position.z, 2);

		ParticleSystem burst = Add<ParticleSystem>("Burst"), pooled = Add<ParticleSystem>("Pooled");
		burst.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		pooled.gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		burst.Play();
		pooled.Play();
		// At 0.9 both systems are alive; by 1.5 the plain one is destroyed while the
		// OnlyDeactivate one is only deactivated.
		Player.Wait(0.9f);
		Assert.True(burst && pooled.gameObject.activeSelf);
		Player.Wait(0.6f);
		Assert.False(burst);
		Assert.False(pooled.gameObject.activeSelf);
		// Reactivating and replaying arms the deactivation again, so 1.6 later the object exists
		// but is inactive once more.
		pooled.gameObject.SetActive(true);
		pooled.Play();
		Player.Wait(1.6f);
		Assert.True(pooled && !pooled.gameObject.activeSelf);

		CFX_AutodestructWhenNoChildren parent = Add<CFX_AutodestructWhenNoChildren>("Parent");
		GameObject child = new GameObject("Child");
		child.transform.parent = parent.transform;
		// The parent survives a step while it has a child and is gone one step after the child is
		// destroyed.
		Player.Step();
		Assert.True(parent);
		Object.Destroy(child);
		Player.Step();
		Assert.False(parent);

		ParticleSystem held = Add<ParticleSystem>("Held"), inner = Add<ParticleSystem>("Inner", held.transform);
		held.gameObject.AddComponent<CFX_ShurikenThreadFix>();
		// Right after CFX_ShurikenThreadFix is added, emission is off on the holder and its child;
		// one step later both emit and the inner one plays.
		Assert.False(held.enableEmission || inner.enableEmission || inner.isPlaying);
		Player.Step();
		Assert.True(held.enableEmission && inner.enableEmission && inner.isPlaying);
	}

	[Fact]
	public void MaterialComponentsAnimateCopyAndLightmapTheirRenderers()
	{
		Material sheet = new Material(Shader.Find("Sheet")), tap = new Material(Shader.Find("Tap"));
		Mesh("Sheet", null, sheet).gameObject.AddComponent<ani_tex>();
		// After 2.35 the sheet material must show offset (0.75, 0.75) with a quarter-width scale.
		Player.Wait(2.35f);
		Assert.Equal((0.75f, 0.75f, 0.25f), (sheet.mainTextureOffset.x, sheet.mainTextureOffset.y, sheet.mainTextureScale.x));

		GameObject button = Mesh("TapToContinue", null, tap).gameObject;
		// The object is inactive while the component is added and tex is filled, since Unity
		// defers an inactive object's component callbacks until activation.
		button.SetActive(false);
		TapToContinueAnimation flip = button.AddComponent<TapToContinueAnimation>();
		flip.tex = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		button.SetActive(true);
		// The texture alternates, tex[0] at 0.55 and tex[1] at 1.05, and deactivating the object
		// leaves tex[1] in place.
		Player.Wait(0.55f);
		Assert.Same(flip.tex[0], tap.mainTexture);
		Player.Wait(0.5f);
		Assert.Same(flip.tex[1], tap.mainTexture);
		button.SetActive(false);
		Player.Wait(1);
		Assert.Same(flip.tex[1], tap.mainTexture);

		Material common = new Material(Shader.Find("Common")) { mainTexture = new Texture2D(2, 2) }, own = new Material(Shader.Find("Own"));
		CommonMatApplier applier = Add<CommonMatApplier>("Ring");
		applier.mat = common;
		MeshRenderer[] meshes = { Mesh("Rope", applier.transform, own, own), Mesh("Floor", applier.transform, own) };
		meshes[0].gameObject.AddComponent<ApplyLightMAp>();
		// At 0.9 the lightmap index is already set and Floor still holds own; by 1.1 the applier
		// has logged its count and swapped materials.
		Player.Wait(0.9f);
		Assert.Equal(0, meshes[0].lightmapIndex);
		Assert.Same(own, meshes[1].sharedMaterial);
		Player.Wait(0.2f);
		Assert.Contains("Have to change : 2", log.ToString());
		// Every slot gets a distinct material with the common shader and texture, while the shared
		// own material itself is left untouched.
		Assert.All(meshes.SelectMany(m => m.sharedMaterials), m => Assert.True(m != common && m.shader == common.shader && m.mainTexture == common.mainTexture));
		Assert.Null(own.mainTexture);
		Assert.Equal("Own", own.shader.name);
	}

	[Fact]
	public void RandomAnimationPlayerLoopsAClipOnEveryCharacterAndPicksAgain()
	{
		RandomAnimationPlayer player = Add<RandomAnimationPlayer>("Show");
		player.Main = new GameObject("Main");
		player.Other = new GameObject("Other");
		// Two characters sit under Main and one under Other, each given both clips.
		Animation[] all = new[] { player.Main, player.Main, player.Other }.Select(p => Add<Animation>("Boxer", p.transform)).ToArray();
		foreach (Animation a in all) { a.AddClip("8-standing motion"); a.AddClip("HandPunch"); }
		Player.Step();
		Assert.All(all, a => Assert.True(new[] { "8-standing motion", "HandPunch" }.Count(c => a.IsPlaying(c) && a[c].wrapMode == WrapMode.Loop) == 1));
		// Resetting wrap modes makes the next pick visible: nothing changes by 3.9, yet by 7.1
		// every character loops a clip again.
		foreach (Animation a in all) a["8-standing motion"].wrapMode = a["HandPunch"].wrapMode = WrapMode.Default;
		Player.Wait(3.9f);
		Assert.All(all, a => Assert.Equal(WrapMode.Default, a["HandPunch"].wrapMode));
		Player.Wait(3.2f);
		Assert.All(all, a => Assert.True(a["HandPunch"].wrapMode == WrapMode.Loop || a["8-standing motion"].wrapMode == WrapMode.Loop));
	}

	[Fact]
	public void EditorAndCaptureToolsBuildChainsCubesAndScreenshots()
	{
		Player.EditorMode = true;
		AllocateCouplets chain = Add<AllocateCouplets>("Chain");
		Couplet[] links = new[] { "A", "Group", "B", "C" }.Select(n => Add<Couplet>(n, chain.transform)).ToArray();
		foreach (Couplet c in links) c.gameObject.AddComponent<Rigidbody>();
		// C sits two units below its parent; NormalLocalPosition must later hold that −2.
		links[3].transform.localPosition = new Vector3(0, -2, 0);
		chain.Do = true;
		// The Do flag triggers the build; Group is left out of allChilds, and A, B and C are
		// linked by High and Low and by a CharacterJoint on each lower link to the rigidbody
		// above.
		Player.Step(2);
		Assert.Equal(new[] { "A", "B", "C" }, chain.allChilds.Select(t => t.name));
		Assert.Equal((null, links[2].transform), (links[0].High, links[0].Low));
		Assert.Equal((links[2].transform, (Transform)null), (links[3].High, links[3].Low));
		Assert.Same(links[2].rigidbody, links[3].GetComponentsInChildren<CharacterJoint>().Single().connectedBody);
		Assert.Same(links[0].rigidbody, links[2].GetComponentsInChildren<CharacterJoint>().Single().connectedBody);
		Assert.Equal(-2, links[3].NormalLocalPosition.y);

		GameObject cube = new GameObject("Cube");
		Add<ExtendCube>("Extender").obj = cube;
		Player.Step();
		// One step must leave twenty clones, Cube_1 to Cube_20, each at z equal to its number.
		Assert.Equal(Enumerable.Range(1, 20).Select(i => (float)i), Enumerable.Range(1, 20).Select(i => GameObject.Find("Cube_" + i).transform.position.z));

		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		// An 8×6 screen keeps the captures small; the size goes back to 1024×768 after two steps.
		Screen.width = 8;
		Screen.height = 6;
		Add<ScreenShot>("Camera").folder = folder;
		Player.Step(2);
		Screen.width = 1024;
		Screen.height = 768;
		// Shots land in the folder path with 1 appended; each begins with the PNG signature, and
		// both directories are removed.
		string[] shots = Directory.GetFiles(folder + "1");
		Assert.Equal(25, Time.captureFramerate);
		Assert.Equal(2, shots.Length);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(shots[0]).Take(4));
		Directory.Delete(folder + "1", true);
		Directory.Delete(folder);
	}

	[Fact]
	public void HardwareBackTogglesTheExitPopupOnTheMenuAndReturnsFromOtherScenes()
	{
		foreach (int level in new[] { 3, 4 })
			Player.RegisterScene(level, "Level" + level, () => Add<AndroidHardwareBack>("Back"));
		Start();
		Add<AndroidHardwareBack>("Back").EPM = Get<ExitPopManager>("ExitPopUp");
		// InputX is off so Escape through it does nothing, as the first InputX test shows, and the
		// popup toggling comes from the added component.
		InputX.Enabled = false;
		Run("key Escape");
		Assert.True(Shown("PopUp"));
		Run("key Escape");
		Assert.False(Shown("PopUp"));
		InputX.Enabled = true;
		foreach (int level in new[] { 3, 4 })
		{
			// From either registered level, Escape returns to level 0.
			Player.LoadScene(level);
			Run("key Escape");
			Assert.Equal(0, Application.loadedLevel);
		}
		// In the fight scene, level 2, Escape through a fresh back component keeps the level.
		Run("tap TapToContinue", "tap Next", "tap SceneNext");
		Add<AndroidHardwareBack>("Back");
		Run("key Escape");
		Assert.Equal(2, Application.loadedLevel);
	}
}
