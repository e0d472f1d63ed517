using System.Linq;
using Xunit;
using static Scene;

public class PayoutTests
{
	static LineInfo[] Winners(DropSlots slots) => slots.linesInfo.lineInfo.Where(line => line.winner).ToArray();

	[Fact]
	public void TwoToFiveOfAKindOnALinePayTheirMultipleOfTheBet() {
		DropSlots slots = Settled();
		// At bet 2, Cherry's multiples of 1, 2, 5 and 10 pay 2, 4, 10 and 20, and winningIconIDs
		// holds one 1 for each counted reel.
		slots.IncreaseBet();
		IconInfo cherry = slots.iconInfo[0];
		float[] multiples = { cherry.xTwo, cherry.xThree, cherry.xFour, cherry.xFive };
		for (int count = 2; count <= 5; count++) {
			Evaluate(slots, Filler, string.Join(" ", Enumerable.Range(0, 5).Select(reel => reel < count ? "Cherry" : "Seven")), Filler);
			Assert.Equal(new[] { slots.linesInfo.lineInfo[0] }, Winners(slots));
			Assert.Equal(multiples[count - 2] * 2, slots.linesInfo.lineInfo[0].winningValue);
			Assert.Equal(Enumerable.Repeat(1, count), slots.linesInfo.lineInfo[0].winningIconIDs);
		}
	}

	[Fact]
	public void AWildStandsInForTheIconBesideIt() {
		DropSlots slots = Settled();
		// With Wild first or second, three Bells pay Bell's three-of-a-kind multiple at bet 1,
		// which is 3.
		foreach (string middle in new[] { "Wild Bell Bell Lemon Seven", "Bell Wild Bell Lemon Seven" }) {
			Evaluate(slots, Filler, middle, Filler);
			Assert.Equal(slots.iconInfo[1].xThree, slots.linesInfo.lineInfo[0].winningValue);
		}
	}

	[Fact]
	public void FromRightTheCountRunsFromTheFifthReel() {
		DropSlots slots = Settled();
		// Read from the left, this row starts Lemon, Seven and wins nothing; read from the right,
		// Wild, Bell, Bell count as three Bells.
		Evaluate(slots, Filler, "Lemon Seven Bell Bell Wild", Filler);
		Assert.Empty(Winners(slots));
		slots.payoutOrder = PayoutOrder.fromRight;
		Evaluate(slots, Filler, "Lemon Seven Bell Bell Wild", Filler);
		Assert.Equal(slots.iconInfo[1].xThree, slots.linesInfo.lineInfo[0].winningValue);
		Assert.Equal(new[] { 1, 1, 1 }, slots.linesInfo.lineInfo[0].winningIconIDs);
	}

	[Fact]
	public void LinesBeyondTheLineCountDoNotPay() {
		DropSlots slots = Settled();
		for (int i = 0; i < 3; i++) {
			slots.DecreaseLines();
		}
		Evaluate(slots, Filler, Filler, "Seven Seven Seven Lemon Bell");
		Assert.Empty(Winners(slots));
		slots.IncreaseLines();
		Evaluate(slots, Filler, Filler, "Seven Seven Seven Lemon Bell");
		Assert.Equal(new[] { slots.linesInfo.lineInfo[2] }, Winners(slots));
	}

	[Fact]
	public void ThreeScattersGiveThreeFreeSpinsAndFourGiveEight() {
		DropSlots slots = Settled();
		// Two scatters win nothing, three anywhere on the board give 3 free spins, and four give
		// 8; scatters pay on no line.
		Evaluate(slots, "Scatter Lemon Scatter Lemon Bell", Filler, Filler);
		Assert.Equal(0, slots.tempScatter);
		Evaluate(slots, "Scatter Lemon Scatter Lemon Scatter", Filler, Filler);
		Assert.Equal(3, slots.tempScatter);
		Evaluate(slots, "Scatter Lemon Scatter Lemon Scatter", Filler, "Bell Lemon Bell Scatter Bell");
		Assert.Equal(8, slots.tempScatter);
		Assert.Empty(Winners(slots));
	}
}
