// Does Unity's part for DropSlots and no more: builds the scene in code as a designer would in the editor,
// runs the frame loop, clicks the buttons named on the command line and prints what the screen shows.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Static harness whose Player is set by BuildScene and read by RunUntilIdle and Show, so
/// BuildScene must run first; Press, Click and RunUntilIdle then drive the frame loop one fixed
/// step at a time.
/// </summary>
public static class Example
{
	/// <summary>
	/// Seconds of game time that each frame step adds, so 50 steps make one second; Press,
	/// RunUntilIdle and the tests all step by it.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Set by BuildScene to the new scene's UserData; before that it is null, and RunUntilIdle and
	/// Show throw on it.
	/// </summary>
	public static UserData Player { get; private set; }

	public static void Main(string[] args) {
		DropSlots slots = BuildScene();
		RunUntilIdle(slots);
		Console.Write("After the first drop:\n" + Show(slots));
		foreach (string name in args) {
			// The match is on the exact enum name and is case-sensitive, so "IncreaseBet" finds a
			// button and "increasebet" prints the no-such-button line; a failed lookup skips that
			// argument and goes on to the next.
			ButtonInfo button = Array.Find(slots.buttonInfo, b => b.functionType.ToString() == name);
			if (button == null) {
				Console.WriteLine(name + ": no such button");
				continue;
			}
			Click(slots, button.functionType);
			Console.Write("After " + name + ":\n" + Show(slots));
		}
	}

	// Loads a new scene and lays it out; the first frame wakes DropSlots.
	public static DropSlots BuildScene(int seed = 7) {
		// LoadScene ends the scene that ran before and drops its objects, coroutines and invokes,
		// so it must come before anything of the new scene is created.
		SceneManager.LoadScene("DropSlots");
		// Seeding after the load gives each build the same random sequence, so with the default
		// seed 7 the first drop lands the same board every run.
		UnityEngine.Random.InitState(seed);
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		// On the first frame, UserData's Awake sets coins and the shown balance to
		// startingBalance.
		Player = player.AddComponent<UserData>();
		GameObject eye = new GameObject("Main Camera");
		eye.transform.position = new Vector3(0, 0, -10);
		eye.AddComponent<Camera>();
		AudioSource audio = eye.AddComponent<AudioSource>();
		// DropSlots sits on the same object as the camera, and ScreenPoint and the tests reach the
		// camera through slots.GetComponent<Camera>().
		DropSlots slots = eye.AddComponent<DropSlots>();
		slots.iconSize = 1;
		// The tests read betAmounts[maxBet] as the top bet, so maxBet is an index into betAmounts.
		slots.maxBet = 10;
		slots.specialAudio = audio;
		slots.payTableImage = new Texture2D();
		// SpawnSymbol lays the rows at 1.825, 3.075 and 4.325 above these doors, below the landing height 5.
		slots.trapDoors = new SpriteRenderer[5];
		slots.elbowPositions = new Vector2[15];
		for (int i = 0; i < 15; i++) {
			// Index i is reel i / 3 and row i % 3, with row 0 at the top: i = 7 gives reel 2, row
			// 1, at (-1.05, 3.075).
			slots.elbowPositions[i] = new Vector2(i / 3 * 1.05f - 3.15f, 4.325f - i % 3 * 1.25f);
		}
		for (int i = 0; i < 5; i++) {
			// One door under each reel, at the same x as that reel's column of elbows.
			slots.trapDoors[i] = PlaceSprite("Trap door " + i, new Vector3(i * 1.05f - 3.15f, -1.5f, 0)).GetComponent<SpriteRenderer>();
		}
		// Arguments run name, type, frequency, then the multiples for two to five of a kind. The
		// position in the array is the icon ID, which the tests look up by name, so Cherry is 0
		// and Bell is 1; only Cherry pays for two.
		slots.iconInfo = new[] {
			Icon("Cherry", IconInfo.IconType.Normal, 0, 1, 2, 5, 10),
			Icon("Bell", IconInfo.IconType.Normal, 0, 0, 3, 10, 25),
			Icon("Wild", IconInfo.IconType.Wild, 2, 0, 5, 20, 50),
			Icon("Scatter", IconInfo.IconType.Scatter, 4, 0, 0, 0, 0),
			Icon("Lemon", IconInfo.IconType.Normal, 0, 0, 2, 4, 8),
			Icon("Seven", IconInfo.IconType.Normal, 0, 0, 10, 50, 100),
		};
		slots.audioInfo = new[] { "Landing", "Spin", "Free spins", "Start", "Explosion" }
			.Select(clip => new AudioInfo { audioClip = new AudioClip { name = clip }, audioVolume = 1 }).ToArray();
		// The 0.05 width and the 24 by 24 box are the values the line tests check against the
		// renderers and the number labels.
		slots.linesInfo = new LinesInfo { lineShader = new Shader(), lineWidth = 0.05f, lineNumberSize = 14, lineBoxSize = new Vector2(24, 24), lineBlock = new Texture2D() };
		// One array per line, giving its row on each reel from 0 at the top to 2 at the bottom;
		// the elbow index is reel * 3 + row, so the fourth line, 0 1 2 1 0, runs through 0, 4, 8,
		// 10, 12.
		int[][] rows = { new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 } };
		Color[] colors = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0, 1) };
		slots.linesInfo.lineInfo = new LineInfo[rows.Length];
		for (int i = 0; i < rows.Length; i++) {
			// Each call adds the next child of slots.lines, so after the i-th call child i exists
			// for the LineInfo built just below.
			slots.GenerateNewLine();
			// Boxes on the right (even lines) are drawn mirrored.
			slots.linesInfo.lineInfo[i] = new LineInfo {
				lineParent = slots.lines.transform.GetChild(i).gameObject,
				thisColor = colors[i],
				lineBoxPosition = new Vector3(i % 2 == 0 ? -4.5f : 2.5f, 4 - i, 0),
				LineNumbers = new LineInfo.Rows { firstReel = (LineInfo.Row) rows[i][0], secondReel = (LineInfo.Row) rows[i][1], thirdReel = (LineInfo.Row) rows[i][2], forthReel = (LineInfo.Row) rows[i][3], fifthReel = (LineInfo.Row) rows[i][4] },
			};
		}
		// One button for each function, in enum order, spaced 1.4 apart along y = -4 from x =
		// -5.6, each with a BoxCollider.
		slots.buttonInfo = Enum.GetValues<ButtonInfo.FunctionType>().Select((function, i) => {
			GameObject button = PlaceSprite(function.ToString(), new Vector3(i * 1.4f - 5.6f, -4, 0));
			button.AddComponent<BoxCollider>();
			return new ButtonInfo { sprite = button, functionType = function };
		}).ToArray();
		// One text display for each DisplayInfo function, in enum order, which is the order Show
		// prints and the tests compare.
		slots.displayInfo = Enum.GetValues<DisplayInfo.FunctionType>()
			.Select(function => new DisplayInfo { functionType = function, textObject = new GameObject(function.ToString()).AddComponent<TextMesh>() }).ToArray();
		slots.coinShower = new GameObject("Coin shower").AddComponent<ParticleSystem>();
		slots.explosionParticle = new GameObject("Explosion").AddComponent<ParticleSystem>();
		slots.explosionParticle.gameObject.SetActive(false);
		// RunUntilIdle and Show take this object being active as free spins being under way; the
		// count text is its child.
		slots.scatterObject = new GameObject("Free spins");
		slots.scatterCountObject = new GameObject("Free spins left").AddComponent<TextMesh>();
		slots.scatterCountObject.transform.parent = slots.scatterObject.transform;
		return slots;
	}

	private static GameObject PlaceSprite(string name, Vector3 position) {
		GameObject placed = new GameObject(name);
		placed.transform.position = position;
		placed.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return placed;
	}

	private static IconInfo Icon(string name, IconInfo.IconType type, int frequency, float xTwo, float xThree, float xFour, float xFive) =>
		new IconInfo { Name = name, sprite = new Sprite(), iconType = type, frequency = frequency, xTwo = xTwo, xThree = xThree, xFour = xFour, xFive = xFive };

	// Runs frames until no drop, spin or free spin is going and the balance has rolled up, or the cap is reached.
	public static void RunUntilIdle(DropSlots slots, int cap = 10000) {
		// As a do-while, this runs at least one frame even when nothing is going on. With the
		// pre-decrement at most cap frames run, 10000 by default, which is 200 seconds of game
		// time. Pending keeps it going while coroutines or invokes wait, and the fluxCoins check
		// waits for the roll-up.
		do {
			FrameLoop.Step(FrameTime);
		} while (--cap > 0 && (slots.spinning || slots.dropping || slots.scatterObject.activeSelf || FrameLoop.Pending > 0 || Player.fluxCoins != Player.coins));
	}

	/// <summary>
	/// Array.Find gives null for a function that has no button, and the member access then throws.
	/// </summary>
	public static Vector3 ScreenPoint(DropSlots slots, ButtonInfo.FunctionType function) =>
		slots.GetComponent<Camera>().WorldToScreenPoint(Array.Find(slots.buttonInfo, b => b.functionType == function).sprite.transform.position);

	// A left click at the button's screen point, for one frame.
	public static void Press(DropSlots slots, ButtonInfo.FunctionType function) {
		// The press holds only for the next step, which clears input at its end, so exactly one
		// frame sees the click; Press does not wait for what the click starts.
		Input.Press(ScreenPoint(slots, function));
		FrameLoop.Step(FrameTime);
	}

	public static void Click(DropSlots slots, ButtonInfo.FunctionType function) {
		// Press, then settle. Tests that must look at the scene mid-drop call Press alone.
		Press(slots, function);
		RunUntilIdle(slots);
	}

	public static string Show(DropSlots slots) {
		StringBuilder screen = new StringBuilder();
		foreach (DisplayInfo display in slots.displayInfo) {
			screen.AppendLine("  " + display.functionType + ": " + display.textObject.text);
		}
		screen.AppendLine("  Balance: " + Player.fluxCoins);
		screen.AppendLine("  Free spins left: " + (slots.scatterObject.activeSelf ? slots.scatterCountObject.text : "0"));
		for (int row = 0; row < 3; row++) {
			// slotOrder[2] is the top row and slotOrder[0] the bottom, so row 0 prints index 2;
			// names are padded to 8 characters so the columns line up.
			screen.AppendLine("  " + string.Join(" ", slots.reelInfo.Select(reel => reel.slotOrder[2 - row].sprite.name.PadRight(8))));
		}
		// These are the labels from the last step's OnGUI, since each step clears GUI before it
		// calls OnGUI.
		screen.AppendLine("  Line numbers drawn: " + string.Join(" ", GUI.labels.Select(label => label.text)));
		if (GUI.textures.Any(drawn => drawn.image == slots.payTableImage)) {
			screen.AppendLine("  Pay table shown");
		}
		// Printed only once another scene is loaded, as after Lobby.
		if (SceneManager.loadedScene != "DropSlots") {
			screen.AppendLine("  Loaded scene: " + SceneManager.loadedScene);
		}
		return screen.ToString();
	}
}
