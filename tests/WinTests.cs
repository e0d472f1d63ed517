/*
 * Lands boards in the running scene with Scene.Land and steps the frame loop to follow what comes
 * after. It covers the payment and roll-up, winners exploding, the symbols above falling into
 * their place, the new board being valued, the coin shower, free spins, and the lines being drawn
 * and blinking. Frame loops carry caps so a test fails, rather than running on, when the expected
 * state never comes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class WinTests
{
	[Fact]
	public void AWinIsPaidItsSymbolsExplodeThoseAboveFallInAndTheBoardIsValuedAgain() {
		DropSlots slots = Settled();
		for (int i = 0; i < 4; i++) {
			slots.DecreaseLines();
		}
		GameObject[] top = slots.reelInfo.Select(reel => reel.slotOrder[2].sprite).ToArray();
		GameObject[] middle = slots.reelInfo.Select(reel => reel.slotOrder[1].sprite).ToArray();
		// Three Cherries on the middle row pay xThree 2 at bet 1, so coins reach 1002 at once
		// while the shown balance rolls up behind them.
		Land(slots, "Bell Bell Bell Lemon Seven", "Cherry Cherry Cherry Lemon Bell", "Lemon Seven Lemon Seven Lemon");
		Assert.Equal(1002, Example.Player.coins);
		Assert.Equal("2", Text(slots, DisplayInfo.FunctionType.TotalWin));
		Assert.True(Example.Player.fluxCoins < Example.Player.coins);
		FrameLoop.Step(Example.FrameTime);
		// The coin shower is on one frame after the win.
		Assert.True(slots.coinShower.emission.enabled);
		// The fallen bells make the next win.
		for (int frame = 0; frame < 500 && Text(slots, DisplayInfo.FunctionType.TotalWin) != "3"; frame++) {
			FrameLoop.Step(Example.FrameTime);
		}
		Assert.Equal("3", Text(slots, DisplayInfo.FunctionType.TotalWin));
		Assert.Equal(1005, Example.Player.coins);
		// On reels 0 to 2 the middle symbols are destroyed, the old top symbols now sit in the
		// middle, and a new symbol fills the top; reels 3 and 4 keep both of theirs.
		for (int reel = 0; reel < 5; reel++) {
			Assert.Equal(reel >= 3, (bool) middle[reel]);
			Assert.Equal(reel < 3 ? top[reel] : middle[reel], slots.reelInfo[reel].slotOrder[1].sprite);
			Assert.True(slots.reelInfo[reel].slotOrder[2].sprite);
			Assert.Equal(reel >= 3, top.Contains(slots.reelInfo[reel].slotOrder[2].sprite));
		}
		// Once idle, the roll-up has caught up and the coin shower is off.
		Example.RunUntilIdle(slots);
		Assert.Equal(Example.Player.coins, Example.Player.fluxCoins);
		Assert.False(slots.coinShower.emission.enabled);
	}

	[Fact]
	public void AnAvalancheThatEmptiesWholeReelsStillValuesTheNewBoardAndEndsTheSpin() {
		DropSlots slots = Settled();
		// Set the way a spin sets it. A board of Lemons only puts five of a kind on every line,
		// and the settled scene must still end with dropping false.
		slots.dropping = true;
		string lemons = "Lemon Lemon Lemon Lemon Lemon";
		Land(slots, lemons, lemons, lemons);
		Example.RunUntilIdle(slots);
		Assert.False(slots.dropping);
	}

	[Fact]
	public void ScattersWonGiveFreeSpinsThatTakeNoBetWhileLinesAndBetStayPut() {
		DropSlots slots = Settled();
		// Three scatters give 3 free spins, and one more frame shows the free-spin object.
		Land(slots, "Scatter Lemon Scatter Lemon Scatter", Filler, Filler);
		FrameLoop.Step(Example.FrameTime);
		Assert.True(slots.scatterObject.activeSelf);
		// Line and bet presses during free spins change nothing.
		Example.Press(slots, ButtonInfo.FunctionType.IncreaseLines);
		Example.Press(slots, ButtonInfo.FunctionType.IncreaseBet);
		Assert.Equal("5", Text(slots, DisplayInfo.FunctionType.LineCount));
		Assert.Equal("1", Text(slots, DisplayInfo.FunctionType.BetAmount));
		var shown = new List<string>();
		int spins = 0;
		bool dropping = false;
		float coins = Example.Player.coins;
		// Runs up to 5000 frames while free spins or a drop go on. Each change of dropping from
		// false to true counts as one spin, and coins may never fall, since free spins take no
		// bet.
		for (int frame = 0; frame < 5000 && (slots.scatterObject.activeSelf || slots.dropping); frame++) {
			shown.Add(slots.scatterCountObject.text);
			FrameLoop.Step(Example.FrameTime);
			spins += !dropping && slots.dropping ? 1 : 0;
			dropping = slots.dropping;
			Assert.True(Example.Player.coins >= coins);
			coins = Example.Player.coins;
		}
		Assert.Equal(3, spins);
		// The count shown runs 3, 2, 1, in that order.
		Assert.Equal(new[] { "3", "2", "1" }, shown.Distinct());
		Assert.False(slots.scatterObject.activeSelf);
	}

	/// <summary>
	/// A line point at an elbow, at the z of -0.5 where the tests expect line points.
	/// </summary>
	static Vector3 Elbow(DropSlots slots, int index) => new Vector3(slots.elbowPositions[index].x, slots.elbowPositions[index].y, -0.5f);

	[Fact]
	public void EachLineRunsThroughItsRowsMirroredWhenItsBoxIsOnTheRightWithItsNumberDrawnInTheBox() {
		DropSlots slots = Settled();
		LineInfo middle = slots.linesInfo.lineInfo[0], vee = slots.linesInfo.lineInfo[3];
		Assert.Equal(new[] { 1, 4, 7, 10, 13 }, middle.lineNumbers);
		Assert.Equal(new[] { 0, 4, 8, 10, 12 }, vee.lineNumbers);
		LineRenderer box = middle.lineParent.GetComponent<LineRenderer>(), first = middle.lineParent.transform.GetChild(0).GetComponent<LineRenderer>(), last = middle.lineParent.transform.GetChild(4).GetComponent<LineRenderer>();
		Assert.Equal(middle.lineBoxPosition + new Vector3(0.5f, 0, -0.5f), box.GetPosition(0));
		Assert.Equal(Elbow(slots, 1), box.GetPosition(1));
		Assert.Equal(new[] { Elbow(slots, 1), Elbow(slots, 4) }, new[] { first.GetPosition(0), first.GetPosition(1) });
		Assert.Equal(Elbow(slots, 13) + new Vector3(5, 0, -0.5f), last.GetPosition(1));
		box = vee.lineParent.GetComponent<LineRenderer>();
		first = vee.lineParent.transform.GetChild(0).GetComponent<LineRenderer>();
		last = vee.lineParent.transform.GetChild(4).GetComponent<LineRenderer>();
		Assert.Equal(vee.lineBoxPosition - new Vector3(0.5f, 0, -0.5f), box.GetPosition(0));
		Assert.Equal(Elbow(slots, 12), box.GetPosition(1));
		Assert.Equal(new[] { Elbow(slots, 12), Elbow(slots, 10) }, new[] { last.GetPosition(0), last.GetPosition(1) });
		Assert.Equal(Elbow(slots, 0) - new Vector3(5, 0, -0.5f), first.GetPosition(1));
		Assert.Equal(0.05f, first.startWidth);
		Camera eye = slots.GetComponent<Camera>();
		for (int i = 0; i < 5; i++) {
			Vector3 centre = eye.WorldToScreenPoint(slots.linesInfo.lineInfo[i].lineBoxPosition);
			// Each label is a 24 by 24 rectangle centred on the box's screen point, with y flipped
			// because GUI counts from the top, and it shows the line number i + 1.
			Assert.Equal((new Rect(centre.x - 12, UnityEngine.Screen.height - centre.y - 12, 24, 24), (i + 1).ToString()), GUI.labels[i]);
		}
	}

	[Fact]
	public void TheWinningLinesBlinkAfterAWin() {
		DropSlots slots = Settled();
		Land(slots, Filler, "Cherry Cherry Cherry Lemon Bell", Filler);
		for (int frame = 0; frame < 10; frame++) {
			FrameLoop.Step(Example.FrameTime);
		}
		// After 10 frames, 0.2 seconds, only the winning line shows.
		Assert.Equal(new[] { true, false, false, false, false }, slots.linesInfo.lineInfo.Select(line => line.lineParent.activeSelf));
		for (int frame = 0; frame < 30; frame++) {
			FrameLoop.Step(Example.FrameTime);
		}
		// 30 frames later, 0.8 seconds in all, it is hidden, so the line blinks rather than
		// staying on.
		Assert.False(slots.linesInfo.lineInfo[0].lineParent.activeSelf);
	}
}
