using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, its frame loop and input are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's scene, and boards laid on it as the game lays them between drops.
static class Scene
{
	// The example's scene once its first drop has settled.
	public static DropSlots Settled() {
		// BuildScene seeds the same way each time, so every test starts from the same board.
		DropSlots slots = Example.BuildScene();
		Example.RunUntilIdle(slots);
		return slots;
	}

	public static string Text(DropSlots slots, DisplayInfo.FunctionType function) =>
		Array.Find(slots.displayInfo, d => d.functionType == function).textObject.text;

	public static GameObject[] Symbols(DropSlots slots) => slots.reelInfo.SelectMany(reel => reel.slotOrder).Select(slot => slot.sprite).ToArray();

	// Sets the reels to icon names, one string a row from the top, and values the board.
	public static void Evaluate(DropSlots slots, params string[] rows) {
		for (int row = 0; row < 3; row++) {
			string[] names = rows[row].Split(' ');
			for (int reel = 0; reel < 5; reel++) {
				// Row 0, the top, is slotOrder index 2. A name not in iconInfo gives -1.
				slots.reelInfo[reel].slotOrder[2 - row].ID = Array.FindIndex(slots.iconInfo, icon => icon.Name == names[reel]);
			}
		}
		slots.PopulateFaceIcons(false);
		slots.CalculatePayout();
	}

	// Lays a board and lets it land, as the game does after an avalanche.
	public static void Land(DropSlots slots, params string[] rows) {
		Evaluate(slots, rows);
		slots.spinning = true;
		FrameLoop.Step(Example.FrameTime);
	}

	/// <summary>
	/// Each reel holds one icon in all three rows, alternating Bell and Lemon, so no line over
	/// Filler alone has two alike side by side.
	/// </summary>
	public const string Filler = "Bell Lemon Bell Lemon Bell";
}
