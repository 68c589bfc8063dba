/*
 * Drives the main menu scene and checks what it shows and does. The first test runs the scene in
 * twenty steps of .1 and records every distinct value of the play button's scale and z turn and
 * the girl's x position. After that it checks where the buttons end up, that the music is playing
 * and that exactly one ad was requested. The second test calls the three link methods and looks
 * for each printed URL opening. The third starts a scene load, times the fade and the loading
 * screen, then picks ape 2 on the selection screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuSlidesItsButtonsInAnimatesAndPlaysItsMusicAndAd()
	{
		Start("ST_MainMenu");
		ST_MainMenuAnimation menu = Program.Find<ST_MainMenuAnimation>();
		Transform play = menu.playButton.transform, girl = Program.Find<ST_GirlAnimation>().transform;
		// Sets keep only distinct values, so their counts show how many different states were
		// seen, not how many samples were taken.
		var scales = new HashSet<float>();
		var turns = new HashSet<float>();
		var girlAt = new HashSet<float>();
		for (int look = 0; look < 20; look++)
		{
			Engine.Run(.1f);
			scales.Add(play.localScale.x);
			turns.Add(play.localEulerAngles.z);
			girlAt.Add(girl.localPosition.x);
		}

		Assert.Equal(menu.playButtonStopPossiton, play.localPosition);
		Assert.Equal(menu.rateButtonStopPosition, menu.rateButton.transform.localPosition);
		Assert.Equal(menu.moreButtonStopPosition, menu.moreButton.transform.localPosition);
		// Exact float matches: the scale must have been sampled at exactly 1.1 and at exactly 1.
		Assert.Contains(1.1f, scales);
		Assert.Contains(1f, scales);
		// More than five distinct angles out of twenty samples shows the button kept turning
		// instead of resting.
		Assert.True(turns.Count > 5);
		Assert.True(girlAt.Count > 5);
		Assert.True(SoundController._SC.bgMusic.isPlaying);
		Assert.Equal(1, Count("Ad requested: main menu"));
	}

	[Fact]
	public void MenuLinksOpenTheirPages()
	{
		Start("ST_MainMenu");
		ST_MainMenuManager links = Program.Find<ST_MainMenuManager>();
		links.MoreGames();
		links.RateUs();
		links.PrivacyPolicy();

		Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example+Kids+Studio", Printed);
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.examplekids.stone.ice.age.doctor", Printed);
		Assert.Contains("Open URL: http://examplekids.example/privacy.html", Printed);
	}

	[Fact]
	public void PlayFadesThroughTheLoadingScreenAndTheChosenApeGoesToFirstAid()
	{
		Start("ST_MainMenu");
		ST_LoadScene loader = Program.Find<ST_LoadScene>();
		CanvasRenderer fade = Program.Find<Fade>().GetComponent<Image>().canvasRenderer;
		loader.LoadScene("SelectionScreen");
		Engine.Run(.2f);
		// Alpha is full .2 after the load starts and back to 0 after a further .6.
		Assert.Equal(1, fade.GetAlpha());
		Engine.Run(.6f);
		Assert.Equal(0, fade.GetAlpha());
		Assert.True(loader.LoadingScreen.activeSelf);
		// The loading ad is printed only after the scene has switched, not while the loading
		// screen is up.
		Assert.DoesNotContain("Ad requested: loading", Printed);

		Program.Until(() => Program.Scene == "SelectionScreen");
		Assert.Contains("Ad requested: loading", Printed);
		Program.ChooseApe(2);

		Assert.Equal(2, MyConstants.CHAR_NO);
		Assert.Equal("G1", Program.Scene);
	}
}
