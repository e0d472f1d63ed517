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
		Assert.Equal(15, symbols.Distinct().Count(symbol => symbol));
		Assert.All(symbols, symbol => Assert.Contains(symbol.name, slots.iconInfo.Select(icon => icon.Name)));
		Assert.Equal(new[] { "5", "1", "", "5" }, slots.displayInfo.Select(display => display.textObject.text));
	}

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
}
