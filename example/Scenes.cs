/*
 * Builds each scene's objects in code and registers one builder per scene name with Engine, each
 * wrapped so it logs the load before building. Small helpers stack up the pieces: Obj makes a
 * positioned and optionally inactive object, Img adds an Image, Box a square BoxCollider2D, Tool a
 * slotted tool whose child 0 is a hidden dragging image, and Pulsing and Slide add disabled
 * tweens. Every builder runs Services, directly or through Level, so sound, ads and the fade exist
 * in each scene. The three heart-surgery scenes share HeartSurgery and differ only in the repair
 * popup they pass in. Other code finds objects by the exact names, tags and child order set here.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes laid out in code, as the editor would have: only the objects, names, tags,
/// children, colliders and inspector values that the scripts look up. No art.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Add("ST_MainMenu", MainMenu);
		Add("SelectionScreen", SelectionScreen);
		Add("G1", FirstAid);
		// The repair popup is built when the builder runs, not at registration; as an argument it
		// is created before HeartSurgery's own objects, Services included.
		Add("HeartSurgery_Ape1", () => HeartSurgery(Angioplasty()));
		Add("HeartSurgery_Ape2", () => HeartSurgery(Valve()));
		Add("HeartSurgery_Ape3", () => HeartSurgery(Bypass()));
	}

	static void Add(string scene, System.Action layout)
	{
		// The log line comes before layout, so it is written even if building the scene throws.
		Engine.Register(scene, () => { Debug.Log("Scene loaded: " + scene); layout(); });
	}

	/// <summary>
	/// Parenting comes before localPosition, so x and y are relative to the parent: Obj("Rod",
	/// rodPopup, 845, -361) sits at (845, -361) inside RodPopup. Deactivating comes last and clears
	/// only this object's own flag; its children keep theirs.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject obj = new GameObject(name);
		if (parent != null) obj.transform.SetParent(parent.transform);
		obj.transform.localPosition = new Vector3(x, y, 0);
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// active=false switches off the whole object; shown=false keeps it active and only disables
	/// the Image, as with the knife's Blood and Cut images, which still take fill changes.
	/// </summary>
	static GameObject Img(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, bool shown = true)
	{
		GameObject obj = Obj(name, parent, x, y, active);
		obj.AddComponent<Image>().enabled = shown;
		return obj;
	}

	/// <summary>A square trigger.</summary>
	static GameObject Box(GameObject obj, float size, bool enabled = true)
	{
		// Returns the GameObject rather than the collider so calls nest, as in Box(Img(...), 80).
		// enabled=false gives a target that starts switched off, like the first-aid tray and the
		// tweezer tip.
		BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
		box.size = new Vector2(size, size);
		box.enabled = enabled;
		return obj;
	}

	/// <summary>A tool resting in its tray slot, with its hidden dragging image as child 0.</summary>
	static GameObject Tool(string name, GameObject slot, string tag = "Untagged")
	{
		// The dragging image is added first, so it is child 0, and anything added to the tool
		// later comes after it. GetChild(0) on a tool therefore always reaches "moving".
		GameObject tool = Box(Img(name, slot), 40);
		tool.tag = tag;
		Img("moving", tool, active: false);
		return tool;
	}

	/// <summary>The idle pulse that the tool managers start and a drag stops.</summary>
	static GameObject Pulsing(GameObject obj)
	{
		// Only the end scale and duration are set: up to 1.1 over 0.3 s. The tween starts
		// disabled.
		TweenScale pulse = obj.AddComponent<TweenScale>();
		pulse.to = new Vector3(1.1f, 1.1f, 1);
		pulse.duration = .3f;
		pulse.enabled = false;
		return obj;
	}

	/// <summary>A slide that a script starts by enabling it.</summary>
	static GameObject Slide(GameObject obj, Vector3 to)
	{
		// The start point is read from the current localPosition, so the object must already be
		// placed. For example, sideTray built at (900, 100) slides to (400, 100).
		TweenPosition slide = obj.AddComponent<TweenPosition>();
		slide.from = obj.transform.localPosition;
		slide.to = to;
		slide.duration = .5f;
		slide.enabled = false;
		return obj;
	}

	static AudioSource Music(GameObject obj, string clip)
	{
		AudioSource source = obj.AddComponent<AudioSource>();
		// The clip carries only a name; Program prints that name when it reports the music.
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>Sound, ads and the fade, in every scene.</summary>
	static void Services()
	{
		GameObject obj = Obj("SoundController");
		SoundController sound = obj.AddComponent<SoundController>();
		sound.bgMusic = Music(obj, "MenuMusic");
		sound.mainMenuMusic = Music(obj, "LevelMusic");
		sound.effects = obj.AddComponent<AudioSource>();
		// Every public AudioClip field of SoundController gets a clip named after the field, so
		// none of those fields is left null in any scene.
		foreach (FieldInfo field in typeof(SoundController).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, new AudioClip { name = field.Name });
		Obj("AdsController").AddComponent<AdsController>();
		// Img adds the Image before Fade is added, so Fade.Awake's GetComponent<Image> finds it.
		Img("Fade").AddComponent<Fade>();
	}

	static void Loader(GameObject obj)
	{
		// The loading screen is a child of the object holding the loader and starts inactive;
		// Program reads its activeSelf after asking for a load.
		obj.AddComponent<ST_LoadScene>().LoadingScreen = Obj("LoadingScreen", obj, active: false);
	}

	static void MainMenu()
	{
		Services();
		GameObject menu = Obj("MainMenu");
		ST_MainMenuAnimation animation = menu.AddComponent<ST_MainMenuAnimation>();
		// Each button starts away from its stop position: play at y -700 against a stop at -150,
		// and rate and more at x -700 and 700 against stops at -300 and 300.
		animation.playButton = Obj("PlayButton", menu, 0, -700);
		animation.rateButton = Obj("RateButton", menu, -700, -300);
		animation.moreButton = Obj("MoreButton", menu, 700, -300);
		animation.playButtonStopPossiton = new Vector3(0, -150, 0);
		animation.rateButtonStopPosition = new Vector3(-300, -300, 0);
		animation.moreButtonStopPosition = new Vector3(300, -300, 0);
		animation.playButton.AddComponent<ST_PlayButtonAnimation>();
		// The girl starts at x -400 and is given an end point at x 400 and a time of 3.
		ST_GirlAnimation girl = Obj("Girl", menu, -400, -200).AddComponent<ST_GirlAnimation>();
		girl.girlEndingPosition = new Vector3(400, -200, 0);
		girl.timeToAnimate = 3;
		menu.AddComponent<ST_MainMenuManager>();
		Loader(menu);
	}

	static void SelectionScreen()
	{
		Services();
		GameObject selection = Obj("SelectionScreen");
		selection.AddComponent<ST_SelectionScript>();
		Loader(selection);
	}

	/// <summary>Timer, heart rate, pause and quit, and the end popup of a level scene.</summary>
	static void Level(int totalTime)
	{
		Services();
		TopBar top = Obj("TopBar").AddComponent<TopBar>();
		// totalTime comes from the calling level: 90 for first aid, 240 for each surgery scene.
		top.totalTime = totalTime;
		top.timeBar = Obj("TimeBar", top.gameObject).AddComponent<Image>();
		GameObject hrm = Obj("HRM");
		hrm.AddComponent<Text>();
		hrm.AddComponent<HRM>().hrmValue = 80;

		PauseQuit pause = Obj("PauseQuit").AddComponent<PauseQuit>();
		// Every pause and quit object starts inactive. The two music sprites carry names only,
		// which is what Program prints to show which one the button has.
		pause.bg = Obj("PopupBackdrop", active: false);
		pause.pausePopup = Obj("PausePopup", active: false);
		pause.musicBtnImage = Img("MusicButton", pause.pausePopup).GetComponent<Image>();
		pause.musicOnSprite = new Sprite { name = "music_on" };
		pause.musicOffSprite = new Sprite { name = "music_off" };
		pause.quitPopup = Obj("QuitPopup", active: false);

		Superhero_Popup superhero = Obj("Superhero_Popup").AddComponent<Superhero_Popup>();
		// The end popup starts inactive; Program waits for its activeSelf to know that a level is
		// over.
		superhero.popup = Obj("SuperheroPopup", active: false);
		superhero.popupText = Obj("Text", superhero.popup).AddComponent<Text>();
	}

	/// <summary>Two target sites in a row from (x, y), each built by make and given a "hint" image.</summary>
	static Image[] Sites(float x, float y, System.Action<GameObject, int> make)
	{
		// Always exactly two sites, 200 apart along x. Sites(-300, 200, ...) puts them at (-300,
		// 200) and (-100, 200). make runs before the hint image is added, so "hint" is the site's
		// last child.
		Image[] hints = new Image[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject site = Obj("Site", null, x + 200 * i, y);
			make(site, i);
			hints[i] = Img("hint", site).GetComponent<Image>();
		}
		return hints;
	}

	/// <summary>A toolbox slot: the hint text as child 0, the tool, and its star.</summary>
	static T Slot<T>(G1_Manager manager, int no, string hintText, Image[] hints) where T : Component, new()
	{
		// The slot's parent is the manager's child 0, the inactive "Tools" object, which works
		// only because FirstAid creates Tools before ToolBox. Slots run along x = -450 + 150 * no:
		// slot 1 at -300 and slot 5 at 300.
		GameObject slot = Obj("Slot" + no, manager.transform.GetChild(0).gameObject, -450 + 150 * no, -400);
		// The hint text is the slot's child 0; Program reaches it through
		// tool.transform.parent.GetChild(0) and waits for its Animator, which starts disabled.
		GameObject hint = Img("HintText", slot, 0, 100, active: false);
		Tool_HintText text = hint.AddComponent<Tool_HintText>();
		text.txtString = Obj("Text", hint).AddComponent<Text>();
		text.txtString.text = hintText;
		hint.AddComponent<Animator>().enabled = false;

		GameObject tool = Tool("Tool" + no, slot);
		// The tool's own trigger starts off. MoveTool's hints are the two site hint images passed
		// in.
		tool.GetComponent<BoxCollider2D>().enabled = false;
		MoveTool move = tool.AddComponent<MoveTool>();
		move.beginRot = 30;
		move.totalCollisions = 2;
		move.hints = hints;
		// The star starts at scale zero; Program counts a star as shown when its x scale is 1.
		Obj("star", slot, 0, 60).transform.localScale = Vector3.zero;
		// Slots fill indices 1 to 5; index 0 of the six-entry array is not set here, and Program's
		// loop starts at 1.
		manager.tools[no] = tool;
		return tool.AddComponent<T>();
	}

	static void FirstAid()
	{
		Level(90);
		GameObject xp = Obj("XP");
		xp.AddComponent<Text>();
		xp.AddComponent<XP>();
		ToolBar bar = Obj("ToolBar").AddComponent<ToolBar>();
		bar.bar = Obj("Bar", bar.gameObject).AddComponent<Image>();
		bar.bar.fillAmount = 0;
		bar.arrow = Obj("Arrow", bar.gameObject, 0, 100);
		bar.barAnim = bar.gameObject.AddComponent<Animation>();
		ScrollRect scroll = Obj("Scroll").AddComponent<ScrollRect>();

		G1_Manager manager = Obj("G1_Manager").AddComponent<G1_Manager>();
		Obj("Tools", manager.gameObject, active: false);
		manager.toolBox = Obj("ToolBox", manager.gameObject, 0, -300).transform;
		manager.toolAnim = manager.toolBox.gameObject.AddComponent<Animation>();
		manager.tools = new GameObject[6];

		Slot<CottonCollision>(manager, 1, "Wipe the wounds clean with the cotton", Sites(-300, 200, (site, i) =>
		{
			// The cotton's targets are the "gel" boxes inside each wound, the name Program rubs on
			// with this tool.
			GameObject wound = Obj("wound", site);
			Img("cut", wound);
			Box(Img("gel", wound), 80);
		})).totalCollision = 2;

		Slot<GellCollision>(manager, 2, "Put the gel on the wounds", Sites(100, 200, (site, i) =>
		{
			// For the gel tool the target is the GellCollider itself, and its gelLayer child
			// starts at alpha 0.
			GameObject gel = Box(Obj("GellCollider", site), 80);
			Img("wound", gel);
			Img("gelLayer", gel).GetComponent<Image>().color = new Color(1, 1, 1, 0);
		})).totalCollisions = 2;

		InjectionCollision injection = Slot<InjectionCollision>(manager, 3, "Give the injections", Sites(-300, 0, (site, i) =>
			Box(Obj("InjectionCollider", site), 80).transform.localEulerAngles = new Vector3(0, 0, 20)));
		injection.totalCollision = 2;
		// The piston is added after the dragging image, so it is the syringe's child 1. The tap
		// trigger is a root object that starts inactive.
		injection.piston = Obj("piston", injection.gameObject, 0, 40);
		injection.tapTrigger = Obj("TapInjection", active: false);

		Slot<TissueCollider>(manager, 4, "Wipe the blood away", Sites(100, 0, (site, i) => Box(Img("blood", site), 80))).totalCollision = 2;

		// The first site gets "glass" and the second "nail", the names Program's Pick drags to in
		// that order.
		TweezerCollision tweezer = Slot<TweezerCollision>(manager, 5, "Pick out the glass and the nail", Sites(-300, -200, (site, i) =>
			Box(Img(i == 0 ? "glass" : "nail", site), 80)));
		// The tip is the tweezer's dragging image, given a trigger that starts off and its own
		// MovingTweezerCollision.
		GameObject tip = Box(tweezer.transform.GetChild(0).gameObject, 40, false);
		MovingTweezerCollision moving = tip.AddComponent<MovingTweezerCollision>();
		// Both tweezer scripts share one objects holder, one back and front part and the scroll
		// view. The glass and nail copies inside start hidden.
		moving.tweezerObjects = (tweezer.objects = Obj("objects", tweezer.gameObject)).transform;
		Img("glass", tweezer.objects, active: false);
		Img("nail", tweezer.objects, active: false);
		moving.tweezerBack = tweezer.tweezerBack = Obj("back", tip);
		moving.tweezerFront = tweezer.tweezerFront = Obj("front", tip);
		moving.myScroll = tweezer.myScroll = scroll;
		moving.totalCollisions = 2;

		// The tray sits at local (500, 0) under a holder at (300, -200), and its trigger starts
		// off. Program's Pick aims at the holder's position, the tray's parent.
		GameObject tray = Box(Obj("tray", Obj("TrayHolder", null, 300, -200), 500, 0), 100, false);
		tray.AddComponent<HandTray>();
		Img("glass", tray, active: false);
		Img("nail", tray, active: false);
	}

	/// <summary>A left and a right target, each with its child 0 image.</summary>
	static GameObject Pair(string name, float x, float y, bool active)
	{
		// The group's name gets an "s". Left sits at (x, y) and right at (-x, y):
		// Pair("JhilriCollider", -150, 100, true) gives JhilriCollider_left at (-150, 100) and
		// JhilriCollider_right at (150, 100). Each has a trigger and an "image" child 0.
		GameObject group = Obj(name + "s", active: active);
		Img("image", Box(Obj(name + "_left", group, x, y), 80));
		Img("image", Box(Obj(name + "_right", group, -x, y), 80));
		return group;
	}

	static void HeartSurgery(GameObject repairPopup)
	{
		Level(240);
		// The repair popup comes in already built and inactive.
		Obj("HS_PopupManager").AddComponent<HS_PopupManager>().popup = repairPopup;
		HS_Tools tools = Obj("HS_Tools").AddComponent<HS_Tools>();
		tools.FinishParticles = Obj("FinishParticles").AddComponent<ParticleSystem>();
		GameObject tray = Obj("BottomTray", null, 0, -400);

		HS_Knife knife = Pulsing(Tool("Knife", Obj("KnifeSlot", tray, -100, 0))).AddComponent<HS_Knife>();
		// Blood and cut start hidden with fill 0; Program keeps cutting until the blood fill
		// reaches 1.
		knife.blood_image = Img("Blood", shown: false).GetComponent<Image>();
		knife.blood_image.fillAmount = 0;
		knife.cut_image = Img("Cut", shown: false).GetComponent<Image>();
		knife.cut_image.fillAmount = 0;
		knife.hint = Obj("KnifeHint", active: false);
		Box(Obj("KnifeCollider", null, 0, 250), 80);

		HS_Jhilri jhilri = Pulsing(Tool("Jhilri", Obj("JhilriSlot", tray, 100, 0))).AddComponent<HS_Jhilri>();
		jhilri.GetComponent<BoxCollider2D>().enabled = false;
		// Every public GameObject field of HS_Jhilri gets its own inactive root object, named
		// after the field.
		foreach (FieldInfo hint in typeof(HS_Jhilri).GetFields())
			if (hint.FieldType == typeof(GameObject)) hint.SetValue(jhilri, Obj(hint.Name, active: false));
		// Click is the dragging image's first child, so Program reaches it with
		// GetChild(0).GetChild(0).
		HS_JhilriAnimation click = Obj("Click", jhilri.transform.GetChild(0).gameObject).AddComponent<HS_JhilriAnimation>();
		click.tray_jhilri = jhilri.gameObject;
		GameObject chest = Obj("Chest");
		click.jhilri_left = Obj("MembraneLeft", chest, -150, 100);
		click.jhilri_right = Obj("MembraneRight", chest, 150, 100);
		click.lung_left = Obj("LungLeft", chest, -150, -50);
		click.lung_right = Obj("LungRight", chest, 150, -50);
		click.jhilri_coll = Pair("JhilriCollider", -150, 100, true);
		// Only the JhilriCollider pair starts active; the lung and back pairs start inactive.
		click.lung_coll = Pair("LungCollider", -150, -50, false);
		click.lungback_coll = Pair("LungBack", -300, -50, false);
		click.jhilriback_coll = Pair("JhilriBack", -300, 150, false);

		// Nine entries: indices 0 to 2 are the knife and 3 to 8 the membrane tool. So
		// HS_PopupManager's EnableTool(7) and HS_Handtray's EnableTool(8) both pick the membrane
		// tool.
		tools.tools = new[] { knife.gameObject, knife.gameObject, knife.gameObject, jhilri.gameObject, jhilri.gameObject,
			jhilri.gameObject, jhilri.gameObject, jhilri.gameObject, jhilri.gameObject };
		// HandTray sits 600 to the right of its holder; BringTrayWithSkeleton moves it to local
		// zero, onto the holder.
		Obj("HandTray", Obj("HandTrayHolder", null, 0, -250), 600, 0).AddComponent<HS_Handtray>();
		Obj("Strecher", chest).AddComponent<HS_StrecherCollision>();
	}

	static GameObject Angioplasty()
	{
		GameObject popup = Obj("AngioplastyPopup", active: false);
		// Unlike the knife, the rod is tagged MoveToolTag when the scene is built.
		ANG_rod rod = Pulsing(Tool("ANG_rod", Obj("RodTray", popup, 0, -400), "MoveToolTag")).AddComponent<ANG_rod>();
		Box(Obj("RodCollider", popup, 0, 150), 80);
		rod.rodPopup = Obj("RodPopup", popup);
		// The rod popup starts at scale zero, with a disabled grow tween that also starts from
		// zero.
		rod.rodPopup.transform.localScale = Vector3.zero;
		TweenScale grow = rod.rodPopup.AddComponent<TweenScale>();
		grow.from = Vector3.zero;
		grow.duration = .3f;
		grow.enabled = false;
		rod.rod = Slide(Obj("Rod", rod.rodPopup, 845, -361), Vector3.zero);
		rod.jaali = Obj("jaali", rod.rodPopup);
		// The mesh and the balloon start at widths 0.39 and 0.29; Program prints both after each
		// pump tap.
		rod.jaali.transform.localScale = new Vector3(0.39f, 1, 1);
		rod.baloon = Obj("baloon", rod.rodPopup);
		rod.baloon.transform.localScale = new Vector3(0.29f, 1, 1);
		rod.charbi1 = Obj("charbi1", rod.rodPopup);
		rod.charbi2 = Obj("charbi2", rod.rodPopup);
		rod.pumpObj = Slide(Obj("PumpObj", rod.rodPopup, -700, -200), new Vector3(-200, -200, 0));
		rod.pump = Img("Pump", rod.pumpObj);
		for (int frame = 1; frame <= 4; frame++) Img("frame" + frame, rod.pump, active: false);
		// The pump cover carries the Button whose interactable flag Program taps against.
		rod.pumpCover = Obj("PumpCover", rod.pumpObj);
		rod.pumpCover.AddComponent<Button>();
		return popup;
	}

	static GameObject Valve()
	{
		GameObject popup = Obj("ValvePopup", active: false);
		VALVE_Tools tools = Obj("VALVE_Tools", popup).AddComponent<VALVE_Tools>();
		tools.FinishParticles = Obj("FinishParticles", popup).AddComponent<ParticleSystem>();
		tools.ToolEnableParticle = Obj("ToolEnableParticle", popup).AddComponent<ParticleSystem>();
		tools.hints = new[] { Obj("ValveHint", popup, 0, 100, false) };
		tools.leftTools = Obj("LeftTools", popup, -800, -300);
		tools.rightTools = Obj("RightTools", popup, 800, -300);

		// tweezerCollider is a child of the damaged valve, and both clip images are hidden
		// children of it too.
		GameObject valve = Box(Img("damagedValve", popup, 0, 100), 100);
		Box(Obj("tweezerCollider", valve, 0, -30), 30);
		GameObject emptyValve = Img("emptyValve", popup, 0, 100, shown: false);
		GameObject[] clips = { Img("attachedClip1", valve, -30, 0, shown: false), Img("attachedClip2", valve, 30, 0, shown: false) };
		GameObject sideTray = Slide(Box(Obj("sideTray", popup, 900, 100), 80), new Vector3(400, 100, 0));
		Img("trayHint", sideTray);

		VALVE_Spray spray = Tool("bottomSpray", Obj("SprayTray", tools.leftTools)).AddComponent<VALVE_Spray>();
		spray.movingSprayLoc = "Valve/spray";
		Obj("SprayParticles", spray.transform.GetChild(0).gameObject).AddComponent<ParticleSystem>();

		VALVE_Clip clip = Tool("bottomClip", Obj("ClipTray", tools.leftTools, 0, 120)).AddComponent<VALVE_Clip>();
		clip.attachedClips = clips;

		VALVE_Scissor scissor = Tool("bottomScissor", Obj("ScissorTray", tools.leftTools, 0, 240)).AddComponent<VALVE_Scissor>();
		foreach (string blade in new[] { "bladeTop", "bladeBottom" })
		{
			// Each blade sits under the scissors' dragging image, with a disabled turn to 30
			// degrees over 0.15 s.
			TweenRotation cut = Obj(blade, scissor.transform.GetChild(0).gameObject).AddComponent<TweenRotation>();
			cut.to = new Vector3(0, 0, 30);
			cut.duration = .15f;
			cut.enabled = false;
		}

		VALVE_Tweezer tweezer = Tool("bottomTweezer", Obj("TweezerTray", tools.leftTools, 0, 360)).AddComponent<VALVE_Tweezer>();
		tweezer.tweezerLoc = "Valve/old_valve";
		tweezer.sideTray = sideTray;
		tweezer.emptyValve = emptyValve;

		VALVE_Patti pipe = Tool("bottomNewPipe", Obj("PipeTray", tools.rightTools)).AddComponent<VALVE_Patti>();
		Box(pipe.transform.GetChild(0).gameObject, 40);
		pipe.emptyValve = emptyValve;
		pipe.attachedClips = clips;

		VALVE_Stitch needle = Pulsing(Tool("needle", Obj("NeedleTray", tools.rightTools, 0, 120))).AddComponent<VALVE_Stitch>();
		TweenRotation sew = needle.gameObject.AddComponent<TweenRotation>();
		sew.to = new Vector3(0, 0, 20);
		sew.duration = .15f;
		sew.enabled = false;
		needle.stitchHints = new GameObject[5];
		// Five hidden stitch targets at y -100, running from x -200 for stitch1 to 200 for
		// stitch5; Program drops the needle on each name in turn.
		for (int i = 1; i <= 5; i++)
		{
			needle.stitchHints[i - 1] = Obj("stitchHint" + i, popup, active: false);
			Img("image", Box(Img("stitch" + i, popup, -300 + 100 * i, -100, shown: false), 30));
		}

		GameObject dropperTray = Pulsing(Img("DropperTray", tools.rightTools, 0, 240));
		VALVE_Dropper dropper = Box(Img("dropper", dropperTray), 40).AddComponent<VALVE_Dropper>();
		dropper.dropperTrayImgLoc1 = "Valve/dropper_tray_empty";
		dropper.dropperTrayImgLoc2 = "Valve/dropper_tray";
		// The drop starts hidden inside the dropper, set to slide 60 down.
		Slide(Img("drop", dropper.gameObject, shown: false), new Vector3(0, -60, 0));

		// This order gives the indices Program's HandedOut uses: spray 0, clip 1, scissors 2,
		// tweezer 3, pipe 4, needle 5, dropper 6.
		tools.tools = new[] { spray.gameObject, clip.gameObject, scissor.gameObject, tweezer.gameObject, pipe.gameObject,
			needle.gameObject, dropper.gameObject };
		return popup;
	}

	static GameObject Bypass()
	{
		GameObject popup = Obj("BypassPopup", active: false);
		HB_Artery artery = Obj("Arteries", popup).AddComponent<HB_Artery>();
		Obj("TapHint", artery.gameObject);
		artery.popups = new GameObject[2];
		artery.hints = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			artery.hints[i] = Obj("ArteryHint" + i, popup);
			// The artery popups sit at (1000, 0) and (1000, 600). Each holds two DropSpot targets
			// at x -150 and 150, tagged DropperColliderTag, and Program drags the dropper to the
			// first popup's child 0 and child 1.
			artery.popups[i] = Obj("ArteryPopup" + i, popup, 1000, 600 * i);
			foreach (float x in new[] { -150f, 150f })
			{
				GameObject spot = Box(Img("DropSpot", artery.popups[i], x, 0), 60);
				spot.tag = "DropperColliderTag";
				Img("image", spot);
			}
		}

		HB_Manager manager = Obj("HB_Manager", popup).AddComponent<HB_Manager>();
		manager.FinishParticles = Obj("FinishParticles", popup).AddComponent<ParticleSystem>();
		manager.ToolEnableParticle = Obj("ToolEnableParticle", popup).AddComponent<ParticleSystem>();
		manager.sideTools = Obj("SideTools", popup);
		GameObject slot = Obj("DropperSlot", manager.sideTools, -300, -300);
		// The manager's tool list holds the dropper's slot, not the dropper itself.
		manager.tools = new[] { slot };
		HB_Dropper dropper = Pulsing(Tool("Dropper", slot)).AddComponent<HB_Dropper>();
		Img("pressed", dropper.transform.GetChild(0).gameObject, shown: false);
		// Pressed and drop go under the dropper's dragging image: pressed hidden, drop at scale
		// zero.
		Img("drop", dropper.transform.GetChild(0).gameObject).transform.localScale = Vector3.zero;
		dropper.dropper_hints = new[] { Obj("DropperHint1", popup, active: false), Obj("DropperHint2", popup, active: false) };
		return popup;
	}
}
