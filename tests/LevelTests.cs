/*
 * Runs scene G1 to check behaviour that the level scenes share: the pause menu, the music toggle
 * carrying into a later level, the escape quit dialog, the running-out timer with its single fail
 * ad, and the heart-rate text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pause, quit, timer and heart rate, shared by the level scenes.</summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// mainMenuMusic is the source that plays in level scenes, so this tells whether level music is
	/// on.
	/// </summary>
	static bool LevelMusic => SoundController._SC.mainMenuMusic.isPlaying;

	[Fact]
	public void PauseStopsTimeAndTheMusicChoiceLastsIntoLaterScenes()
	{
		Start("G1");
		PauseQuit menu = Program.Find<PauseQuit>();
		Engine.Run(2);
		menu.Pause();
		// The timer is read just after Pause; three seconds later it must be unchanged.
		int timer = TopBar.instance.timer;
		Engine.Run(3);
		Assert.True(menu.pausePopup.activeSelf && menu.bg.activeSelf);
		Assert.Equal(1, Count("Ad requested: pause"));
		Assert.Equal(timer, TopBar.instance.timer);

		menu.MusicBtnClick();
		Assert.False(LevelMusic);
		Assert.Equal("music_off", menu.musicBtnImage.sprite.name);
		menu.Resume();
		Engine.Run(2);
		Assert.False(menu.bg.activeSelf);
		// The timer counts down, so after Resume it must drop below the paused value.
		Assert.True(TopBar.instance.timer < timer);

		menu.Pause();
		menu.Home();
		Program.Until(() => Program.Scene == "SelectionScreen");
		// Going home from a pause must put timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
		// The music choice made in G1 must hold in the new level: it starts silent, and the toggle
		// turns it back on.
		Program.ChooseApe(1);
		Assert.False(LevelMusic);
		menu = Program.Find<PauseQuit>();
		menu.Pause();
		menu.MusicBtnClick();
		Assert.True(LevelMusic);
		Assert.Equal("music_on", menu.musicBtnImage.sprite.name);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogOnceNoLeavesAPauseUnderItAndYesQuits()
	{
		Start("G1");
		PauseQuit menu = Program.Find<PauseQuit>();
		Program.Escape();
		Program.Escape();
		Assert.True(menu.quitPopup.activeSelf);
		Assert.Equal(1, Count("Ad requested: exit"));
		Assert.Equal(0, Time.timeScale);
		menu.QuitNo();
		Assert.False(menu.bg.activeSelf);
		Assert.Equal(1, Time.timeScale);

		menu.Pause();
		Program.Escape();
		menu.QuitNo();
		Assert.False(menu.quitPopup.activeSelf);
		Assert.True(menu.bg.activeSelf && menu.pausePopup.activeSelf);
		Assert.Equal(0, Time.timeScale);

		Program.Escape();
		menu.QuitYes();
		Assert.Contains("Application.Quit", Printed);
	}

	[Fact]
	public void TheTimeBarEmptiesAndOutOfTimeGoesBackWithOneFailAd()
	{
		Start("G1");
		TopBar top = TopBar.instance;
		Engine.Run(30);
		// After 30 seconds the timer reads 60, so it began at 90 and the bar is at 60/90 of full.
		Assert.Equal(60, top.timer);
		Assert.Equal(60 / 90f, top.timeBar.fillAmount, 3);

		// The out-of-time popup comes first; the fail ad must not appear until the next five
		// seconds, and then only once.
		Program.Until(() => Superhero_Popup.instance.popup.activeSelf, 70);
		Assert.Equal(0, top.timeBar.fillAmount, 3);
		Assert.StartsWith("OUT OF TIME!", Superhero_Popup.instance.popupText.text);
		Assert.DoesNotContain("Ad requested: fail", Printed);
		Engine.Run(5);
		Assert.Equal(1, Count("Ad requested: fail"));
		Program.Next();
		Assert.Equal("SelectionScreen", Program.Scene);
	}

	[Fact]
	public void HeartRateShowsItsValueThenNumbersWithinFiveOfIt()
	{
		Start("G1");
		Text rate = Program.Find<HRM>().GetComponent<Text>();
		Assert.Equal("80", rate.text);
		var shown = new HashSet<string>();
		for (int change = 0; change < 20; change++)
		{
			Engine.Run(5);
			shown.Add(rate.text);
		}
		Assert.True(shown.Count > 1);
		// InRange is inclusive, so values from 75 to 84 are accepted around the starting 80.
		Assert.All(shown, value => Assert.InRange(int.Parse(value), 75, 84));
	}
}
