// In-process tests of the framework helpers in src/, driven frame by frame through the engine stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Engine")]
public class FrameworkTests : IDisposable
{
	/// <summary>
	/// Both clip arrays are static so that the audio manager prefab built in the static constructor
	/// and the assertions in the audio tests refer to the same instances.
	/// </summary>
	static readonly AudioClip Click = AudioClip.Create("click", 0.2f);
	static readonly AudioClip[] Music = { AudioClip.Create("music0", 30f), AudioClip.Create("music1", 30f) };

	/// <summary>
	/// Runs once for the class. It points the engine's data folder at a fresh temporary directory,
	/// then registers the prefabs that Resources.Load and Object.Instantiate return in the tests
	/// below.
	/// </summary>
	static FrameworkTests()
	{
		// persistentDataPath is read once, so the variable is restored right away and never leaks to child processes.
		string old = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
		// The "N" format gives 32 hex digits with no hyphens, so every run gets its own folder.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "fwtests-" + Guid.NewGuid().ToString("N")));
		// The discard only forces the read to happen now, while the variable still holds the
		// temporary path.
		_ = Application.persistentDataPath;
		// If the variable was unset before, old is null, and setting null removes the variable
		// again.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", old);
		// This is the path that TestPanelClickPlaysMusicOne and the game entry test load. The
		// factory builds a root with a BGM child and an SFX child, each holding its own
		// AudioSource.
		EngineHost.RegisterPrefab("FrameWorkPrefab/[AudioManager]", () =>
		{
			GameObject root = new GameObject("[AudioManager]");
			// The list keeps the order of Music, so index 1 in the BGM list is Music[1], the clip
			// the TestPanel test expects.
			Child(new GameObject("BGM", typeof(AudioSource), typeof(BGMManager)), root).GetComponent<BGMManager>().bgm_clip_list = Music.ToList();
			Child(new GameObject("SFX", typeof(AudioSource), typeof(SFXManager)), root).GetComponent<SFXManager>().click_clip_list = new List<AudioClip> { Click };
			return root;
		});
		// The pool test's prefabList[0] is this prefab: an empty object carrying an ObjectBase.
		EngineHost.RegisterPrefab("FwTest/Effect", () => new GameObject("Effect", typeof(ObjectBase)));
	}

	/// <summary>
	/// Field initializers run for each test, because xUnit builds a new instance per test. Dispose
	/// destroys only the roots that are not in this list.
	/// </summary>
	readonly List<GameObject> before = EngineHost.Roots;

	// Each test's roots (scene and kept ones; the tween driver stays) are destroyed after it.
	public void Dispose()
	{
		// Destroy is deferred until the end of the frame, as
		// ClearChildDestroysAtFrameEndAndPlayingClipIsRead shows, so the next line's Frame is what
		// actually removes these roots.
		foreach (GameObject g in EngineHost.Roots) if (!before.Contains(g) && g.name != "[DOTween]") Object.Destroy(g);
		EngineHost.Frame();
		// The scale and the race flag are static, so tests that change them would otherwise leak
		// that state into later tests.
		Time.timeScale = 1f;
		LevelController.gamestart = false;
	}

	/// <summary>
	/// Returns the same object it was given, so a new GameObject can be created, parented and then
	/// used in one expression.
	/// </summary>
	static GameObject Child(GameObject g, GameObject parent) { g.transform.parent = parent.transform; return g; }
	/// <summary>
	/// Adding RectTransform as a component makes the object's transform a RectTransform, which is
	/// what makes this cast valid.
	/// </summary>
	static RectTransform Ui(string name, GameObject parent) { return (RectTransform)Child(new GameObject(name, typeof(RectTransform)), parent).transform; }
	static void Frames(int n) { for (int i = 0; i < n; i++) EngineHost.Frame(); }
	/// <summary>
	/// Compares by Euclidean distance, with a default tolerance of 0.001. The failure message
	/// prints both vectors.
	/// </summary>
	static void Near(Vector3 want, Vector3 got, float tol = 1e-3f) { Assert.True(Vector3.Distance(want, got) < tol, "expected " + want + ", got " + got); }
	/// <summary>
	/// Vector2 values are compared as vectors with z set to 0.
	/// </summary>
	static void Near(Vector2 want, Vector2 got, float tol = 1e-3f) { Near(new Vector3(want.x, want.y, 0), new Vector3(got.x, got.y, 0), tol); }

	/// <summary>
	/// Returns everything written to Console while the action runs. The finally block puts the real
	/// writer back even when an assertion inside the action fails.
	/// </summary>
	static string Log(Action a)
	{
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { a(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	/// <summary>
	/// A left click on TestScript makes the counter count from 0 to 5000 and sends the three coins
	/// flying. Checking 16 frames in catches the count part-way and the coins moved under the
	/// canvas. After 60 more frames the coins are back under the flyer, shrunk to zero scale and
	/// sitting on the counter.
	/// </summary>
	[Fact]
	public void LeftClickCountsTextUpAndFliesCoinsToIt()
	{
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		RectTransform counter = Ui("Counter", canvas), from = Ui("From", canvas), flyer = Ui("Flyer", canvas);
		// The counter's anchored position is where every coin is expected to end up.
		counter.anchoredPosition = new Vector2(300, 200);
		from.position = new Vector3(-200, -100, 0);
		Text text = counter.gameObject.AddComponent<Text>();
		text.text = "0";
		AddGoldTween gold = flyer.gameObject.AddComponent<AddGoldTween>();
		gold.GoldsRect = new List<RectTransform> { Ui("Coin0", flyer.gameObject), Ui("Coin1", flyer.gameObject), Ui("Coin2", flyer.gameObject) };
		TestScript script = new GameObject("TestScript").AddComponent<TestScript>();
		script.text = text;
		script.rect = from;
		int midway = 0;
		string log = Log(() =>
		{
			EngineHost.MouseDown(0);
			Frames(16);
			midway = int.Parse(text.text);
			Assert.False(gold.canstart);
			// While a coin is in flight it is re-parented to the canvas, not to the flyer.
			Assert.All(gold.GoldsRect, c => Assert.Same(canvas.transform, c.parent));
			Frames(60);
		});
		// A value strictly between the two ends shows that the count rises gradually and does not
		// jump straight to 5000.
		Assert.InRange(midway, 1, 4999);
		Assert.Equal("5000", text.text);
		// The completion line is matched exactly as it is logged.
		Assert.Contains("执行完毕", log);
		Assert.True(gold.canstart);
		foreach (RectTransform c in gold.GoldsRect)
		{
			Assert.Same(flyer, c.parent);
			Near(Vector3.zero, c.localScale);
			Near(counter.anchoredPosition, c.anchoredPosition);
		}
	}

	/// <summary>
	/// Show starts the first coin that is not active. When both coins are busy, a further Show
	/// leaves them alone. For a start point of (0,0,10), the first coin is expected to begin at
	/// local (0,-100,0) with scale 3.
	/// </summary>
	[Fact]
	public void GoldPoolFliesFirstIdleCoinToTarget()
	{
		// A camera tagged MainCamera exists before Show is called.
		new GameObject("Camera", typeof(Camera)).tag = "MainCamera";
		GameObject ui = new GameObject("[UI]", typeof(RectTransform));
		((RectTransform)ui.transform).sizeDelta = new Vector2(1280, 720);
		RectTransform pool = Ui("Pool", ui);
		GoldModelUI[] coins = { Ui("Coin0", pool.gameObject).gameObject.AddComponent<GoldModelUI>(), Ui("Coin1", pool.gameObject).gameObject.AddComponent<GoldModelUI>() };
		GoldModeUIPool golds = pool.gameObject.AddComponent<GoldModeUIPool>();
		Vector3 target = new Vector3(500, 300, 0);
		golds.Show(new Vector3(0, 0, 10), target);
		Assert.True(coins[0].active);
		Assert.False(coins[1].active);
		Near(new Vector3(0, -100, 0), coins[0].transform.localPosition);
		Near(Vector3.one * 3f, coins[0].transform.localScale);
		Frames(10);
		golds.Show(Vector3.zero, target);
		Assert.True(coins[1].active);
		Frames(10);
		Vector3 scale = coins[0].transform.localScale;
		golds.Show(Vector3.zero, target);   // every coin busy: nothing restarts
		Near(scale, coins[0].transform.localScale);
		// A non-zero y angle shows that the coin is turning in the middle of its flight.
		Assert.NotEqual(0f, coins[0].transform.localEulerAngles.y);
		// After this, both coins have finished their flight: they are inactive, sit on the target,
		// and have zero scale and rotation.
		Frames(60);
		foreach (GoldModelUI c in coins)
		{
			Assert.False(c.active);
			Near(target, c.transform.position);
			Near(Vector3.zero, c.transform.localScale);
			Near(Vector3.zero, c.transform.localEulerAngles);
		}
	}

	/// <summary>
	/// PlayClip returns a chain that sets the volume right away and reports progress each frame.
	/// After 25 frames, half of the 1-second clip has played, so progress is about 0.5. By 55
	/// frames the clip has ended and the completion callback has run exactly once.
	/// </summary>
	[Fact]
	public void AudioPlaysClipReportsProgressAndCompletes()
	{
		AudioSource src = new GameObject("Audio").AddComponent<AudioSource>();
		AudioClip clip = AudioClip.Create("clip", 1f);
		float progress = -1f;
		int done = 0;
		src.PlayClip(clip).Volume_Change(0.3f).OnUpdate(p => progress = p).OnComplete(() => done++);
		Assert.Same(clip, src.clip);
		Assert.True(src.isPlaying);
		Assert.Equal(0.3f, src.volume);
		Frames(25);
		Assert.InRange(progress, 0.45f, 0.55f);
		Assert.Equal(0, done);
		Frames(30);
		Assert.False(src.isPlaying);
		Assert.Equal(1, done);
	}

	/// <summary>
	/// A second Delay on the same host replaces the pending one, so "first" never fires. NewDelay
	/// calls stack up independently. After 20 frames (0.4 s) both 0.3 s calls have fired; after 30
	/// more (1.0 s in total) the 0.5 s call has fired; at 1.6 s, "first" has still not run.
	/// </summary>
	[Fact]
	public void DelayIsReplacedBySecondCallAndNewDelaysAllFire()
	{
		ObjectBase host = new GameObject("Host").AddComponent<ObjectBase>();
		string fired = "";
		host.Delay(1f, () => fired += "first;");
		host.Delay(0.5f, () => fired += "second;");
		host.NewDelay(0.3f, () => fired += "a;");
		host.NewDelay(0.3f, () => fired += "b;");
		Frames(20);
		Assert.Equal("a;b;", fired);
		Frames(10);
		Assert.Equal("a;b;second;", fired);
		Frames(50);
		Assert.Equal("a;b;second;", fired);
	}

	/// <summary>
	/// Content mode parses the string itself. SaveToLocal writes to the temporary data folder set
	/// up in the static constructor, and Local mode reads that file back by name. Resources mode
	/// reads the bundled PlayerInfo file, whose coin attribute is 300.
	/// </summary>
	[Fact]
	public void XmlLoadsFromContentLocalAndResourcesAndBuildsElements()
	{
		XmlDocument doc = new XmlDocument();
		XmlNodeList content = doc.GetXmlNodeList("<Root><Boat id=\"7\"/></Root>", "Root", XmlPathType.Content);
		Assert.Equal(7, ((XmlElement)content[0]).GetAttribute<int>("id"));
		// The added element makes the saved root hold two Boat elements, with id 8 second.
		XmlExtend.CreateXmlElement(null, doc, "Boat").SetAttribute("id", 8).AddTo(doc.DocumentElement);
		doc.SaveToLocal("FwTest");
		XmlNodeList local = new XmlDocument().GetXmlNodeList("FwTest", "Root", XmlPathType.Local);
		Assert.Equal(2, local.Count);
		Assert.Equal(8, ((XmlElement)local[1]).GetAttribute<int>("id"));
		XmlNodeList res = new XmlDocument().GetXmlNodeList("PlayerInfo", "Root", XmlPathType.Resources);
		Assert.Equal(300, ((XmlElement)res[0]).GetAttribute<int>("coin"));
	}

	/// <summary>
	/// The parent sits at (10,0,0). Setting world position (1,2,3) therefore gives local (-9,2,3).
	/// The anchored position changes only x and y, so z stays at 3.
	/// </summary>
	[Fact]
	public void ListAndArrayExtendSetEveryElement()
	{
		GameObject parent = new GameObject("Parent", typeof(RectTransform));
		parent.transform.position = new Vector3(10, 0, 0);
		List<RectTransform> rects = new List<RectTransform> { Ui("A", parent), Ui("B", parent) };
		rects.AllToPostion(new Vector3(1, 2, 3));
		Assert.All(rects, r => Near(new Vector3(-9, 2, 3), r.localPosition));
		rects.AllToAnchorPos(new Vector2(5, 6));
		Assert.All(rects, r => Near(new Vector3(5, 6, 3), r.localPosition));
		rects.AllToLocalPostion(new Vector3(7, 8, 9));
		rects.AllToScale(Vector3.one * 2);
		Assert.All(rects, r => { Near(new Vector3(7, 8, 9), r.localPosition); Near(Vector3.one * 2, r.localScale); });
		// GetComponentsInChildren includes the parent itself, so the parent comes first in the
		// list, followed by the two children in order.
		List<Transform> trs = parent.GetComponentsInChildren<Transform>().ChangeToList();
		Assert.Equal(new Transform[] { parent.transform, rects[0], rects[1] }, trs);
		// The parent is dropped from the list so the world move below shifts only the children.
		// Moving the parent as well would also move them.
		trs.RemoveAt(0);
		// A world x of 11 under a parent at x 10 gives a local x of 1.
		trs.AllToPostion(new Vector3(11, 0, 0));
		Assert.All(trs, t => Near(new Vector3(1, 0, 0), t.localPosition));
		trs.AllToLocalPostion(new Vector3(3, 3, 3));
		trs.AllToScale(Vector3.one * 4);
		Assert.All(trs, t => { Near(new Vector3(3, 3, 3), t.localPosition); Near(Vector3.one * 4, t.localScale); });
	}

	/// <summary>
	/// ClearChild uses deferred destruction, so the child count stays at 2 until the frame ends.
	/// Comparing b with null relies on the engine's overloaded equality, which reports destroyed
	/// objects as null.
	/// </summary>
	[Fact]
	public void ClearChildDestroysAtFrameEndAndPlayingClipIsRead()
	{
		GameObject parent = new GameObject("Parent");
		Child(new GameObject("A"), parent);
		GameObject b = Child(new GameObject("B"), parent);
		parent.transform.ClearChild();
		Assert.Equal(2, parent.transform.childCount);
		EngineHost.Frame();
		Assert.Equal(0, parent.transform.childCount);
		Assert.True(b == null);
		Animator anim = parent.AddComponent<Animator>();
		anim.currentClip = new AnimationClip { name = "Run" };
		Assert.Same(anim.currentClip, anim.GetPlayingClip());
	}

	/// <summary>
	/// The Sparks group holds one busy effect and one inactive effect. GetEffect(0) returns the
	/// inactive one. Once that one is marked busy too, the pool creates a new object from
	/// prefabList[0] under the same group, so the group's list grows to three.
	/// </summary>
	[Fact]
	public void PoolReusesFreeEffectAndGrowsWhenNoneIsFree()
	{
		GameObject root = new GameObject("Pool");
		GameObject group = Child(new GameObject("Sparks"), root);
		Child(new GameObject("Busy", typeof(ObjectBase)), group).GetComponent<ObjectBase>().active = true;
		GameObject freeGo = Child(new GameObject("Free", typeof(ObjectBase)), group);
		freeGo.SetActive(false);
		ObjectPoolController pool = root.AddComponent<ObjectPoolController>();
		pool.prefabList = new List<GameObject> { Resources.Load<GameObject>("FwTest/Effect") };
		ObjectBase free = pool.GetEffect(0);
		Assert.Same(freeGo.GetComponent<ObjectBase>(), free);
		// The effect's flag and its GameObject are both switched on, so the only free effect is no
		// longer free.
		free.active = true;
		freeGo.SetActive(true);
		ObjectBase grown = pool.GetEffect(0);
		Assert.Equal(3, pool.objectList[0].Count);
		Assert.Same(grown, pool.objectList[0][2]);
		Assert.Same(group.transform, grown.transform.parent);
	}

	/// <summary>
	/// The object stays at its start position until the middle mouse button is pressed. It then
	/// starts from P0 at the origin. About halfway through it is near the quadratic midpoint
	/// 0.25·P0 + 0.5·P1 + 0.25·P2 = (5,5,0), and it ends on P2.
	/// </summary>
	[Fact]
	public void BezierRunsFromP0ToP2OnMiddleClick()
	{
		Transform[] points = { new GameObject("P0").transform, new GameObject("P1").transform, new GameObject("P2").transform };
		points[1].position = new Vector3(5, 10, 0);
		points[2].position = new Vector3(10, 0, 0);
		GameObject go = new GameObject("Bezier");
		go.transform.position = new Vector3(0, 0, -5);
		// The points are assigned while the object is inactive, and activation follows, so the
		// component is enabled with its points already set.
		go.SetActive(false);
		go.AddComponent<Bezier>().trans = points;
		go.SetActive(true);
		Frames(5);
		Near(new Vector3(0, 0, -5), go.transform.position);
		EngineHost.MouseDown(2);
		Frames(2);
		Near(Vector3.zero, go.transform.position);
		Frames(25);
		Near(new Vector3(5, 5, 0), go.transform.position, 0.2f);
		Frames(30);
		Near(points[2].position, go.transform.position);
	}

	[Fact]
	public void ShowFpsCountsFramesPerSecond()
	{
		ShowFps fps = new GameObject("Fps").AddComponent<ShowFps>();
		Frames(120);
		Assert.Equal(50, fps.trueframe);
	}

	/// <summary>
	/// The target faces +x, because a 90° yaw turns forward onto +x. On the first frame the camera
	/// covers 7 of the 10 units to the target. After 100 frames it sits on the target and faces the
	/// same way.
	/// </summary>
	[Fact]
	public void CameraFollowsTarget()
	{
		Transform target = new GameObject("Boat").transform, cam = new GameObject("Camera").transform;
		target.position = new Vector3(10, 0, 0);
		target.rotation = Quaternion.Euler(0, 90, 0);
		MainCameraControler follow = new GameObject("Follow").AddComponent<MainCameraControler>();
		follow.targetTrans = target;
		follow.mainCameraTrans = cam;
		EngineHost.Frame();
		Near(new Vector3(7, 0, 0), cam.position);
		Frames(100);
		Near(target.position, cam.position);
		Near(target.forward, cam.forward, 0.01f);
	}

	/// <summary>
	/// An overlap before the race starts leaves the item in place. Once gamestart is true, an
	/// overlap hides the renderer and the collider. They are still hidden 119 frames later (2.38 s)
	/// and visible again after 129 frames (2.58 s). Meanwhile the item bobs about 0.1 above and
	/// below y = 1.
	/// </summary>
	[Fact]
	public void ItemHidesForTwoAndAHalfSecondsAfterTriggerInRaceAndBobs()
	{
		GameObject item = new GameObject("Item", typeof(MeshRenderer), typeof(SphereCollider), typeof(ItemTrigger));
		item.transform.position = new Vector3(0, 1, 0);
		MeshRenderer mesh = item.GetComponent<MeshRenderer>();
		SphereCollider col = item.GetComponent<SphereCollider>();
		Transform boat = new GameObject("Boat", typeof(Collider)).transform;
		boat.position = new Vector3(0, 1, 0);
		EngineHost.Frame();
		Assert.True(mesh.enabled);   // no race: the item stays
		// Moving the boat away ends the first contact, so the later overlap starts a new one.
		boat.position = new Vector3(0, 0, 50);
		EngineHost.Frame();
		LevelController.gamestart = true;
		boat.position = new Vector3(0, 1, 0);
		EngineHost.Frame();
		// The boat is moved away before the loop, so no new contact can happen while the hidden
		// period is measured.
		boat.position = new Vector3(0, 0, 50);
		Assert.False(mesh.enabled);
		Assert.False(col.enabled);
		float lo = 9f, hi = -9f;
		for (int i = 0; i < 118; i++)
		{
			EngineHost.Frame();
			lo = Math.Min(lo, item.transform.position.y);
			hi = Math.Max(hi, item.transform.position.y);
		}
		Assert.False(mesh.enabled);
		Frames(10);
		Assert.True(mesh.enabled);
		Assert.True(col.enabled);
		Assert.InRange(hi, 1.09f, 1.1001f);
		Assert.InRange(lo, 0.9f, 0.97f);
	}

	/// <summary>
	/// With basetimer at 0.1, nothing has changed after 3 frames (0.06 s). By 8 frames the timer
	/// has expired and been reset into the range 4.8–9. Setting the timer to 0.01 before each frame
	/// then forces a new pick every frame. Each pick's tag gives the index of the texture expected
	/// on the material.
	/// </summary>
	[Fact]
	public void ItemRandomChangeSetsMatchingTagAndTexture()
	{
		GameObject item = new GameObject("Item", typeof(MeshRenderer));
		MeshRenderer mesh = item.GetComponent<MeshRenderer>();
		mesh.material = new Material();
		ItemRandomChange change = item.AddComponent<ItemRandomChange>();
		change.sprites = new List<Texture> { new Texture(), new Texture(), new Texture(), new Texture() };
		change.basetimer = 0.1f;
		Frames(3);
		Assert.Equal("Untagged", item.tag);
		Frames(5);
		Assert.InRange(change.basetimer, 4.8f, 9f);
		HashSet<string> seen = new HashSet<string>();
		// The loop's update step forces the short timer and then advances a frame, so each pass
		// checks a fresh pick.
		for (int n = 0; n < 8; n++, change.basetimer = 0.01f, EngineHost.Frame())
		{
			int i = Array.IndexOf(new[] { "Nitro", "Swap", "Defence", "Wall" }, item.tag);
			Assert.True(i >= 0, item.tag);
			Assert.Same(change.sprites[i], mesh.material.mainTexture);
			seen.Add(item.tag);
		}
		// More than one tag across eight picks shows that the choice varies.
		Assert.True(seen.Count > 1);
	}

	/// <summary>
	/// Builds an Image with its own 10×10 sprite named "own". The mode, language, sprite and size
	/// are set while the object is inactive, and activating it at the end runs the component with
	/// those values.
	/// </summary>
	static LanguageCheck Lang(ChangeMode mode, LLanguage language)
	{
		GameObject go = new GameObject(mode + "-" + language, typeof(RectTransform), typeof(Image));
		go.GetComponent<Image>().sprite = new Sprite { name = "own" };
		((RectTransform)go.transform).sizeDelta = new Vector2(10, 10);
		go.SetActive(false);
		LanguageCheck check = go.AddComponent<LanguageCheck>();
		check.mode = mode;
		check.language = language;
		check.sprite = new Sprite { name = language.ToString() };
		check.size = new Vector2(200, 50);
		go.SetActive(true);
		return check;
	}

	[Fact]
	public void LanguageCheckFollowsEnglishSystemLanguage()
	{
		// In this process the system language counts as English, so the EN objects are the
		// matching ones.
		Assert.True(SellerioKit.IFEnglish);
		Assert.True(Lang(ChangeMode.Active, LLanguage.EN).gameObject.activeInHierarchy);
		Assert.False(Lang(ChangeMode.Active, LLanguage.CN).gameObject.activeInHierarchy);
		// In Sprite mode, the EN object takes its configured sprite and the 200×50 size. The CN
		// object keeps its own sprite and size.
		LanguageCheck en = Lang(ChangeMode.Sprite, LLanguage.EN), cn = Lang(ChangeMode.Sprite, LLanguage.CN);
		Assert.Same(en.sprite, en.GetComponent<Image>().sprite);
		Near(new Vector3(200, 50, 0), ((RectTransform)en.transform).sizeDelta);
		Assert.Equal("own", cn.GetComponent<Image>().sprite.name);
		Near(new Vector3(10, 10, 0), ((RectTransform)cn.transform).sizeDelta);
	}

	/// <summary>
	/// Starting from 1:02 in PlayerPrefs, the first frame shows 1:01, and 50 frames later the timer
	/// shows 0:59 and has saved it. Running down from one second sets the reward flag. ReSetTime
	/// clears the flag and saves 10:30.
	/// </summary>
	[Fact]
	public void GameTimerCountsDownSavesAndFlagsReward()
	{
		PlayerPrefs.SetInt("min", 1);
		PlayerPrefs.SetInt("second", 2);
		new GameObject("Timer").AddComponent<GameTimer>();
		EngineHost.Frame();
		Assert.Equal((1, 1), (GameTimer.min, GameTimer.second));
		Frames(50);
		Assert.Equal((0, 59), (GameTimer.min, GameTimer.second));
		Assert.Equal((0, 59), (PlayerPrefs.GetInt("min"), PlayerPrefs.GetInt("second")));
		Assert.False(GameTimer.cangetreward);
		GameTimer.second = 1;
		Frames(50);
		Assert.True(GameTimer.cangetreward);
		GameTimer.ReSetTime();
		Assert.False(GameTimer.cangetreward);
		Assert.Equal((10, 30), (PlayerPrefs.GetInt("min"), PlayerPrefs.GetInt("second")));
	}

	[Fact]
	public void TestPanelClickPlaysMusicOne()
	{
		// The registered factory builds this prefab; TestPanel's button is expected to switch its
		// BGM source to the second music clip and play it.
		GameObject audio = Object.Instantiate(Resources.Load<GameObject>("FrameWorkPrefab/[AudioManager]"));
		TestPanel panel = new GameObject("TestPanel", typeof(RectTransform)).AddComponent<TestPanel>();
		panel.OnBtnClick();
		AudioSource bgm = audio.transform.Find("BGM").GetComponent<AudioSource>();
		Assert.Same(Music[1], bgm.clip);
		Assert.True(bgm.isPlaying);
	}

	[Fact]
	public void GameEntryRunsChildrenLAwakeAndCreatesAudioManagerOnce()
	{
		// The static flag survives from earlier tests, so it is reset through reflection so that
		// this test sees a first load.
		typeof(GameEntryBase).GetField("firstLoad", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		string log = Log(() =>
		{
			// Two game entries are built one after the other. Each is assembled inactive with its
			// children and then activated. The "data" line is expected once per entry, but the
			// audio manager is expected to be created only once.
			for (int i = 0; i < 2; i++)
			{
				GameObject entry = new GameObject("GameEntry");
				entry.SetActive(false);
				Child(new GameObject("Reader", typeof(GameDataReader)), entry);
				Child(new GameObject("Test", typeof(TestLBehaviour)), entry);
				entry.AddComponent<GameEntryBase>();
				entry.SetActive(true);
				EngineHost.Frame();
			}
		});
		// Lines are trimmed before comparing, so a trailing carriage return still matches.
		Assert.Equal(2, log.Split('\n').Count(l => l.Trim() == "data"));
		Assert.Single(EngineHost.Roots, r => r.name == "[AudioManager](Clone)");
	}
}
