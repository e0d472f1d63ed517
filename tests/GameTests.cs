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
}
