/*
 * Checks the game through its buttons on the example scene, using clicks, presses and touch taps,
 * then looks at the displays, the balance and experience, the button tints, the symbols and the
 * loaded scene. Each test starts from Settled, a fresh build whose first drop has landed. Click
 * waits until the scene is idle, while Press runs only the frame of the click, so state during a
 * drop can be checked straight after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class GameTests
{
	[Fact]
	public void TheFirstDropLaysFifteenIconsAndShowsLinesBetAndTotalBet() {
		DropSlots slots = Settled();
		GameObject[] symbols = Symbols(slots);
		// Counts distinct symbol objects that are still alive, so 15 means no two slots share an
		// object and none holds a destroyed one.
		Assert.Equal(15, symbols.Distinct().Count(symbol => symbol));
		Assert.All(symbols, symbol => Assert.Contains(symbol.name, slots.iconInfo.Select(icon => icon.Name)));
		// Line count 5, bet 1, an empty total win, and a total bet of 5 lines times 1.
		Assert.Equal(new[] { "5", "1", "", "5" }, slots.displayInfo.Select(display => display.textObject.text));
		// Every icon, the last one too, can be drawn.
		Assert.Equal(slots.iconInfo.Length, Enumerable.Range(0, 300).Select(_ => slots.GenerateNewID()).Distinct().Count());
	}

	/// <summary>
	/// The pay table is the last texture drawn and fills the screen. The Spin click after it only
	/// closes it, so no bet is taken and the symbols stay the same objects.
	/// </summary>
	[Fact]
	public void ThePayTableCoversTheScreenUntilTheNextClickWhichPressesNothingElse() {
		DropSlots slots = Settled();
		Example.Click(slots, ButtonInfo.FunctionType.PayTable);
		Assert.Equal((new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), (Texture) slots.payTableImage), GUI.textures.Last());
		GameObject[] symbols = Symbols(slots);
		Example.Click(slots, ButtonInfo.FunctionType.Spin);
		Assert.DoesNotContain(GUI.textures, drawn => drawn.image == slots.payTableImage);
		Assert.Equal(1000, Example.Player.coins);
		Assert.Equal(symbols, Symbols(slots));
	}

	/// <summary>
	/// Tint of a button's sprite material, which the spin test expects to be gray on Spin during a
	/// drop and white once the drop settles.
	/// </summary>
	static Color ButtonColor(DropSlots slots, ButtonInfo.FunctionType function) =>
		System.Array.Find(slots.buttonInfo, button => button.functionType == function).sprite.GetComponent<SpriteRenderer>().material.color;

	[Fact]
	public void SpinTakesLinesTimesBetAndDropsAnewWithTheButtonsGreyMeanwhile() {
		DropSlots slots = Settled();
		GameObject[] before = Symbols(slots);
		// One frame after the press, 995 is 1000 less 5 lines at bet 1, and experience grows by
		// the same 5.
		Example.Press(slots, ButtonInfo.FunctionType.Spin);
		Assert.Equal(995, Example.Player.coins);
		Assert.Equal(5, Example.Player.experience);
		Assert.Equal(Color.gray, ButtonColor(slots, ButtonInfo.FunctionType.Spin));
		Assert.Equal(Color.white, ButtonColor(slots, ButtonInfo.FunctionType.Lobby));
		// After the drop every old symbol is destroyed and 15 new live ones fill the board.
		Example.RunUntilIdle(slots);
		Assert.Equal(Color.white, ButtonColor(slots, ButtonInfo.FunctionType.Spin));
		Assert.All(before, symbol => Assert.False(symbol));
		Assert.Equal(15, Symbols(slots).Count(symbol => symbol));
	}

	[Fact]
	public void ASpinWithTooLittleBalanceDoesNothing() {
		DropSlots slots = Settled();
		// Both values are set so the shown balance needs no roll-up before RunUntilIdle can stop;
		// 4 is below the total bet of 5.
		Example.Player.coins = Example.Player.fluxCoins = 4;
		GameObject[] before = Symbols(slots);
		Example.Click(slots, ButtonInfo.FunctionType.Spin);
		Assert.Equal(4, Example.Player.coins);
		Assert.Equal(0, Example.Player.experience);
		Assert.Equal(before, Symbols(slots));
	}

	[Fact]
	public void LineButtonsStepAndWrapTheLineCountAndShowThatManyLinesButNotDuringADrop() {
		DropSlots slots = Settled();
		// From 5 lines, up wraps to 1, then goes to 2, down goes to 1, and down again wraps to 5;
		// each time the number of active line objects matches the count.
		var steps = new[] { (ButtonInfo.FunctionType.IncreaseLines, 1), (ButtonInfo.FunctionType.IncreaseLines, 2), (ButtonInfo.FunctionType.DecreaseLines, 1), (ButtonInfo.FunctionType.DecreaseLines, 5) };
		foreach ((ButtonInfo.FunctionType button, int lines) in steps) {
			Example.Click(slots, button);
			Assert.Equal(lines.ToString(), Text(slots, DisplayInfo.FunctionType.LineCount));
			Assert.Equal(lines, slots.linesInfo.lineInfo.Count(line => line.lineParent.activeSelf));
		}
		// During the drop, the line count ignores the DecreaseLines press and stays at 5.
		Example.Press(slots, ButtonInfo.FunctionType.Spin);
		Example.Press(slots, ButtonInfo.FunctionType.DecreaseLines);
		Assert.Equal("5", Text(slots, DisplayInfo.FunctionType.LineCount));
	}

	[Fact]
	public void BetButtonsStepThroughTheBetsUpToMaxBetAndWrap() {
		DropSlots slots = Settled();
		// A bet of 2 over 5 lines shows a total bet of 10.
		Example.Click(slots, ButtonInfo.FunctionType.IncreaseBet);
		Assert.Equal("2", Text(slots, DisplayInfo.FunctionType.BetAmount));
		Assert.Equal("10", Text(slots, DisplayInfo.FunctionType.TotalBet));
		// Five steps down from 2 reach the top entry, betAmounts[maxBet], and one step up from
		// there wraps to the first entry.
		for (int i = 0; i < 5; i++) {
			Example.Click(slots, ButtonInfo.FunctionType.DecreaseBet);
		}
		Assert.Equal(slots.betAmounts[slots.maxBet].ToString(), Text(slots, DisplayInfo.FunctionType.BetAmount));
		Example.Click(slots, ButtonInfo.FunctionType.IncreaseBet);
		Assert.Equal(slots.betAmounts[0].ToString(), Text(slots, DisplayInfo.FunctionType.BetAmount));
		Assert.Equal((5 * slots.betAmounts[0]).ToString(), Text(slots, DisplayInfo.FunctionType.TotalBet));
	}

	[Fact]
	public void MaxBetPlaysAllLinesAtTheMaxBetAndSpins() {
		DropSlots slots = Settled();
		// Lines drop to 4 first, so the test shows MaxBet bringing back all 5.
		Example.Click(slots, ButtonInfo.FunctionType.DecreaseLines);
		// Within the one frame of the press, MaxBet sets the top bet, takes 5 times it from the
		// coins, updates the displays and starts a drop.
		Example.Press(slots, ButtonInfo.FunctionType.MaxBet);
		float total = 5 * slots.betAmounts[slots.maxBet];
		Assert.Equal(1000 - total, Example.Player.coins);
		Assert.Equal(new[] { "5", slots.betAmounts[slots.maxBet].ToString(), "", total.ToString() }, slots.displayInfo.Select(display => display.textObject.text));
		Assert.True(slots.dropping);
	}

	[Fact]
	public void TheLobbyButtonLoadsTheLobby() {
		DropSlots slots = Settled();
		Example.Click(slots, ButtonInfo.FunctionType.Lobby);
		Assert.Equal("Lobby", UnityEngine.SceneManagement.SceneManager.loadedScene);
		// Loading the lobby ends this scene, so the destroyed DropSlots tests false.
		Assert.False(slots);
	}

	[Fact]
	public void ATouchTapOnAButtonDoesWhatItsClickDoes() {
		DropSlots slots = Settled();
		Vector3 point = Example.ScreenPoint(slots, ButtonInfo.FunctionType.IncreaseBet);
		// A touch that begins at the button's screen point raises the bet from 1 to 2, as a click
		// would.
		Input.Tap(new Vector2(point.x, point.y));
		Example.RunUntilIdle(slots);
		Assert.Equal("2", Text(slots, DisplayInfo.FunctionType.BetAmount));
		// A frame with the finger lifted, then the next tap is taken too.
		FrameLoop.Step(Example.FrameTime);
		Input.Tap(new Vector2(point.x, point.y));
		Example.RunUntilIdle(slots);
		// The second tap steps the bet once more, to 5.
		Assert.Equal("5", Text(slots, DisplayInfo.FunctionType.BetAmount));
	}
}
