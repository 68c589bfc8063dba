using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads the main menu and plays the whole game as a child would, for the ape given as
/// the first argument (1, 2 or 3), writing what happens. A second argument "idle" waits in the
/// first-aid level until its time runs out; "quit" answers the quit dialog with Yes.
/// </summary>
public static class Program
{
	/// <summary>A point clear of every target.</summary>
	public static readonly Vector3 Away = new Vector3(0, 400, 0);

	public static int Main(string[] args)
	{
		int ape = args.Length > 0 ? int.Parse(args[0]) : 1;
		string mode = args.Length > 1 ? args[1] : "";
		Load("ST_MainMenu");
		MainMenu();
		ChooseApe(ape);
		if (mode == "idle")
			Idle();
		else if (!PauseMenu(mode == "quit"))
		{
			FirstAid();
			Next();
			Surgery(ape);
			Next();
		}
		return 0;
	}

	public static void Load(string scene)
	{
		Scenes.Register();
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	public static string Scene => SceneManager.GetActiveScene().name;

	public static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();

	static void Say(string line) => Console.WriteLine("> " + line);

	/// <summary>Runs frames until done; fails if the game never gets there.</summary>
	public static void Until(Func<bool> done, float limit = 30)
	{
		for (float waited = 0; !done(); waited += Engine.frameLength)
		{
			if (waited > limit) throw new TimeoutException("The game got stuck in " + Scene);
			Engine.Frame();
		}
	}

	/// <summary>The triggers with that name in the scene.</summary>
	public static IEnumerable<BoxCollider2D> Targets(string name) =>
		UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.name == name);

	/// <summary>The world position of the enabled trigger with that name.</summary>
	public static Vector3 At(string target) => Targets(target).First(c => c.enabled).transform.position;

	/// <summary>The membrane tool's tap handler, on the child of its dragging image.</summary>
	public static HS_JhilriAnimation Click(HS_Jhilri jhilri) =>
		jhilri.transform.GetChild(0).GetChild(0).GetComponent<HS_JhilriAnimation>();

	/// <summary>Begins a drag on the tool and moves it to the point for a frame, as the event system would.</summary>
	public static void DragTo(Component tool, Vector3 point, string begin = "BeginDrag")
	{
		tool.gameObject.SendMessage(begin);
		Input.mousePosition = point;
		tool.gameObject.SendMessage("Drag");
		Engine.Frame();
	}

	/// <summary>Drags the tool onto the target and lets go.</summary>
	public static void Drop(Component tool, string target)
	{
		DragTo(tool, At(target));
		tool.gameObject.SendMessage("EndDrag");
	}

	/// <summary>Taps the end popup's button and waits for the scene it loads.</summary>
	public static void Next()
	{
		Superhero_Popup popup = Superhero_Popup.instance;
		Say("Popup: " + popup.popupText.text.Replace("\n\n", " - "));
		popup.ChangeScene();
		Until(() => Scene == popup.sceneChange);
	}

	public static void MainMenu()
	{
		Engine.Run(1);
		ST_MainMenuAnimation menu = Find<ST_MainMenuAnimation>();
		Say($"Menu buttons in: play {menu.playButton.transform.localPosition}, rate {menu.rateButton.transform.localPosition}, more {menu.moreButton.transform.localPosition}");
		SoundController sound = SoundController._SC;
		Say($"Music: {sound.bgMusic.clip.name} playing {sound.bgMusic.isPlaying}");
		Transform play = menu.playButton.transform, girl = Find<ST_GirlAnimation>().transform;
		for (int look = 0; look < 3; look++)
		{
			Say($"Play button scale {play.localScale.x:0.00}, turned {play.localEulerAngles.z:0} degrees; girl at {girl.localPosition}");
			Engine.Run(.6f);
		}
		ST_MainMenuManager links = Find<ST_MainMenuManager>();
		links.MoreGames();
		links.RateUs();
		links.PrivacyPolicy();
		Say("Play tapped");
		ST_LoadScene loader = Find<ST_LoadScene>();
		loader.LoadScene("SelectionScreen");
		Engine.Run(1);
		Say("Loading screen shown: " + loader.LoadingScreen.activeSelf);
		Until(() => Scene == "SelectionScreen");
	}

	public static void ChooseApe(int ape)
	{
		Engine.Run(.5f);
		Find<ST_SelectionScript>().SelectCharacter(ape);
		Say("Ape " + MyConstants.CHAR_NO + " chosen");
		Find<ST_LoadScene>().LoadScene("G1");
		Until(() => Scene == "G1");
		Engine.Run(.5f);
	}

	static bool Music() => SoundController._SC.bgMusic.isPlaying || SoundController._SC.mainMenuMusic.isPlaying;

	/// <summary>Escape held down for one frame.</summary>
	public static void Escape()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
	}

	/// <summary>Pause, music off and on, resume, then Escape answered No, or Yes when quit.</summary>
	public static bool PauseMenu(bool quit)
	{
		PauseQuit menu = Find<PauseQuit>();
		int timer = TopBar.instance.timer;
		menu.Pause();
		Engine.Run(3);
		Say($"Paused for 3 s: the timer went from {timer} to {TopBar.instance.timer}; time scale {Time.timeScale}");
		menu.MusicBtnClick();
		Say($"Music off: playing {Music()}, button shows {menu.musicBtnImage.sprite.name}");
		menu.MusicBtnClick();
		Say($"Music on: playing {Music()}, button shows {menu.musicBtnImage.sprite.name}");
		menu.Resume();
		Engine.Run(2);
		Say($"Resumed: the timer stands at {TopBar.instance.timer}");
		Escape();
		Say($"Escape: quit dialog shown {menu.quitPopup.activeSelf}, time scale {Time.timeScale}");
		if (quit)
		{
			menu.QuitYes();
			return true;
		}
		menu.QuitNo();
		Say($"No: quit dialog shown {menu.quitPopup.activeSelf}, time scale {Time.timeScale}");
		return false;
	}

	/// <summary>Waits in the first-aid level without playing until the time runs out.</summary>
	public static void Idle()
	{
		Superhero_Popup popup = Superhero_Popup.instance;
		while (!popup.popup.activeSelf)
		{
			Say($"Time left {TopBar.instance.timer} s, time bar {TopBar.instance.timeBar.fillAmount:0.00}");
			Engine.Run(15);
		}
		Engine.Run(3);
		Next();
	}

	public static void FirstAid()
	{
		G1_Manager manager = G1_Manager.instance;
		manager.TapToolBox();
		Say("Toolbox tapped");
		for (int no = 1; no < manager.tools.Length; no++)
		{
			Until(() => manager.toolNo == no);
			GameObject tool = manager.tools[no];
			Tool_HintText hint = tool.transform.parent.GetChild(0).GetComponent<Tool_HintText>();
			Until(() => hint.GetComponent<Animator>().enabled);
			Say($"Tool {no} handed out, hint: {hint.txtString.text}");
			hint.AfterAnimation();
			ResetBarClip();
			if (tool.GetComponent<CottonCollision>() != null) Rub(tool, "gel");
			else if (tool.GetComponent<GellCollision>() != null) Rub(tool, "GellCollider");
			else if (tool.GetComponent<TissueCollider>() != null) Rub(tool, "blood");
			else if (tool.GetComponent<InjectionCollision>() != null) Inject(tool);
			else Pick(tool);
			Say($"Tool {no} done: XP {XP.instance.XPtext.text}, heart rate {Find<HRM>().GetComponent<Text>().text}");
		}
		Until(() => Superhero_Popup.instance.popup.activeSelf);
		Engine.Run(1.5f);
		Say($"Stars in: {manager.tools.Skip(1).Count(t => t.transform.parent.Find("star").localScale.x == 1)}");
	}

	/// <summary>What the toolbar's ResetBar clip does once it has played: the bar is empty, and its end event.</summary>
	static void ResetBarClip()
	{
		if (!ToolBar.instance.barAnim.IsPlaying("ResetBar")) return;
		ToolBar.instance.bar.fillAmount = 0;
		ToolBar.instance.gameObject.SendMessage("DisableAnimatior");
	}

	static void Report(string step) => Say($"{step}; bar {ToolBar.instance.bar.fillAmount:0.00}");

	/// <summary>Rubs the tool over each target, touch after touch, until the target is done.</summary>
	public static void Rub(GameObject tool, string target)
	{
		foreach (BoxCollider2D spot in Targets(target))
		{
			DragTo(tool.transform, Away, "BeingDrag");
			int touches = 0;
			for (; spot.enabled && touches < 20; touches++)
			{
				Input.mousePosition = spot.transform.position;
				tool.SendMessage("Drag");
				Engine.Frame();
				Input.mousePosition = Away;
				tool.SendMessage("Drag");
				Engine.Frame();
			}
			tool.SendMessage("EndDrag");
			Engine.Run(3.2f);
			Report($"{target} done in {touches} touches");
		}
	}

	static void Inject(GameObject tool)
	{
		foreach (BoxCollider2D site in Targets("InjectionCollider"))
		{
			DragTo(tool.transform, site.transform.position, "BeingDrag");
			tool.SendMessage("EndDrag");
			Say("Syringe docked: " + (tool.transform.parent == site.transform));
			tool.GetComponent<InjectionCollision>().TapInjection();
			Engine.Run(5);
			Report("Injection given");
		}
	}

	static void Pick(GameObject tool)
	{
		Vector3 tray = Find<HandTray>().transform.parent.position;
		foreach (string piece in new[] { "glass", "nail" })
		{
			DragTo(tool.transform, At(piece), "BeingDrag");
			Engine.Run(.7f);
			Input.mousePosition = tray;
			Engine.Run(.1f);
			tool.SendMessage("EndDrag");
			Engine.Run(3.2f);
			Report(piece + " dropped on the tray");
		}
	}

	public static void Surgery(int ape)
	{
		HS_Knife knife = Find<HS_Knife>();
		Until(() => knife.tag == "MoveToolTag");
		DragTo(knife, At("KnifeCollider"));
		Say("Knife docked on KnifeCollider");
		for (Vector3 point = Input.mousePosition; knife.blood_image.fillAmount < 1; point.y -= 2)
		{
			Input.mousePosition = point;
			knife.Drag();
			knife.KnifeDrag();
			Engine.Frame();
		}
		knife.EndDrag();
		Say("Cut made");
		HS_Jhilri jhilri = Find<HS_Jhilri>();
		Turn(jhilri, "JhilriCollider");
		Turn(jhilri, "LungCollider");
		Until(() => HS_PopupManager.instance.popup.activeSelf);
		Say("Repair popup opened: " + HS_PopupManager.instance.popup.name);
		Engine.Run(.5f);
		if (ape == 1) Angioplasty();
		else if (ape == 2) Valve();
		else Bypass();
		Until(() => !HS_PopupManager.instance.popup.activeSelf);
		Say("Repair popup closed");
		Turn(jhilri, "LungBack");
		Turn(jhilri, "JhilriBack");
		Until(() => Superhero_Popup.instance.popup.activeSelf);
	}

	/// <summary>The membrane tool docked on the left and then the right target, and tapped there each time.</summary>
	public static void Turn(HS_Jhilri jhilri, string targets, params string[] sides)
	{
		HS_JhilriAnimation click = Click(jhilri);
		foreach (string side in sides.Length > 0 ? sides : new[] { "_left", "_right" })
		{
			Until(() => jhilri.tag == "MoveToolTag");
			Engine.Run(1.2f);
			DragTo(jhilri, At(targets + side));
			jhilri.EndDrag();
			click.JhilriClick();
		}
	}

	static void Angioplasty()
	{
		ANG_rod rod = Find<ANG_rod>();
		Drop(rod, "RodCollider");
		Say("Rod docked on RodCollider");
		Engine.Run(4);
		for (int tap = 1; rod.pumpCover.GetComponent<Button>().interactable; tap++)
		{
			rod.StrechGandagi();
			Say($"Pump tap {tap}: mesh width {rod.jaali.transform.localScale.x:0.00}, balloon width {rod.baloon.transform.localScale.x:0.00}");
			Engine.Run(.5f);
		}
	}

	/// <summary>Waits until the valve tool is handed out and its pop is over.</summary>
	public static Component HandedOut(int no)
	{
		GameObject tool = Find<VALVE_Tools>().tools[no];
		Until(() => tool.tag == "Move");
		Engine.Run(.6f);
		return tool.transform;
	}

	static void Valve()
	{
		Drop(HandedOut(0), "damagedValve");
		Say("Spray docked on the valve");
		Component clip = HandedOut(1);
		Drop(clip, "damagedValve");
		Engine.Run(1);
		Drop(clip, "damagedValve");
		Say("Clips dropped twice");
		Component scissor = HandedOut(2);
		Drop(scissor, "damagedValve");
		Until(() => scissor.tag == "Move");
		Drop(scissor, "damagedValve");
		Say("Scissors cut twice");
		Component tweezer = HandedOut(3);
		DragTo(tweezer, At("tweezerCollider"));
		Engine.Run(.6f);
		Input.mousePosition = At("sideTray");
		tweezer.gameObject.SendMessage("Drag");
		Engine.Frame();
		Say("Old valve taken to the side tray");
		Drop(HandedOut(4), "damagedValve");
		Say("New valve in place");
		Component needle = HandedOut(5);
		for (int stitch = 1; stitch <= 5; stitch++)
		{
			Until(() => needle.tag == "Move");
			Drop(needle, "stitch" + stitch);
			Say("Stitch " + stitch);
		}
		Component dropper = HandedOut(6);
		Drop(dropper, "damagedValve");
		dropper.GetComponent<VALVE_Dropper>().PointerDown(dropper.gameObject);
		Say("Dropper docked and pressed");
	}

	static void Bypass()
	{
		HB_Artery artery = Find<HB_Artery>();
		artery.TapArtery(0);
		Say("Artery 0 tapped");
		HB_Dropper dropper = Find<HB_Dropper>();
		Until(() => dropper.tag == "MoveToolTag");
		Engine.Run(1);
		for (int spot = 0; spot < 2; spot++)
		{
			DragTo(dropper, artery.popups[0].transform.GetChild(spot).position);
			dropper.EndDrag();
			dropper.DropperPress();
			dropper.DropperPress();
			dropper.DropperUnpress();
			Engine.Run(1.5f);
			Say($"Drop {spot + 1} given");
		}
	}
}
