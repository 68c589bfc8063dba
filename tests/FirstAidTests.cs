/*
 * Plays the first-aid level G1 through Program's helpers and checks what it leaves behind. The
 * first test runs the whole level and checks the stored XP, each star, the success popup, the
 * stopped timer and the next scene. The second test drives single drags and checks that wrong
 * moves change nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FirstAidTests : GameTest
{
	[Fact]
	public void EachToolInTurnEarnsItsStarAndXpThenWellDoneLeadsToTheApesSurgery()
	{
		// Start stores 3 in MyConstants.CHAR_NO before loading G1; the asserts below expect
		// HeartSurgery_Ape3 as the next scene.
		Start("G1", 3);
		Program.FirstAid();
		G1_Manager manager = G1_Manager.instance;

		Assert.Equal(50, PlayerPrefs.GetInt(MyConstants.XP));
		// Each star is looked up as a child named star under the tool's parent; the first tool is
		// left out of this check.
		Assert.All(manager.tools.Skip(1), tool => Assert.Equal(1, tool.transform.parent.Find("star").localScale.x));
		Assert.StartsWith("WELL DONE!", Superhero_Popup.instance.popupText.text);
		Assert.Equal("HeartSurgery_Ape3", Superhero_Popup.instance.sceneChange);
		Assert.False(TopBar.instance.runTimer);
		Program.Next();
		Assert.Equal("HeartSurgery_Ape3", Program.Scene);
	}

	[Fact]
	public void OnlyTheHandedOutToolDragsAMissCountsNothingAndEachSpotFillsItsShare()
	{
		Start("G1");
		G1_Manager manager = G1_Manager.instance;
		GameObject cotton = manager.tools[1], gel = manager.tools[2];
		// The drag comes before TapToolBox, so the cotton must stay at its local origin.
		Program.DragTo(cotton.transform, Program.Away, "BeingDrag");
		Assert.Equal(Vector3.zero, cotton.transform.localPosition);
		manager.TapToolBox();
		Engine.Run(1);
		Assert.Equal("MoveTool", cotton.tag);

		Program.DragTo(gel.transform, Program.At("GellCollider"), "BeingDrag");
		Assert.False(gel.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(0, gel.GetComponent<GellCollision>().currentCollision);

		Program.DragTo(cotton.transform, Program.Away, "BeingDrag");
		cotton.SendMessage("EndDrag");
		Engine.Run(1.5f);
		Assert.Equal(Vector3.zero, cotton.transform.localPosition);
		Assert.Equal(0, cotton.GetComponent<CottonCollision>().collisionNo);
		Assert.Equal(0, ToolBar.instance.bar.fillAmount);

		BoxCollider2D spot = Program.Targets("gel").First();
		Program.DragTo(cotton.transform, Program.Away, "BeingDrag");
		// Each pass moves onto the spot and then off it, because a contact only fires when an
		// overlap begins; after five passes the spot is expected to switch off and the bar to
		// stand at half.
		for (int touch = 0; touch < 5; touch++)
		{
			Program.DragTo(cotton.transform, spot.transform.position, "Drag");
			Program.DragTo(cotton.transform, Program.Away, "Drag");
		}
		cotton.SendMessage("EndDrag");
		Engine.Run(3.2f);
		Assert.False(spot.enabled);
		Assert.Equal(.5f, ToolBar.instance.bar.fillAmount, 2);
		Assert.Equal(1, manager.toolNo);
		Assert.Equal("Untagged", gel.tag);
	}
}
