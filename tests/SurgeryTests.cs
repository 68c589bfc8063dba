/*
 * Runs each ape's heart surgery scene and checks the rules its steps follow. The three per-ape
 * tests call Program.Surgery and look at the popup's end state. Each of them then finishes with
 * AssertSurgeryEnds, which closes the chest by clicking HS_Jhilri and follows the success popup
 * back to the selection screen. The other tests each work one rule by hand: the knife's
 * downward-only cut, the two-sided turn, tools dropped away going back to their slots, and the
 * valve tools that stay locked until enough drops or stitches are done.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The heart surgery with each ape's repair popup, and the rules its steps rest on.</summary>
public class SurgeryTests : GameTest
{
	/// <summary>Chest closed, time stopped, well done, and its button back to the selection screen.</summary>
	void AssertSurgeryEnds()
	{
		// Click returns the jhilri's animation, whose lung and jhilri offsets then show the closed
		// chest.
		HS_JhilriAnimation organs = Program.Click(Program.Find<HS_Jhilri>());
		Assert.False(HS_PopupManager.instance.popup.activeSelf);
		Assert.Equal(new Vector3(-180, 50, 0), organs.lung_left.transform.localPosition);
		Assert.Equal(new Vector3(120, 50, 0), organs.jhilri_right.transform.localPosition);
		// The third argument is a precision, so the scale is matched to three decimal places.
		Assert.Equal(0.5f, Program.Find<HS_StrecherCollision>().transform.localScale.x, 3);
		Assert.False(TopBar.instance.runTimer);
		Assert.Equal(1, Count("Ad requested: success"));
		Assert.StartsWith("WELL DONE!", Superhero_Popup.instance.popupText.text);
		Program.Next();
		Assert.Equal("SelectionScreen", Program.Scene);
	}

	[Fact]
	public void Ape1AngioplastyWidensMeshAndBalloonOnEachPumpTapThenTheSurgeryEnds()
	{
		Start("HeartSurgery_Ape1", 1);
		Program.Surgery(1);
		for (int tap = 1; tap <= 4; tap++)
			Assert.Contains($"Pump tap {tap}: mesh width {0.39 + 0.1 * tap:0.00}, balloon width {0.29 + 0.1 * tap:0.00}", Printed);
		ANG_rod rod = HS_PopupManager.instance.popup.transform.Find("RodCollider").GetChild(0).GetComponent<ANG_rod>();
		Assert.False(rod.pumpCover.GetComponent<Button>().interactable);
		// The mesh scale ends at 0.39, the width the formula gives for tap zero.
		Assert.Equal(0.39f, rod.jaali.transform.localScale.x, 3);
		AssertSurgeryEnds();
	}

	[Fact]
	public void Ape2ValveIsReplacedAndStitchedThenTheSurgeryEnds()
	{
		Start("HeartSurgery_Ape2", 2);
		Program.Surgery(2);
		Transform popup = HS_PopupManager.instance.popup.transform;
		Assert.False(popup.Find("damagedValve").GetComponent<Image>().enabled);
		Assert.Equal("bottomNewPipe", popup.Find("emptyValve").GetChild(0).name);
		for (int stitch = 1; stitch <= 5; stitch++)
			Assert.True(popup.Find("stitch" + stitch).GetComponent<Image>().enabled);
		AssertSurgeryEnds();
	}

	[Fact]
	public void Ape3BypassDropsOnBothSpotsThenTheSurgeryEnds()
	{
		Start("HeartSurgery_Ape3", 3);
		Program.Surgery(3);
		Transform artery = HS_PopupManager.instance.popup.transform.Find("ArteryPopup0");
		Assert.Equal(1000, artery.localPosition.y);
		for (int spot = 0; spot < 2; spot++)
			Assert.Equal(0, artery.GetChild(spot).GetComponent<Image>().canvasRenderer.GetAlpha());
		// After each drop the drop is shown again, so the next press lets a drop be seen.
		Transform drop = HS_PopupManager.instance.popup.transform.Find("SideTools").Find("DropperSlot").GetChild(0).GetChild(0).GetChild(1);
		Assert.Equal(1, drop.GetComponent<Image>().canvasRenderer.GetAlpha());
		AssertSurgeryEnds();
	}

	[Fact]
	public void TheCutGoesOnlyDownward()
	{
		Start("HeartSurgery_Ape1");
		HS_Knife knife = Program.Find<HS_Knife>();
		Program.Until(() => knife.tag == "MoveToolTag");
		Program.DragTo(knife, Program.At("KnifeCollider"));
		Vector3 point = Input.mousePosition;
		// Twenty upward steps of 2 must leave the fill at 0, so moving up cuts nothing.
		for (int step = 0; step < 20; step++)
		{
			point.y += 2;
			Input.mousePosition = point;
			knife.KnifeDrag();
		}
		Assert.Equal(0, knife.blood_image.fillAmount);
		for (int step = 0; step < 20; step++)
		{
			point.y -= 2;
			Input.mousePosition = point;
			knife.KnifeDrag();
		}
		// Each downward step of 2 adds .0065, so twenty steps give 0.13.
		Assert.Equal(20 * .0065f, knife.blood_image.fillAmount, 3);
	}

	[Fact]
	public void ATurnMovesOnOnlyWithBothSidesInEitherOrderAndAMissDoesNothing()
	{
		Start("HeartSurgery_Ape1");
		HS_Jhilri jhilri = Program.Find<HS_Jhilri>();
		HS_JhilriAnimation organs = Program.Click(jhilri);
		Program.Find<HS_Tools>().EnableTool(3);
		Program.Until(() => jhilri.tag == "MoveToolTag");
		// Dropped away from any target, the jhilri goes back to its slot at local zero within .5.
		Program.DragTo(jhilri, Program.Away);
		jhilri.EndDrag();
		Engine.Run(.5f);
		Assert.Equal("JhilriSlot", jhilri.transform.parent.name);
		Assert.Equal(Vector3.zero, jhilri.transform.localPosition);

		// The right side alone leaves the turn at 0 even after 1.5, and the lung collider stays
		// off; only adding the left side moves the turn on.
		Program.Turn(jhilri, "JhilriCollider", "_right");
		Engine.Run(1.5f);
		Assert.Equal(0, jhilri.turn);
		Assert.False(organs.lung_coll.activeSelf);
		Program.Turn(jhilri, "JhilriCollider", "_left");
		Assert.Equal(1, jhilri.turn);
		Assert.True(organs.lung_coll.activeSelf);
	}

	[Fact]
	public void ARodOrDropperDroppedAwayGoesBackToItsSlotWithNothingCounted()
	{
		// Beside the trays, so that the way back crosses no target.
		Vector3 away = new Vector3(400, -300, 0);
		Start("HeartSurgery_Ape1", 1);
		HS_PopupManager.instance.OpenPopup();
		Engine.Frame();
		ANG_rod rod = Program.Find<ANG_rod>();
		Program.DragTo(rod, away);
		rod.EndDrag();
		Engine.Run(3);
		Assert.Equal("RodTray", rod.transform.parent.name);
		Assert.Equal(Vector3.zero, rod.transform.localPosition);
		// A zero popup scale shows that the rod's popup stays hidden after the miss.
		Assert.Equal(Vector3.zero, rod.rodPopup.transform.localScale);

		Start("HeartSurgery_Ape3", 3);
		HS_PopupManager.instance.OpenPopup();
		Engine.Frame();
		HB_Artery artery = Program.Find<HB_Artery>();
		HB_Dropper dropper = Program.Find<HB_Dropper>();
		// Tapping spot 0 comes first, and then the test waits until the dropper is tagged to move.
		artery.TapArtery(0);
		Program.Until(() => dropper.tag == "MoveToolTag");
		Engine.Run(1);
		Program.DragTo(dropper, away);
		dropper.EndDrag();
		// A press after a miss must leave spot 0's collider enabled and its image at full alpha,
		// so no drop was counted there.
		dropper.DropperPress();
		Engine.Run(1);
		Assert.Equal("DropperSlot", dropper.transform.parent.name);
		Assert.Equal(Vector3.zero, dropper.transform.localPosition);
		Assert.True(artery.popups[0].transform.GetChild(0).GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(1, artery.popups[0].transform.GetChild(0).GetComponent<Image>().canvasRenderer.GetAlpha());
	}

	[Fact]
	public void ValveClipAndScissorsNeedBothDropsAndTheNeedleFiveStitches()
	{
		Start("HeartSurgery_Ape2", 2);
		HS_PopupManager.instance.OpenPopup();
		Engine.Frame();
		GameObject[] tools = Program.Find<VALVE_Tools>().tools;
		// Hands out tool number no and drops it on the named target.
		void Use(int no, string target) => Program.Drop(Program.HandedOut(no), target);
		Program.Until(() => tools[0].tag == "Move");
		Program.Find<VALVE_Tools>().EnableTool(1);
		Use(1, "damagedValve");
		Engine.Run(3);
		// A single drop of tool 1 is not enough to tag tools[2]; the second drop lets tool 2 be
		// used.
		Assert.Equal("Untagged", tools[2].tag);
		Use(1, "damagedValve");
		Use(2, "damagedValve");
		Engine.Run(4);
		// Likewise, one drop of tool 2 leaves tools[3] untagged until the second drop.
		Assert.Equal("Untagged", tools[3].tag);
		Use(2, "damagedValve");
		Program.Until(() => tools[3].tag == "Move");

		Program.Find<VALVE_Tools>().EnableTool(5);
		for (int stitch = 1; stitch <= 4; stitch++) Use(5, "stitch" + stitch);
		Engine.Run(3);
		// Four stitches leave tools[6] untagged; only the fifth makes it movable.
		Assert.Equal("Untagged", tools[6].tag);
		Use(5, "stitch5");
		Program.Until(() => tools[6].tag == "Move");
	}
}
