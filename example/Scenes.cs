// Stands in for the engine's scenes: builds StartScene, FightScene and the [AudioManager] prefab in code.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is a builder method registered with EngineHost, and the objects it makes are looked
/// up later by name path, as Play does with paths such as "[UI]/OptionPanel/AccelerateTrigger", so
/// names and nesting here are part of what other code relies on.
/// </summary>
static class Scenes
{
	/// <summary>
	/// Play.Main calls this before loading StartScene, so the names given here must match the
	/// strings passed to scene and prefab loads.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("StartScene", BuildStart);
		EngineHost.RegisterScene("FightScene", BuildFight);
		EngineHost.RegisterPrefab("FrameWorkPrefab/[AudioManager]", BuildAudio);
	}

	// ---------- helpers ----------

	/// <summary>Finds or creates the objects along path under parent (null: a new root) and adds comps to the last one.
	/// Children of a RectTransform get a RectTransform too.</summary>
	static GameObject Node(Transform parent, string path, params Type[] comps)
	{
		// With a null parent there is nothing to search, so the first segment always becomes a new
		// root; for example Node(null, "A/B") makes root A and then B under it.
		Transform cur = parent;
		foreach (string part in path.Split('/'))
		{
			// Existing children are reused, so calls sharing a prefix, such as Img(sp, "Coin")
			// followed by Txt(sp, "Coin/Value"), build on one Coin object rather than making a
			// second.
			Transform found = cur == null ? null : cur.Find(part);
			if (found == null)
			{
				// A new object gets a RectTransform only when its parent has one; UIRoot makes
				// [UI] a rect root, so every panel and widget below it inherits rect transforms,
				// while the GameEntry and GoManager trees stay plain.
				bool rect = cur != null && cur is RectTransform;
				GameObject go = new GameObject(part, rect ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
				found = go.transform;
				// Assigning parent keeps the world position, so the local values are reset to put
				// each new child at its parent's origin with unit scale.
				if (cur != null)
				{
					found.parent = cur;
					found.localPosition = Vector3.zero;
					found.localRotation = Quaternion.identity;
					found.localScale = Vector3.one;
				}
			}
			cur = found;
		}
		// Components go only on the last object of the path; objects created on the way there stay
		// bare.
		return With(cur.gameObject, comps);
	}

	static GameObject With(GameObject go, Type[] comps)
	{
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}

	static T Add<T>(Transform parent, string path) where T : Component { return Node(parent, path, typeof(T)).GetComponent<T>(); }
	static Image Img(Transform p, string path) { return Add<Image>(p, path); }
	static Text Txt(Transform p, string path, string s = "") { Text t = Add<Text>(p, path); t.text = s; return t; }
	/// <summary>
	/// The Image is added before the Button, so every button built here has a graphic on the same
	/// object.
	/// </summary>
	static Button Btn(Transform p, string path) { Node(p, path, typeof(Image)); return Add<Button>(p, path); }
	/// <summary>
	/// Returns its argument so deactivation can wrap a builder call inline.
	/// </summary>
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	/// <summary>
	/// Unlike Node, the caller chooses here whether a top-level object gets a RectTransform.
	/// </summary>
	static GameObject Root(string name, bool rect, params Type[] comps)
	{
		return With(new GameObject(name, rect ? new[] { typeof(RectTransform) } : Type.EmptyTypes), comps);
	}

	/// <summary>
	/// These assets are made from a name only, with no image or sound data set, so only the name
	/// tells them apart.
	/// </summary>
	static Sprite Spr(string n) { return new Sprite { name = n }; }
	static Texture Tex(string n) { return new Texture { name = n }; }
	static AudioClip Clip(string n) { return AudioClip.Create(n, 1f); }
	/// <summary>
	/// Names run from prefix plus 0 up to n minus 1; Clips("click", 5) gives click0 to click4.
	/// </summary>
	static List<AudioClip> Clips(string prefix, int n)
	{
		List<AudioClip> l = new List<AudioClip>();
		for (int i = 0; i < n; i++) l.Add(Clip(prefix + i));
		return l;
	}

	/// <summary>
	/// The panel type must derive from UIPanel, since its panel_name is set through
	/// GetComponent&lt;UIPanel&gt;; the active flag decides which panels are shown when the scene
	/// starts.
	/// </summary>
	static Transform Panel(Transform ui, string name, UIPanelEnum e, Type type, bool active)
	{
		GameObject go = Node(ui, name, typeof(Image), type);
		go.GetComponent<UIPanel>().panel_name = e;
		go.SetActive(active);
		return go.transform;
	}

	/// <summary>
	/// The enum set here is the key that BoatAI later passes to GoManager.GetControllerByName to
	/// reach the CheckPointManager.
	/// </summary>
	static T Ctl<T>(Transform p, string path, GoControlEnum e) where T : GoController
	{
		T c = Add<T>(p, path);
		c.controlname = e;
		return c;
	}

	/// <summary>
	/// Each object marked here carries one language; the NeedMoreCoin and NeedMoreStar panels pair
	/// a CN button with an EN twin whose name ends in _E.
	/// </summary>
	static void Lang(GameObject go, LLanguage l)
	{
		LanguageCheck c = go.AddComponent<LanguageCheck>();
		c.mode = ChangeMode.Active;
		c.language = l;
	}

	/// <summary>
	/// Play.Run notices a scene change by finding a different GameEntry root, so every scene
	/// builder starts here; title adds sign-in and scene controllers, and first is the panel
	/// UIManager opens with.
	/// </summary>
	static void Entry(UIPanelEnum first, bool title)
	{
		Transform e = Root("GameEntry", false, typeof(GameEntry)).transform;
		Node(e, "ResourcesManager", typeof(ResourcesManager));
		Node(e, "DataManager", typeof(DataManager));
		if (title)
		{
			Node(e, "GoManager", typeof(GoManager));
			Ctl<DailySignIn>(e, "GoManager/DailyControler", GoControlEnum.DailyControler);
			Ctl<LoadSceneManager>(e, "GoManager/SceneManager", GoControlEnum.SceneManager);
		}
		Add<UIManager>(e, "UIManager").first_panel = first;
	}

	static Transform UIRoot()
	{
		GameObject ui = Root("[UI]", true);
		// Gives the UI canvas a fixed 1280 by 720 size.
		ui.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
		return ui.transform;
	}

	// ---------- the [AudioManager] prefab ----------

	static GameObject BuildAudio()
	{
		// Each manager gets its AudioSource added before it on the same child, so the source is
		// present whenever the manager looks it up.
		GameObject root = Root("[AudioManager]", false);
		BGMManager bgm = Node(root.transform, "BGMManager", typeof(AudioSource), typeof(BGMManager)).GetComponent<BGMManager>();
		// Index 0 is the title track and 1 to 5 the level tracks, which PlayBgmClip(i) selects;
		// bgm_level3, for example, sits at index 3.
		bgm.bgm_clip_list = new List<AudioClip> { Clip("bgm_title") };
		for (int i = 1; i <= 5; i++) bgm.bgm_clip_list.Add(Clip("bgm_level" + i));
		SFXManager sfx = Node(root.transform, "SFXManager", typeof(AudioSource), typeof(SFXManager)).GetComponent<SFXManager>();
		sfx.click_clip_list = Clips("click", 5);
		sfx.sfx_clip_list = Clips("sfx", 3);
		return root;
	}

	// ---------- StartScene ----------

	static void BuildStart()
	{
		Entry(UIPanelEnum.StartPanel, true);
		Transform ui = UIRoot();

		// Only StartPanel and TopPanel start active here; every other StartScene panel is built
		// inactive.
		Transform sp = Panel(ui, "StartPanel", UIPanelEnum.StartPanel, typeof(StartPanel), true);
		Btn(sp, "StartModeOneBtn"); Txt(sp, "StartModeOneBtn/Text");
		Btn(sp, "DailyBtn"); Txt(sp, "DailyBtn/Text", "Daily");

		Transform tp = Panel(ui, "TopPanel", UIPanelEnum.TopPanel, typeof(TopPanel), true);
		Img(tp, "Coin"); Txt(tp, "Coin/Value", "0");
		Img(tp, "Star"); Txt(tp, "Star/Value", "0");
		Btn(tp, "PlusBtn"); Btn(tp, "SettingBtn");

		BuildSelectBoat(ui);
		BuildSelectLevel(ui);

		Transform dp = Panel(ui, "DailyRewardPanel", UIPanelEnum.DailyRewardPanel, typeof(DailyRewardPanel), false);
		Img(dp, "Back"); Txt(dp, "Back/Title"); Btn(dp, "Back/CloseBtn");
		for (int i = 0; i < 7; i++)
		{
			// Seven cells Day1 to Day7; each cell's Button calls its own DailyReward.OnClick, and
			// the coin label is set to 50 times the day number, so Day3 shows 150.
			GameObject c = Node(dp, "Back/Day" + (i + 1), typeof(Image), typeof(Button), typeof(DailyReward));
			DailyReward d = c.GetComponent<DailyReward>();
			d.btnImg = c.GetComponent<Image>();
			d.dayText = Txt(c.transform, "DayText");
			Img(c.transform, "Coin"); Txt(c.transform, "Coin/Value", ((i + 1) * 50).ToString());
			d.rewardGotImg = Img(c.transform, "GotImg");
			d.getText = Txt(c.transform, "GetText");
			d.togetBtnSprite = Spr("daily_toget");
			d.normalBtnSprite = Spr("daily_normal");
			c.GetComponent<Button>().onClick.AddListener(d.OnClick);
		}

		Transform st = Panel(ui, "SettingPanel", UIPanelEnum.SettingPanel, typeof(SettingPanel), false);
		Img(st, "SettingBack"); Btn(st, "SettingBack/CloseBtn");
		// Both controls put a Slider at SettingBack/<name>/Slider, which Play's slide command
		// reaches with "[UI]/SettingPanel/SettingBack/MusicControl/Slider 0.3".
		foreach (string s in new[] { "SoundControl", "MusicControl" })
		{
			Add<Slider>(st, "SettingBack/" + s + "/Slider");
			Img(st, "SettingBack/" + s + "/SwitchIconOn"); Img(st, "SettingBack/" + s + "/SwitchIconOff");
			Txt(st, "SettingBack/" + s + "/Label");
		}

		Transform ul = Panel(ui, "UnLockPanel", UIPanelEnum.UnLockPanel, typeof(UnLockPanel), false);
		Img(ul, "UnLockBack"); Txt(ul, "UnLockBack/Des"); Btn(ul, "UnLockBack/OKBtn"); Txt(ul, "UnLockBack/OKBtn/Text");

		Transform nc = Panel(ui, "NeedMoreCoinPanel", UIPanelEnum.NeedMoreCoinPanel, typeof(NeedMoreCoinPanel), false);
		Img(nc, "Back"); Txt(nc, "Back/Des");
		// Builds OKBtn and CloseBtn each with an EN twin OKBtn_E and CloseBtn_E.
		foreach (string s in new[] { "OKBtn", "CloseBtn" })
		{
			Lang(Btn(nc, "Back/" + s).gameObject, LLanguage.CN);
			Lang(Btn(nc, "Back/" + s + "_E").gameObject, LLanguage.EN);
		}

		Transform ns = Panel(ui, "NeedMoreStarPanel", UIPanelEnum.NeedMoreStarPanel, typeof(NeedMoreStarPanel), false);
		Img(ns, "Back"); Txt(ns, "Back/Des");
		Lang(Btn(ns, "Back/OKBtn").gameObject, LLanguage.CN);
		Lang(Btn(ns, "Back/OKBtn_E").gameObject, LLanguage.EN);

		Transform rp = Panel(ui, "RatePanel", UIPanelEnum.RatePanel, typeof(RatePanel), false);
		Img(rp, "Back"); Btn(rp, "Back/CloseBtn"); Btn(rp, "Back/OKBtn");
	}

	static void BuildSelectBoat(Transform ui)
	{
		Transform sb = Panel(ui, "SelectBoatPanel", UIPanelEnum.SelectBoatPanel, typeof(SelectBoatPanel), false);
		// The six models are named by boat id from 1001, matching BoatClass.Index = Id - 1001, so
		// Boat1003 is index 2; only Boat1001 starts active.
		Transform bui = Node(sb, "BoatPreview/BoatUI", typeof(BoatUI)).transform;
		bui.localPosition = new Vector3(0, -60, 0);
		for (int i = 0; i < 6; i++) Node(bui, "Boat" + (1001 + i)).SetActive(i == 0);
		// Both lock-state images start hidden.
		Off(Img(sb, "BoatPreview/State").gameObject);
		Off(Img(sb, "BoatPreview/State_E").gameObject);
		for (int i = 0; i < 6; i++) Img(sb, "BoatPreview/BoatToggleGroup/Toggle" + (i + 1));
		Img(sb, "BoatPreview/LockIcon");
		Btn(sb, "BoatPreview/PrevBtn"); Btn(sb, "BoatPreview/NextBtn");
		// Three stat rows in the order max speed, accelerate and flexibility, each with a base
		// value, a plus value and two fill bars.
		foreach (string s in new[] { "MaxSpeedInfo", "AccelerateInfo", "FlexiInfo" })
		{
			string b = "BoatInfo/" + s + "/";
			Img(sb, b + "Icon"); Txt(sb, b + "BaseNumber"); Txt(sb, b + "BaseNumber/PlusNumber");
			Img(sb, b + "BarBack"); Img(sb, b + "BarBack/PlusFill"); Img(sb, b + "BarBack/BaseFill");
		}
		foreach (string s in new[] { "MaxSpeedPlusBtn", "AcceleratePlusBtn", "FlexiPlusBtn" })
		{
			string b = "BottomPlusBack/" + s + "/";
			Img(sb, b + "Gold"); Txt(sb, b + "Gold/Value"); Btn(sb, b + "BtnCollider");
		}
		Img(sb, "BottomPlusBack/GoldIcon"); Txt(sb, "BottomPlusBack/GoldIcon/Price");
		Img(sb, "BottomPlusBack/StarIcon"); Txt(sb, "BottomPlusBack/StarIcon/Value");
		Btn(sb, "BuyBtn"); Btn(sb, "StartBtn"); Btn(sb, "BackBtn");
		// Sprites are assigned after the children exist; the _E pair holds the EN variants of the
		// lock states.
		SelectBoatPanel p = sb.GetComponent<SelectBoatPanel>();
		p.selectRatioSprite = Spr("toggle_on"); p.unSelectRatioSprite = Spr("toggle_off");
		p.lockStateSprite = Spr("lock"); p.unLockStateSprite = Spr("unlock");
		p.lockStateSprite_E = Spr("lock_E"); p.unLockStateSprite_E = Spr("unlock_E");
	}

	static void BuildSelectLevel(Transform ui)
	{
		Transform sl = Panel(ui, "SelectLevelPanel", UIPanelEnum.SelectLevelPanel, typeof(SelectLevelPanel), false);
		Img(sl, "BlackBack"); Img(sl, "BlackBack/Icon"); Txt(sl, "BlackBack/Icon/Name"); Txt(sl, "BlackBack/Icon/Number");
		Img(sl, "BlackBack/Star"); Txt(sl, "BlackBack/Star/Value");
		// Five level slots, Level1 to Level5, each with a lock, number, fill and button, one for
		// each of the five levels FightScene builds.
		for (int i = 1; i <= 5; i++)
		{
			Img(sl, "BlackBack/LevelBox/Locks/Lock" + i);
			Txt(sl, "BlackBack/LevelBox/Numbers/Number" + i, i.ToString());
			Img(sl, "BlackBack/LevelBox/SelectFills/Fill" + i);
			Btn(sl, "BlackBack/LevelBox/SelectBtns/Level" + i);
		}
		Btn(sl, "BlackBack/GoBtn"); Btn(sl, "BackBtn");
		// Racing, Prop and Survival entries below each get three stars with masks; modeSprites
		// holds the selected sprite first and the normal one second.
		Transform mc = Node(sl, "MapCurors", typeof(ModeUIControl)).transform;
		Img(mc, "Light");
		foreach (string m in new[] { "Racing", "Prop", "Survival" })
		{
			Transform t = Node(mc, m, typeof(Image), typeof(Button), typeof(ModeSelectUI)).transform;
			Txt(t, "Text");
			for (int s = 1; s <= 3; s++) { Img(t, "Stars/Star" + s); Img(t, "Stars/Star" + s + "/Mask"); }
		}
		mc.GetComponent<ModeUIControl>().modeSprites = new[] { Spr("mode_selected"), Spr("mode_normal") };
		SelectLevelPanel p = sl.GetComponent<SelectLevelPanel>();
		p.curorSelectSprite = Spr("curor_select"); p.curorUnSelectSprite = Spr("curor_unselect"); p.curorLockSprite = Spr("curor_lock");
	}

	// ---------- FightScene ----------

	static readonly string[] itemTags = { TAG.Gold, TAG.Nitro, TAG.Gold, TAG.Swap, TAG.Gold, TAG.Defence, TAG.Gold, TAG.Wall };
	/// <summary>
	/// Checkpoints sit on a circle of this radius, 45 degrees apart, so neighbours are about 2 × 40
	/// × sin 22.5° ≈ 30.6 units apart.
	/// </summary>
	const float radius = 40f;

	static void BuildFight()
	{
		// FightScene opens on GameInfoPanel and builds its own top-level GoManager, so title is
		// false.
		Entry(UIPanelEnum.GameInfoPanel, false);

		Transform scenes = Root("[Scenes]", false, typeof(LevelData)).transform;
		// Levels 1001 to 1005 are spaced 200 units apart on x, so the 80-unit-wide loops never
		// overlap; l = 2 puts Level1003 at x = 400.
		for (int l = 0; l < 5; l++) BuildLevel(scenes, 1001 + l, new Vector3(l * 200f, 0, 0));

		Transform gm = Root("GoManager", false, typeof(GoManager)).transform;
		Ctl<LevelController>(gm, "LevelController", GoControlEnum.LevelController);
		Transform bm = Ctl<BoatsManager>(gm, "BoatsManager", GoControlEnum.BoatsManager).transform;
		Transform camPos = null;
		// PlayerBoat must stay the first child of BoatsManager, because BoatAI.Awake sets AI from
		// the sibling index and Play.Drive looks the boat up at GoManager/BoatsManager/PlayerBoat.
		string[] boatNames = { "PlayerBoat", "AIBoat1", "AIBoat2", "AIBoat3" };
		for (int i = 0; i < 4; i++)
		{
			Transform b = Node(bm, boatNames[i], typeof(SphereCollider), typeof(BoatController), typeof(BoatAI), typeof(BoatItemController), typeof(BoatModelSet)).transform;
			b.tag = i == 0 ? TAG.Player : TAG.Boat;
			b.GetComponent<SphereCollider>().radius = 1f;
			b.GetComponent<BoatController>().player = i == 0;
			b.GetComponent<BoatAI>().AI = i != 0;
			// The three effect objects start inactive under Effects.
			foreach (string e in new[] { "SwapEffect", "DefenceEffect", "IceBox" }) Off(Node(b, "Effects/" + e));
			for (int m = 0; m < 6; m++) Node(b, "BodyModel/Model" + (1001 + m));
			if (i == 0)
			{
				// The camera target sits 4 up and 8 behind the player boat; i == 0 always runs, so
				// camPos is set before the camera uses it.
				camPos = Node(b, "CameraPos").transform;
				camPos.localPosition = new Vector3(0, 4, -8);
			}
		}
		Ctl<BoatPosManager>(gm, "BoatPosManager", GoControlEnum.BoatPosManager);
		Ctl<CheckPointManager>(gm, "CheckPointManager", GoControlEnum.CheckPointManager);
		Ctl<BoatTimeController>(gm, "BoatTimeController", GoControlEnum.BoatTimeController);
		Ctl<SurvivalModeController>(gm, "SurvivalModeController", GoControlEnum.SurvivalModeController);

		BuildFightUI(UIRoot());

		// A fully black image configured to tween to transparent black over one second.
		GameObject black = Node(Root("Canvas", true).transform, "Black", typeof(Image), typeof(DOTweenAnimation));
		black.GetComponent<Image>().color = new Color(0, 0, 0, 1);
		DOTweenAnimation anim = black.GetComponent<DOTweenAnimation>();
		anim.endValueColor = new Color(0, 0, 0, 0);
		anim.duration = 1f;

		GameObject cam = Root("Main Camera", false, typeof(Camera), typeof(MainCameraControler));
		cam.transform.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 10, -20);
		MainCameraControler mcc = cam.GetComponent<MainCameraControler>();
		mcc.targetTrans = camPos;
		mcc.mainCameraTrans = cam.transform;
	}

	/// <summary>A closed loop of 8 checkpoints on a circle, 4 start slots at checkpoint 0 facing checkpoint 1,
	/// and a pickup in the middle of each stretch between checkpoints.</summary>
	static void BuildLevel(Transform scenes, int id, Vector3 origin)
	{
		// Each level lives at [Scenes]/Levels/Level<id>, offset by origin in the local space of
		// [Scenes].
		Transform lv = Node(scenes, "Levels/Level" + id).transform;
		lv.localPosition = origin;
		Vector3[] pts = new Vector3[8];
		CheckPoint[] cps = new CheckPoint[8];
		for (int i = 0; i < 8; i++)
		{
			// Each step is 45 degrees: i = 0 gives (40, 0, 0) and i = 2 gives (0, 0, 40).
			double a = i * Math.PI / 4;
			pts[i] = new Vector3(radius * (float)Math.Cos(a), 0, radius * (float)Math.Sin(a));
			cps[i] = Add<CheckPoint>(lv, "CheckPoint/CheckPoint" + i);
			cps[i].transform.localPosition = pts[i];
		}
		// The modulo closes the loop, so CheckPoint7's next point is CheckPoint0.
		for (int i = 0; i < 8; i++) cps[i].nextPoint = cps[(i + 1) % 8];

		// From (40, 0, 0) to (28.28, 0, 28.28), fwd ≈ (-0.383, 0, 0.924), right ≈ (0.924, 0,
		// 0.383) and yaw ≈ -22.5°, so the slots face checkpoint 1.
		Vector3 fwd = (pts[1] - pts[0]).normalized;
		Vector3 right = new Vector3(fwd.z, 0, -fwd.x);
		float yaw = (float)(Math.Atan2(fwd.x, fwd.z) * 180 / Math.PI);
		for (int k = 0; k < 4; k++)
		{
			Transform s = Node(lv, "BoatPos/Pos" + (k + 1)).transform;
			// The lateral offsets are -4.5, -1.5, 1.5 and 4.5 and the rear offsets 0, 2, 4 and 6,
			// so Pos1 is leftmost and front and Pos4 rightmost and six units back.
			s.localPosition = pts[0] + right * ((k - 1.5f) * 3f) - fwd * (2f * k);
			s.localEulerAngles = new Vector3(0, yaw, 0);
		}

		for (int i = 0; i < 8; i++)
		{
			GameObject it = Node(lv, "Items/Item" + (i + 1), typeof(SphereCollider), typeof(MeshRenderer), typeof(ItemTrigger));
			// Items sit midway between consecutive checkpoints: Item1 lands at about (34.14, 0,
			// 14.14); even indices are tagged gold, and Items 4 and 8 also get four textures to
			// change between.
			it.transform.localPosition = (pts[i] + pts[(i + 1) % 8]) * 0.5f;
			it.transform.tag = itemTags[i];
			SphereCollider col = it.GetComponent<SphereCollider>();
			col.isTrigger = true;
			col.radius = 2f;
			it.GetComponent<MeshRenderer>().material = new Material { name = "item" };
			if (i == 3 || i == 7)
			{
				ItemRandomChange rc = it.AddComponent<ItemRandomChange>();
				rc.sprites = new List<Texture> { Tex("nitro"), Tex("swap"), Tex("defence"), Tex("wall") };
			}
		}
	}

	static void BuildFightUI(Transform ui)
	{
		Transform gi = Panel(ui, "GameInfoPanel", UIPanelEnum.GameInfoPanel, typeof(GameInfoPanel), true);
		foreach (string s in new[] { "Rank", "Round" }) { Img(gi, s); Txt(gi, s + "/Label"); Txt(gi, s + "/Text"); }
		Img(gi, "SpeedBack"); Txt(gi, "SpeedBack/SpeedValue", "0");
		Img(gi, "TimerBack"); Txt(gi, "TimerBack/TimerValue");
		Img(gi, "GetCoinIcon"); Img(gi, "GetCoinIcon/X"); Txt(gi, "GetCoinIcon/X/No", "0");
		Transform pool = Node(gi, "GoldModeUIPool", typeof(GoldModeUIPool)).transform;
		// The pool's gold icons are hidden by zero scale rather than by deactivation.
		for (int i = 1; i <= 5; i++) Node(pool, "Gold" + i, typeof(Image), typeof(GoldModelUI)).transform.localScale = Vector3.zero;

		Transform op = Panel(ui, "OptionPanel", UIPanelEnum.OptionPanel, typeof(OptionPanel), true);
		// Play.Drive presses these three triggers by path through IPointerDownHandler and
		// IPointerUpHandler, so their names must stay as they are.
		Node(op, "AccelerateTrigger", typeof(Image), typeof(AccelerateTrigger));
		Off(Img(op, "AccelerateState").gameObject);
		Node(op, "LeftTrigger", typeof(Image), typeof(LeftTrigger));
		Node(op, "RightTrigger", typeof(Image), typeof(RightTrigger));
		Off(Img(op, "BrakeIcon").gameObject);
		Btn(op, "ItemBtn"); Img(op, "ItemBtn/ItemIcon"); Img(op, "ItemBtn/NextItemIcon"); Txt(op, "ItemBtn/Count");
		Btn(op, "PauseBtn"); Btn(op, "NextItemBtn");
		// Item sprites in the order nitro, swap, defence and icebox.
		op.GetComponent<OptionPanel>().itemSprites = new[] { Spr("item_nitro"), Spr("item_swap"), Spr("item_defence"), Spr("item_icebox") };

		Transform mm = Panel(ui, "MiniMapPanel", UIPanelEnum.MiniMapPanel, typeof(MiniMapPanel), true);
		Img(mm, "Map");

		Transform rp = Panel(ui, "ReadyPanel", UIPanelEnum.ReadyPanel, typeof(ReadyPanel), true);
		foreach (string s in new[] { "One", "Two", "Three" }) { Img(rp, s); Img(rp, s + "/" + s); }

		Transform sp = Panel(ui, "SurvivalPanel", UIPanelEnum.SurvivalPanel, typeof(SurvivalPanel), true);
		Txt(sp, "CountDownText");

		// Starts inactive; Play.Drive stops driving once this panel is active in the hierarchy.
		Transform gr = Panel(ui, "GameResultPanel", UIPanelEnum.GameResultPanel, typeof(GameResultPanel), false);
		Img(gr, "Back");
		for (int i = 1; i <= 3; i++) { Img(gr, "Back/Stars/Star" + i); Img(gr, "Back/Stars/Star" + i + "/Star"); }
		Img(gr, "Back/Complete"); Img(gr, "Back/Fail");
		for (int i = 1; i <= 3; i++) Img(gr, "Back/ResultInfo/Medals/Medal" + i);
		foreach (string s in new[] { "Rank", "Time", "Reward", "Best" }) { Txt(gr, "Back/ResultInfo/" + s + "/Label", s); Txt(gr, "Back/ResultInfo/" + s + "/Value"); }
		Img(gr, "Back/ResultInfo/Reward/Value/GoldIcon"); Btn(gr, "Back/ResultInfo/Reward/Value/GoldIcon/DoubleGetBtn");
		foreach (string s in new[] { "Back", "Replay", "Next" }) Btn(gr, "Back/Btns/" + s);

		Transform pp = Panel(ui, "PausePanel", UIPanelEnum.PausePanel, typeof(PausePanel), false);
		Img(pp, "Back"); Txt(pp, "Back/Title");
		foreach (string s in new[] { "CloseBtn", "ContinueBtn", "ReStartBtn", "ExitBtn" }) Btn(pp, "Back/" + s);
		foreach (string s in new[] { "SoundControl", "MusicControl" }) { Add<Slider>(pp, "Back/" + s + "/Slider"); Txt(pp, "Back/" + s + "/Label"); }

		Transform ww = Panel(ui, "WrongWayPanel", UIPanelEnum.WrongWayPanel, typeof(WrongWayPanel), false);
		Node(ww, "WrongTextBtn", typeof(Text), typeof(Button));

		// TutorialPanel is built with Node rather than Panel, so it has no Image and its
		// panel_name is set in BuildTutorials; Play.Drive collects its TutorialBase children,
		// inactive ones included.
		BuildTutorials(Node(ui, "TutorialPanel", typeof(TutorialPanel)).transform);
	}

	/// <summary>Tutorial string ids by index (0 and 8 use fixed texts); see Str_CN.xml.</summary>
	public static readonly int[] tutorialStr = { 0, 1029, 1030, 1031, 1036, 1034, 1037, 1038, 0 };

	static void BuildTutorials(Transform tp)
	{
		tp.GetComponent<TutorialPanel>().panel_name = UIPanelEnum.TutorialPanel;
		Color clear = new Color(1, 1, 1, 0);
		for (int i = 0; i < 9; i++)
		{
			// Nine tutorials: 0 is TutorialOne, 8 TutorialThree, 1, 2, 3 and 5 TutorialTwo, and 4,
			// 6 and 7 TutorialFour.
			Type type = i == 0 ? typeof(TutorialOne) : i == 8 ? typeof(TutorialThree) : i <= 3 || i == 5 ? typeof(TutorialTwo) : typeof(TutorialFour);
			Transform t = Node(tp, "Tutorial" + i, typeof(Image), type).transform;
			if (type == typeof(TutorialOne)) { Img(t, "Img"); Txt(t, "Text"); }
			else if (type == typeof(TutorialThree)) { Btn(t, "Btn"); Img(t, "Btn/Finger"); Txt(t, "Btn/Finger/Des"); }
			else
			{
				Img(t, "Back");
				// The string id comes from tutorialStr by index, so Tutorial5 gets 1034 and
				// Tutorial4 gets 1036.
				if (type == typeof(TutorialTwo)) { Img(t, "Back/ItemIcon"); t.GetComponent<TutorialTwo>().itemStrId = tutorialStr[i]; }
				else t.GetComponent<TutorialFour>().stringid = tutorialStr[i];
				Txt(t, "Back/Des"); Txt(t, "TapToContinue");
			}
			// Every Image and Text in the tutorial, inactive ones included, starts as white with
			// zero alpha.
			foreach (Image img in t.GetComponentsInChildren<Image>(true)) img.color = clear;
			foreach (Text txt in t.GetComponentsInChildren<Text>(true)) txt.color = clear;
			// The root backdrop is black with zero alpha, so raising only its alpha darkens the
			// screen.
			t.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		}
	}
}
