/*
 * Runs a five-reel, three-row cascading slot machine in which the symbols are physics sprites that
 * drop into place. A spin charges the player and opens trap doors so the old symbols fall away. It
 * then rolls and scores new symbol IDs before any new symbol is spawned, and Update watches the
 * rigidbodies until the last one lands. CheckForWinningSymbols pays, explodes the winning symbols
 * and refills the gaps, re-scoring after each refill until a drop yields no win. EndSpin then
 * awards any scatter free spins and unlocks the controls, and Update fires those free spins one by
 * one through EngageScatters. The flags dropping, spinning and generatingSymbols gate the input
 * handlers, while scoring and display share reelInfo, faceIcons and linesInfo.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Needs a Camera (for click raycasts and the GUI line boxes) and an AudioSource on the same
/// GameObject, plus a GameObject tagged Player that carries UserData before a spin can start.
/// </summary>
[Serializable]
public class DropSlots : MonoBehaviour
{
	/// <summary>
	/// Its emission runs while winning effects are shown and userData.fluxCoins still differs from
	/// userData.coins.
	/// </summary>
	public ParticleSystem coinShower;
	public ParticleSystem explosionParticle;
	/// <summary>
	/// One per reel, indexed 0 to 4; Spin disables them so the previous symbols fall out, and the
	/// height of trapDoors[0] sets where new symbols spawn.
	/// </summary>
	public SpriteRenderer[] trapDoors;
	/// <summary>
	/// Must hold 15 points stored as reel * 3 + row, the same layout as faceIcons; GenerateLineInfo
	/// copies them into linePositions.
	/// </summary>
	public Vector2[] elbowPositions;
	public AudioSource specialAudio;
	public GameObject scatterObject;
	public TextMesh scatterCountObject;
	public Texture2D payTableImage;
	/// <summary>
	/// Chooses whether a line is read from reel 0 (fromLeft) or from reel 4 (fromRight); scoring,
	/// the order of the winning rows and the explosion targets all follow it.
	/// </summary>
	public PayoutOrder payoutOrder;
	/// <summary>
	/// Uniform x and y scale applied to each spawned symbol.
	/// </summary>
	[Range(0f, 5f)]
	public float iconSize;
	[Range(0f, 20f)]
	public int scatterSize;
	/// <summary>
	/// Highest index into betAmounts that bet stepping and MaxBet reach; with the 18 default
	/// amounts, 17 selects 1000.
	/// </summary>
	[Range(3f, 17f)]
	public int maxBet;
	public float[] betAmounts;
	/// <summary>
	/// Symbol table indexed by symbol ID; frequency, type, payout multipliers and animation frames
	/// are read from it.
	/// </summary>
	public IconInfo[] iconInfo;
	/// <summary>
	/// Clip slots used by index: 0 symbol landing, 1 spin start, 2 scatter award, 3 new symbols
	/// dropping, 4 explosion.
	/// </summary>
	public AudioInfo[] audioInfo;
	public LinesInfo linesInfo;
	/// <summary>
	/// Clickable sprites; the name of each functionType is used as the name of the method to call.
	/// </summary>
	public ButtonInfo[] buttonInfo;
	/// <summary>
	/// Each entry's functionType, prefixed with Update, names the text method that UpdateText sends
	/// to.
	/// </summary>
	public DisplayInfo[] displayInfo;
	public GameObject lines;
	/// <summary>
	/// Rebuilt in Awake as 5 reels of 3 slots; slotOrder index 0 is the lowest symbol and 2 the
	/// highest, the reverse of the faceIcons rows.
	/// </summary>
	public ReelInfo[] reelInfo;
	/// <summary>
	/// Free spins won by the latest CalculatePayout, held until EndSpin adds them to scattersLeft
	/// and zeroes this field.
	/// </summary>
	[HideInInspector]
	public int tempScatter;
	/// <summary>
	/// True while freshly spawned symbols are falling and Update is watching for them to land.
	/// </summary>
	[HideInInspector]
	public bool spinning;
	/// <summary>
	/// True from the start of Spin until EndSpin; while set, it blocks bet and line changes and any
	/// further spin.
	/// </summary>
	[HideInInspector]
	public bool dropping;
	private UserData userData;
	private GameObject currentSymbolBundle;
	private bool displayWinningEffects;
	private bool generatingSymbols;
	private bool generatingLine;
	private bool showPayTable;
	/// <summary>
	/// Set on a touch's first frame and cleared once no touches remain, so a held touch clicks only
	/// once.
	/// </summary>
	private bool touching;
	/// <summary>
	/// Free spins still to play; while this is above zero, Update drives EngageScatters and the
	/// Spin button does nothing.
	/// </summary>
	private int scattersLeft;
	private int lineCount;
	/// <summary>
	/// Countdown in seconds to the next free spin.
	/// </summary>
	private float scatterTimer;
	/// <summary>
	/// Drives the winning-line blink: lines show below 0.75 s, hide above it, and the timer
	/// restarts once it reaches 1 s.
	/// </summary>
	private float effectsTimer;
	/// <summary>
	/// Sum of the AddCoins amounts since the last Spin, shown by UpdateTotalWin.
	/// </summary>
	private float totalPayout;
	private float fadeValue;
	/// <summary>
	/// Visible symbol IDs in 15 cells at reel * 3 + row, where row 0 is the top; paylines index
	/// into it through lineNumbers.
	/// </summary>
	private int[] faceIcons;
	/// <summary>
	/// An index into betAmounts, not an amount; it stays within 0..maxBet.
	/// </summary>
	private int currentBet;
	private int picks;
	/// <summary>
	/// World point for each grid cell in the same reel * 3 + row layout, used as payline vertices.
	/// </summary>
	private Vector3[] linePositions;
	/// <summary>
	/// Emission module handle; setting enabled on it switches coinShower's emission on or off.
	/// </summary>
	private ParticleSystem.EmissionModule csEmittion;

	/// <summary>
	/// Defaults are 18 per-line bet amounts and bet index 3, so the first bet is 1. Once Unity
	/// deserializes the component, inspector values replace the defaults of serialized fields,
	/// while the private currentBet keeps 3.
	/// </summary>
	public DropSlots() {
		this.betAmounts = new float[] { 0.1f, 0.25f, 0.5f, 1f, 2f, 5f, 10f, 15f, 20f, 25f, 50f, 100f, 150f, 200f, 250f, 300f, 500f, 1000f };
		this.currentBet = 3;
		this.linePositions = new Vector3[15];
	}
	/// <summary>
	/// Builds a fresh random 5 x 3 grid, starts the first drop, and prepares the paylines and text.
	/// generatingSymbols stays true until GenerateNewColumns finishes, which keeps Spin from
	/// running during the opening drop. lineCount starts at the full number of paylines.
	/// </summary>
	public virtual void Awake() {
		this.generatingSymbols = true;
		// Without a Player-tagged object, userData stays null and Spin never starts.
		if (( UnityEngine.Object ) GameObject.FindWithTag("Player")) {
			this.userData = GameObject.FindWithTag("Player").GetComponent<UserData>();
		}
		Array.Resize<int>(ref this.faceIcons, 15);
		// Each reel entry is replaced just below, so any reelInfo contents set in the inspector
		// are discarded.
		Array.Resize<ReelInfo>(ref this.reelInfo, 5);
		for (int i = 0; i < 5; i++)
		    {
			this.reelInfo[i] = new ReelInfo();
			Array.Resize<SlotInfo>(ref this.reelInfo[i].slotOrder, 3);
			for (int j = 0; j < 3; j++)
			    {
				this.reelInfo[i].slotOrder[j] = new SlotInfo();
				// IDs are picked here; PopulateFaceIcons(false) later copies them into faceIcons
				// without rerolling.
				this.reelInfo[i].slotOrder[j].ID = this.GenerateNewID();
			    }
		    }
		if (( UnityEngine.Object ) this.audioInfo[3].audioClip) {
			this.GetComponent<AudioSource>().PlayOneShot(this.audioInfo[3].audioClip);
		}
		this.scatterObject.SetActive(false);
		// The module is a handle on coinShower, so disabling it stops the shower.
		this.csEmittion = this.coinShower.emission;
		this.csEmittion.enabled = false;
		// The coroutine spawns only its first symbol before returning, so the line setup below
		// runs while symbols are still being added.
		this.StartCoroutine(this.GenerateNewColumns());
		this.GenerateLineInfo();
		this.lineCount = ( ( System.Array ) this.linesInfo.lineInfo).Length;
		this.PopulateFaceIcons(false);
		this.UpdateText();
		this.fadeValue = 1;
	}
	public virtual void Update() {
		if (Input.GetMouseButtonDown(0)) {
			this.Click(Input.mousePosition);
		}
		if (Input.touchCount > 0 && !this.touching) {
			if (Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began && !this.touching) {
				this.touching = true;
				this.Click(Input.GetTouch(0).position);
			}
		}
		if (Input.touchCount == 0) {
			if (this.touching) {
				this.touching = false;
			}
		}
		// The shower runs only while fluxCoins and coins differ; Spin sets them equal before each
		// drop.
		if (this.displayWinningEffects) {
			this.csEmittion = this.coinShower.emission;
			if (this.userData.fluxCoins != this.userData.coins && !this.csEmittion.enabled) {
				this.csEmittion.enabled = true;
			}
			if (this.userData.fluxCoins == this.userData.coins && this.csEmittion.enabled) {
				this.csEmittion.enabled = false;
			}
			this.effectsTimer += Time.deltaTime;
			// With effectsTimer at 0.5 a winning line is shown, at 0.9 it is hidden, and at 1.0 it
			// is hidden and the timer resets, so the line blinks about once a second.
			for (int i = 0; i < ( ( System.Array ) this.linesInfo.lineInfo).Length; i++)
			    {
				if (this.linesInfo.lineInfo[i].winner) {
					if (!(this.effectsTimer >= 0.75f) && !this.linesInfo.lineInfo[i].lineParent.activeSelf) {
						this.linesInfo.lineInfo[i].lineParent.SetActive(true);
					}
					if (!(this.effectsTimer <= 0.75f)) {
						if (this.linesInfo.lineInfo[i].lineParent.activeSelf) {
							this.linesInfo.lineInfo[i].lineParent.SetActive(false);
						}
						if (!(this.effectsTimer < 1)) {
							this.effectsTimer = 0;
						}
					}
				}
			    }
		}
		if (this.scattersLeft > 0) {
			if (this.scatterCountObject.text != this.scattersLeft.ToString()) {
				this.scatterCountObject.text = this.scattersLeft.ToString();
			}
			this.EngageScatters();
		}
		// A symbol counts as landed once its vertical velocity is no longer negative and it sits
		// below y = 5; the landing sound plays once per landing.
		if (this.spinning) {
			for (int j = 0; j < 5; j++)
			    {
				for (int k = 0; k < 3; k++)
				    {
					if (!this.reelInfo[j].slotOrder[k].collided) {
						if (!(this.reelInfo[j].slotOrder[k].sprite.gameObject.GetComponent<Rigidbody2D>().velocity.y < 0)) {
							if (!(this.reelInfo[j].slotOrder[k].sprite.transform.position.y >= 5)) {
								// audioInfo[0] is the landing clip, played through the symbol's
								// own AudioSource.
								if (( ( int ) ( ( System.Array ) this.audioInfo).Length ) > 0) {
									this.reelInfo[j].slotOrder[k].sprite.gameObject.GetComponent<AudioSource>().PlayOneShot(this.audioInfo[0].audioClip);
								}
								this.reelInfo[j].slotOrder[k].collided = true;
							}
						}
					}
					// A landed symbol that starts falling again faster than 0.1 units per second,
					// such as when a symbol beneath it is removed, is re-armed so its next landing
					// plays the sound again.
					if (this.reelInfo[j].slotOrder[k].collided) {
						if (!(this.reelInfo[j].slotOrder[k].sprite.gameObject.GetComponent<Rigidbody2D>().velocity.y >= ( -0.1f ))) {
							this.reelInfo[j].slotOrder[k].collided = false;
						}
					}
				    }
			    }
			// Reel 4 slot 2 is the last symbol spawned and serves as the signal that the grid has
			// settled. CheckForWinningSymbols clears spinning before its first yield, so this
			// check starts only one scoring pass per drop.
			if (!(this.reelInfo[( ( int ) 4 )].slotOrder[( ( int ) 2 )].sprite.gameObject.GetComponent<Rigidbody2D>().velocity.y < 0)) {
				if (!(this.reelInfo[( ( int ) 4 )].slotOrder[( ( int ) 2 )].sprite.transform.position.y >= 5)) {
					this.StartCoroutine(this.CheckForWinningSymbols());
				}
			}
		}
	}
	/// <summary>
	/// Handles a press in screen coordinates. Any press first closes an open pay table; otherwise a
	/// 3D raycast of up to 100 units from this object's Camera is matched against the button
	/// sprites.
	/// </summary>
	public virtual void Click(Vector3 position) {
		if (this.showPayTable) {
			this.showPayTable = false;
			return;
		}
		Ray ray = this.GetComponent<Camera>().ScreenPointToRay(position);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 100)) {
			for (int i = 0; i < ( ( System.Array ) this.buttonInfo).Length; i++)
			    {
				if (( UnityEngine.Object ) this.buttonInfo[i].sprite != ( UnityEngine.Object ) null && ( UnityEngine.Object ) hit.transform == ( UnityEngine.Object ) this.buttonInfo[i].sprite.transform) {
					// The spin is sent by message with the full cost lineCount *
					// betAmounts[currentBet]; for example, 20 lines at bet index 3 cost 20. It is
					// ignored while free spins remain.
					if (this.buttonInfo[i].functionType == ButtonInfo.FunctionType.Spin) {
						if (this.scattersLeft == ( ( int ) 0 )) {
							this.gameObject.SendMessage(this.buttonInfo[i].functionType.ToString(), this.lineCount * this.betAmounts[this.currentBet]);
						}
					}else {
						// Every other button calls the method named after its function type with
						// no delay, so each enum name needs a matching method, such as PayTable or
						// Lobby.
						this.Invoke(this.buttonInfo[i].functionType.ToString(), (( float ) 0));
					}
				}
			    }
		}
	}
	/// <summary>
	/// Replaces the whole symbol set. Destroying the old Symbols parent removes every previous
	/// sprite; then 15 symbols spawn reel by reel, lowest slot first, 0.05 s apart, 0.75 s in all.
	/// Because spinning is set only at the end, Update's landing checks begin only after reel 4
	/// slot 2, the last symbol, exists.
	/// </summary>
	public virtual IEnumerator GenerateNewColumns() {
		if (( UnityEngine.Object ) this.currentSymbolBundle != ( UnityEngine.Object ) null) {
			UnityEngine.Object.Destroy(this.currentSymbolBundle);
		}
		this.currentSymbolBundle = new UnityEngine.GameObject();
		this.currentSymbolBundle.name = "Symbols";
		for (int i = 0; i < 5; i++)
		    {
			for (int j = 0; j < 3; j++)
			    {
				this.SpawnSymbol(i, j);
				yield return new WaitForSeconds(0.05f);
			    }
		    }
		this.generatingSymbols = false;
		this.spinning = true;
	}
	/// <summary>
	/// Builds an inactive payline object under a LineManager parent, creating that parent if lines
	/// is unset. The payline has a LineRenderer on the parent and five child segments named Segment
	/// 0 to 4, the layout that LineVisuals and ReverseLineVisuals expect of each lineParent.
	/// </summary>
	public virtual void GenerateNewLine() {
		GameObject lineObject;
		if (!( UnityEngine.Object ) this.lines) {
			lineObject = new UnityEngine.GameObject();
			lineObject.name = "LineManager";
			this.lines = lineObject;
		}
		GameObject currentLine = new UnityEngine.GameObject();
		currentLine.AddComponent<LineRenderer>();
		currentLine.name = "NewLine";
		for (int i = 0; i < 5; i++)
		    {
			GameObject lineSegment = new UnityEngine.GameObject();
			lineSegment.AddComponent<LineRenderer>();
			lineSegment.name = ("Segment " + i.ToString());
			lineSegment.transform.parent = currentLine.transform;
		    }
		currentLine.transform.parent = this.lines.transform;
		currentLine.SetActive(false);
		this.generatingLine = false;
	}
	/// <summary>
	/// Must run before any payline is drawn or scored, because it fills linePositions and each
	/// line's lineNumbers.
	/// </summary>
	public virtual void GenerateLineInfo() {
		for (int i = 0; i < 5; i++)
		    {
			for (int j = 0; j < 3; j++)
			    {
				// z = -0.5 offsets the line vertices half a unit toward negative z from the
				// symbols, which sit at z = 0.
				this.linePositions[( ( int ) i * 3 ) + j] = new UnityEngine.Vector3(this.elbowPositions[( ( int ) i * 3 ) + j].x, this.elbowPositions[( ( int ) i * 3 ) + j].y, ( -0.5f ));
			    }
		    }
		for (int k = 0; k < ( ( System.Array ) this.linesInfo.lineInfo).Length; k++)
		    {
			this.linesInfo.lineInfo[k].lineParent.SetActive(false);
			// Each line gets its own material instance from lineShader, so tinting one line leaves
			// the others unchanged.
			this.linesInfo.lineInfo[k].lineParent.GetComponent<Renderer>().material = new UnityEngine.Material(this.linesInfo.lineShader);
			this.linesInfo.lineInfo[k].lineParent.GetComponent<Renderer>().sharedMaterial.color = this.linesInfo.lineInfo[k].thisColor;
			// lineNumbers turns each reel's row into a faceIcons index, reel * 3 + row; rows
			// {1,1,1,1,1} become {1,4,7,10,13}.
			Array.Resize<int>(ref this.linesInfo.lineInfo[k].lineNumbers, 5);
			this.linesInfo.lineInfo[k].lineNumbers[0] = ( ( int ) this.linesInfo.lineInfo[k].LineNumbers.firstReel );
			this.linesInfo.lineInfo[k].lineNumbers[1] = ( ( int ) this.linesInfo.lineInfo[k].LineNumbers.secondReel ) + 3;
			this.linesInfo.lineInfo[k].lineNumbers[2] = ( ( int ) this.linesInfo.lineInfo[k].LineNumbers.thirdReel ) + 6;
			this.linesInfo.lineInfo[k].lineNumbers[3] = ( ( int ) this.linesInfo.lineInfo[k].LineNumbers.forthReel ) + 9;
			this.linesInfo.lineInfo[k].lineNumbers[4] = ( ( int ) this.linesInfo.lineInfo[k].LineNumbers.fifthReel ) + 12;
			// A line box to the right of x = 0 is drawn from reel 4 leftward; any other box is
			// drawn from reel 0 rightward.
			if (!(this.linesInfo.lineInfo[k].lineBoxPosition.x <= 0)) {
				this.ReverseLineVisuals(k);
			}else {
				this.LineVisuals(k);
			}
		    }
	}
	/// <summary>
	/// Draws a line left to right. The parent renderer joins the number box, shifted half a unit
	/// right, to the reel 0 cell; child segment i joins cell i to cell i + 1; and the last segment
	/// runs 5 units past reel 4.
	/// </summary>
	public virtual void LineVisuals(int ID) {
		LineRenderer lineBoxRenderer = ( LineRenderer ) this.linesInfo.lineInfo[ID].lineParent.GetComponent(typeof(LineRenderer));
		lineBoxRenderer.SetPosition(0, this.linesInfo.lineInfo[ID].lineBoxPosition + new UnityEngine.Vector3(0.5f, 0, -0.5f));
		lineBoxRenderer.SetPosition(1, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[0]]);
		lineBoxRenderer.startWidth = ( this.linesInfo.lineWidth );
		lineBoxRenderer.endWidth = ( this.linesInfo.lineWidth );
		Transform lastSegment = this.linesInfo.lineInfo[ID].lineParent.transform;
		for (int i = 0; i < 5; i++)
		    {
			Transform currentSegment = this.linesInfo.lineInfo[ID].lineParent.transform.GetChild(i);
			// Each segment takes its predecessor's material, so the parent's tint passes down the
			// whole chain.
			currentSegment.GetComponent<Renderer>().material = lastSegment.gameObject.GetComponent<Renderer>().sharedMaterial;
			LineRenderer iconRenderer = ( LineRenderer ) currentSegment.GetComponent(typeof(LineRenderer));
			iconRenderer.SetPosition(0, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[i]]);
			iconRenderer.startWidth = ( this.linesInfo.lineWidth );
			iconRenderer.endWidth = ( this.linesInfo.lineWidth );
			if (i < 4) {
				iconRenderer.SetPosition(1, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[i + 1]]);
				iconRenderer.startWidth = ( this.linesInfo.lineWidth );
				iconRenderer.endWidth = ( this.linesInfo.lineWidth );
			}else {
				iconRenderer.SetPosition(1, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[i]] + new UnityEngine.Vector3(5, 0, -0.5f));
				iconRenderer.startWidth = ( this.linesInfo.lineWidth );
				iconRenderer.endWidth = ( this.linesInfo.lineWidth );
			}
			lastSegment = currentSegment;
		    }
	}
	/// <summary>
	/// Mirror of LineVisuals for boxes on the right: it starts at reel 4, walks the segments from 4
	/// down to 0, and ends 5 units left of reel 0. Subtracting (0.5, 0, -0.5) moves the box end
	/// half a unit left and half a unit toward positive z.
	/// </summary>
	public virtual void ReverseLineVisuals(int ID) {
		LineRenderer lineBoxRenderer = ( LineRenderer ) this.linesInfo.lineInfo[ID].lineParent.GetComponent(typeof(LineRenderer));
		lineBoxRenderer.SetPosition(0, this.linesInfo.lineInfo[ID].lineBoxPosition - new UnityEngine.Vector3(0.5f, 0, -0.5f));
		lineBoxRenderer.SetPosition(1, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[( ( int ) 4 )]]);
		lineBoxRenderer.startWidth = ( this.linesInfo.lineWidth );
		lineBoxRenderer.endWidth = ( this.linesInfo.lineWidth );
		Transform lastSegment = this.linesInfo.lineInfo[ID].lineParent.transform;
		for (int i = 4; i > ( ( int ) ( -1 ) ); i--)
		    {
			Transform currentSegment = this.linesInfo.lineInfo[ID].lineParent.transform.GetChild(i);
			currentSegment.GetComponent<Renderer>().sharedMaterial = lastSegment.GetComponent<Renderer>().sharedMaterial;
			LineRenderer iconRenderer = ( LineRenderer ) currentSegment.GetComponent(typeof(LineRenderer));
			iconRenderer.SetPosition(0, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[i]]);
			iconRenderer.startWidth = ( this.linesInfo.lineWidth );
			iconRenderer.endWidth = ( this.linesInfo.lineWidth );
			if (i > ( ( int ) 0 )) {
				iconRenderer.SetPosition(1, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[i - 1]]);
				iconRenderer.startWidth = ( this.linesInfo.lineWidth );
				iconRenderer.endWidth = ( this.linesInfo.lineWidth );
			}else {
				iconRenderer.SetPosition(1, this.linePositions[this.linesInfo.lineInfo[ID].lineNumbers[i]] - new UnityEngine.Vector3(5, 0, -0.5f));
				iconRenderer.startWidth = ( this.linesInfo.lineWidth );
				iconRenderer.endWidth = ( this.linesInfo.lineWidth );
			}
			lastSegment = currentSegment;
		    }
	}
	/// <summary>
	/// Called by Update every frame while free spins remain. The countdown runs only while not
	/// spinning and is held at 3 during a drop. When it falls below zero, a free spin starts with
	/// no charge, the timer returns to 3, and one spin is used. EndSpin seeds the first countdown
	/// at 2, so the first free spin begins about 2 s after the award.
	/// </summary>
	public virtual void EngageScatters() {
		if (!this.scatterObject.activeSelf) {
			this.scatterObject.SetActive(true);
		}
		if (!this.spinning) {
			this.scatterTimer -= Time.deltaTime;
		}
		if (this.spinning && this.scatterTimer != 3) {
			this.scatterTimer = 3;
		}
		if (!(this.scatterTimer >= 0)) {
			this.StartCoroutine(this.Spin((( float ) 0 )));
			this.scatterTimer = 3;
			this.scattersLeft--;
			if (this.scattersLeft == (( int ) 0 )) {
				this.scatterObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Passes the amount, along with the current bet index, to UserData when one exists;
	/// totalPayout grows either way.
	/// </summary>
	public virtual void AddCoins(float amount, bool increment) {
		if (( UnityEngine.Object ) this.userData) {
			this.userData.AddCoins(amount, increment, this.currentBet);
		}
		this.totalPayout += amount;
	}
	public virtual void AddExperience(float amount) {
		if (( UnityEngine.Object ) this.userData) {
			this.userData.AddExperience(amount);
		}
	}
	/// <summary>
	/// Works only while idle and with no free spins pending. The count wraps at the top, so with 20
	/// paylines, 20 becomes 1; SetVisuals then shows the first lineCount lines.
	/// </summary>
	public virtual void IncreaseLines() {
		if (!this.spinning && this.scattersLeft == (( int ) 0 )) {
			if (!this.dropping) {
				if (!(this.lineCount >= ( ( int ) ( ( System.Array ) this.linesInfo.lineInfo).Length ))) {
					this.lineCount++;
				}else {
					this.lineCount = ( ( int ) 1 );
				}
				this.UpdateText();
				this.SetVisuals();
			}
		}
	}
	/// <summary>
	/// Wraps from 1 back to the full payline count, under the same guards as IncreaseLines.
	/// </summary>
	public virtual void DecreaseLines() {
		if (!this.spinning && this.scattersLeft == (( int ) 0 )) {
			if (!this.dropping) {
				if (!(this.lineCount <= ( ( int ) 1 ))) {
					this.lineCount--;
				}else {
					this.lineCount = ( ( int ) ( ( System.Array ) this.linesInfo.lineInfo).Length );
				}
				this.UpdateText();
				this.SetVisuals();
			}
		}
	}
	/// <summary>
	/// Stops the blink in Update, hides every payline, and switches off the coin shower.
	/// </summary>
	public virtual void DisableAllVisuals() {
		this.displayWinningEffects = false;
		for (int i = 1; i < ( ( ( int ) ( ( System.Array ) this.linesInfo.lineInfo).Length ) + 1 ); i++)
		    {
			this.linesInfo.lineInfo[i - 1].lineParent.SetActive(false);
		    }
		this.csEmittion = this.coinShower.emission;
		this.csEmittion.enabled = false;
	}
	/// <summary>
	/// Shows paylines 1..lineCount, which are array indices 0..lineCount - 1, and hides the rest;
	/// the loop counts from 1 so that i matches the displayed line number.
	/// </summary>
	public virtual void SetVisuals() {
		this.displayWinningEffects = false;
		for (int i = 1; i < ( ( ( int ) ( ( System.Array ) this.linesInfo.lineInfo).Length ) + 1 ); i++)
		    {
			if (i <= this.lineCount) {
				this.linesInfo.lineInfo[i - 1].lineParent.SetActive(true);
			}
			if (i > this.lineCount) {
				this.linesInfo.lineInfo[i - 1].lineParent.SetActive(false);
			}
		    }
	}
	/// <summary>
	/// Steps the bet index up, wrapping from maxBet back to 0; the amount itself is
	/// betAmounts[currentBet].
	/// </summary>
	public virtual void IncreaseBet() {
		if (!this.spinning && this.scattersLeft == (( int ) 0 )) {
			if (!this.dropping) {
				if (this.currentBet == this.maxBet) {
					this.currentBet = ( ( int ) 0 );
				}else {
					this.currentBet++;
				}
				this.UpdateText();
			}
		}
	}
	/// <summary>
	/// Steps the bet index down, wrapping from 0 to maxBet.
	/// </summary>
	public virtual void DecreaseBet() {
		if (!this.spinning && this.scattersLeft == (( int ) 0 )) {
			if (!this.dropping) {
				if (this.currentBet == ( ( int ) 0 )) {
					this.currentBet = this.maxBet;
				}else {
					this.currentBet--;
				}
				this.UpdateText();
			}
		}
	}
	/// <summary>
	/// Runs one paid or free spin. It starts only when no drop, landing or symbol generation is
	/// under way, UserData exists, and Deduction does not exceed coins; otherwise nothing happens.
	/// The outcome is fixed before any new symbol appears: PopulateFaceIcons(true) rolls all 15
	/// IDs, CalculatePayout scores them, and the spawned symbols only act out that result.
	/// </summary>
	public virtual IEnumerator Spin(float Deduction) {
		if (!this.spinning && !this.dropping && !this.generatingSymbols && ( UnityEngine.Object ) this.userData && !(Deduction > this.userData.coins)) {
			if (( UnityEngine.Object ) this.audioInfo[1].audioClip) {
				this.GetComponent<AudioSource>().PlayOneShot(this.audioInfo[1].audioClip);
			}
			this.dropping = true;
			this.totalPayout = 0;
			this.DisableAllVisuals();
			// Setting fluxCoins equal to coins keeps the coin shower off during the deduction.
			this.userData.coins = this.userData.coins - Deduction;
			this.userData.fluxCoins = this.userData.coins;
			// Experience is the per-line bet times the number of lines; it ignores Deduction, so
			// free spins earn it too.
			this.userData.AddExperience(this.betAmounts[this.currentBet] * this.lineCount);
			this.UpdateText();
			this.DarkenButtons();
			// Together with dropping, this blocks another Spin until GenerateNewColumns finishes.
			this.generatingSymbols = true;
			// The trap doors open one reel at a time, 0.1 s apart, and a further 0.5 s passes
			// before the grid is rerolled.
			for (int i = 0; i < 5; i++)
			    {
				this.trapDoors[i].gameObject.SetActive(false);
				yield return new WaitForSeconds(0.1f);
			    }
			yield return new WaitForSeconds(0.5f);
			this.PopulateFaceIcons(true);
			this.CalculatePayout();
			this.StartCoroutine(this.GenerateNewColumns());
			// The doors close again in the same frame the first new symbol is spawned.
			for (int j = 0; j < 5; j++)
			    this.trapDoors[j].gameObject.SetActive(true);
			if (( UnityEngine.Object ) this.audioInfo[3].audioClip) {
				this.GetComponent<AudioSource>().PlayOneShot(this.audioInfo[3].audioClip);
			}
		}
	}
	/// <summary>
	/// Copies slot IDs into faceIcons, flipping the row order because slotOrder counts from the
	/// bottom while faceIcons rows count from the top: reel 1 slot 0 goes to faceIcons[5] and slot
	/// 2 to faceIcons[3]. With Repopulate set, each ID is rerolled first.
	/// </summary>
	public virtual void PopulateFaceIcons(bool Repopulate) {
		for (int i = 0; i < 5; i++)
		    {
			for (int j = 0; j < 3; j++)
			    {
				if (Repopulate) {
					this.reelInfo[i].slotOrder[j].ID = this.GenerateNewID();
				}
				int l = 2 - j;
				this.faceIcons[( ( int ) i * 3 ) + l] = this.reelInfo[i].slotOrder[j].ID;
			    }
		    }
	}
	/// <summary>
	/// Rejection sampling: an icon index is picked uniformly and kept with probability 1 /
	/// (frequency + 1); otherwise the pick is retried. A higher frequency therefore makes an icon
	/// rarer: frequency 0 is always kept, and frequency 3 is kept a quarter of the time.
	/// </summary>
	public virtual int GenerateNewID() {
		int randomValue;
		while (true) {
			randomValue = UnityEngine.Random.Range(( ( int ) 0 ), ( ( int ) ( ( System.Array ) this.iconInfo).Length ));
			float oddsValue = this.iconInfo[randomValue].frequency + 1;
			float secondOddsValue = UnityEngine.Random.value;
			if (!(1 / oddsValue <= secondOddsValue)) {
				break;
			}
		}
		return randomValue;
	}
	/// <summary>
	/// Scores faceIcons into linesInfo. It resets every line and counts scatters anywhere on the
	/// grid. Then, for each of the first lineCount lines, it finds the paying symbol, counts its
	/// run from the chosen side, and stores winningValue, winner and the winning rows. It pays no
	/// coins itself; CheckForWinningSymbols does that.
	/// </summary>
	public virtual void CalculatePayout() {
		for (int i = 0; i < ( ( System.Array ) this.linesInfo.lineInfo).Length; i++)
		    {
			this.linesInfo.lineInfo[i].lineParent.SetActive(false);
			this.linesInfo.lineInfo[i].winningValue = ( ( int ) 0 );
			this.linesInfo.lineInfo[i].winner = false;
		    }
		int iconsFound = 0;
		// Scatters are counted over all 15 cells, regardless of lines. n scatters, with n >= 3,
		// grant n * (n - 2) free spins: 3 give 3, 4 give 8, 5 give 15. Fewer than 3 leave
		// tempScatter unchanged.
		for (int j = 0; j < ( ( System.Array ) this.faceIcons).Length; j++)
		    {
			if (this.iconInfo[this.faceIcons[j]].iconType == IconInfo.IconType.Scatter) {
				iconsFound++;
			}
			if (j == ( ( ( int ) ( ( System.Array ) this.faceIcons).Length ) - 1 ) && iconsFound >= ( ( int ) 3 )) {
				int multiplierNumber = iconsFound - (( int ) 2 );
				this.tempScatter = iconsFound * multiplierNumber;
			}
		    }
		for (int l = 0; l < this.lineCount; l++)
		    {
			PayoutInfo tempPayout = new PayoutInfo();
			// The paying ID is the first cell's symbol unless that symbol is wild. A leading wild
			// takes the first normal symbol found to its right, and keeps its own ID if the rest
			// are wild or a scatter comes first.
			if (this.payoutOrder == PayoutOrder.fromLeft) {
				if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[0]]].iconType != IconInfo.IconType.Wild) {
					tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[0]] );
				}
				if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[0]]].iconType == IconInfo.IconType.Wild) {
					int ii = 1;
					for (; ii < 5; ii++)
					    {
						if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Normal) {
							tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]] );
							ii = ( ( int ) 4 );
							break;
						}
						if (ii < 4 && this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Wild) {
							continue;
						}
						if (ii == ( ( int ) 4 ) && this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Wild) {
							tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[0]] );
							break;
						}
						if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Scatter) {
							tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[0]] );
							ii = ( ( int ) 4 );
							break;
						}
					}
				}
				// The run counts cells from reel 0 and stops before the first cell that is neither
				// the paying ID nor wild. For W, A, A, B, A the ID is A and the run is 3.
				for (int jj = 0; jj < 5; jj++)
				    {
					tempPayout.amount = tempPayout.amount + 1;
					if (this.payoutOrder == PayoutOrder.fromLeft && jj < ( ( int ) 4 ) && tempPayout.ID != this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[jj + 1]] && this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[jj + 1]]].iconType != IconInfo.IconType.Wild) {
						jj = ( ( int ) 4 );
						break;
					}
				    }
			}
			// Mirror of the left-hand rule, starting at reel 4: reels 0 to 4 holding A, B, A, A, W
			// give ID A and a run of 3.
			if (this.payoutOrder == PayoutOrder.fromRight) {
				if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[4]]].iconType != IconInfo.IconType.Wild) {
					tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[4]] );
				}
				if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[4]]].iconType == IconInfo.IconType.Wild) {
					int ii = 3;
					for (; ii > ( ( int ) ( -1 ) ); ii--)
					    {
						if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Normal) {
							tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]] );
							ii = ( ( int ) 0 );
							break;
						}
						if (ii > 0 && this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Wild) {
							continue;
						}
						if (ii == ( ( int ) 0 ) && this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Wild) {
							tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[4]] );
							break;
						}
						if (this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[ii]]].iconType == IconInfo.IconType.Scatter) {
							tempPayout.ID = ( ( int ) this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[4]] );
							ii = ( ( int ) 0 );
							break;
						}
					}
				}
				for (int kk = 4; kk > ( ( int ) ( -1 ) ); kk--)
				    {
					tempPayout.amount = tempPayout.amount + 1;
					if (kk > ( ( int ) 0 ) && tempPayout.ID != this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[kk - 1]] && this.iconInfo[this.faceIcons[this.linesInfo.lineInfo[l].lineNumbers[kk - 1]]].iconType != IconInfo.IconType.Wild) {
						kk = ( ( int ) 0 );
						break;
					}
				    }
			}
			// A run of 2 pays only for icons with a positive xTwo; runs of 3 to 5 pay xThree,
			// xFour or xFive. Only normal or wild paying IDs pay, so scatter runs pay nothing.
			// Values are per line: xThree of 5 at a bet of 1 gives 5.
			if (!(this.iconInfo[tempPayout.ID].xTwo <= 0) && tempPayout.amount == 2) {
				if (this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Normal || this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Wild) {
					this.linesInfo.lineInfo[l].winningValue = this.iconInfo[tempPayout.ID].xTwo * this.betAmounts[this.currentBet];
					this.linesInfo.lineInfo[l].winner = true;
					// winningIconIDs holds rows (0 is the top), not faceIcons indices, in reel
					// order from the paying side; for fromRight, entry 0 is reel 4.
					this.linesInfo.lineInfo[l].winningIconIDs = new int[2];
					if (this.payoutOrder == PayoutOrder.fromLeft) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.firstReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.secondReel );
					}
					if (this.payoutOrder == PayoutOrder.fromRight) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.fifthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.forthReel );
					}
				}
			}
			if (tempPayout.amount == 3) {
				if (this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Normal || this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Wild) {
					this.linesInfo.lineInfo[l].winningValue = this.iconInfo[tempPayout.ID].xThree * this.betAmounts[this.currentBet];
					this.linesInfo.lineInfo[l].winner = true;
					this.linesInfo.lineInfo[l].winningIconIDs = new int[3];
					if (this.payoutOrder == PayoutOrder.fromLeft) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.firstReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.secondReel );
						this.linesInfo.lineInfo[l].winningIconIDs[2] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.thirdReel );
					}
					if (this.payoutOrder == PayoutOrder.fromRight) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.fifthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.forthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[2] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.thirdReel );
					}
				}
			}
			if (tempPayout.amount == 4) {
				if (this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Normal || this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Wild) {
					this.linesInfo.lineInfo[l].winningValue = this.iconInfo[tempPayout.ID].xFour * this.betAmounts[this.currentBet];
					this.linesInfo.lineInfo[l].winner = true;
					this.linesInfo.lineInfo[l].winningIconIDs = new int[4];
					if (this.payoutOrder == PayoutOrder.fromLeft) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.firstReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.secondReel );
						this.linesInfo.lineInfo[l].winningIconIDs[2] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.thirdReel );
						this.linesInfo.lineInfo[l].winningIconIDs[3] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.forthReel );
					}
					if (this.payoutOrder == PayoutOrder.fromRight) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.fifthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.forthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[2] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.thirdReel );
						this.linesInfo.lineInfo[l].winningIconIDs[3] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.secondReel );
					}
				}
			}
			if (tempPayout.amount == 5) {
				if (this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Normal || this.iconInfo[tempPayout.ID].iconType == IconInfo.IconType.Wild) {
					this.linesInfo.lineInfo[l].winningValue = this.iconInfo[tempPayout.ID].xFive * this.betAmounts[this.currentBet];
					this.linesInfo.lineInfo[l].winner = true;
					this.linesInfo.lineInfo[l].winningIconIDs = new int[5];
					if (this.payoutOrder == PayoutOrder.fromLeft) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.firstReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.secondReel );
						this.linesInfo.lineInfo[l].winningIconIDs[2] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.thirdReel );
						this.linesInfo.lineInfo[l].winningIconIDs[3] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.forthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[4] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.fifthReel );
					}
					if (this.payoutOrder == PayoutOrder.fromRight) {
						this.linesInfo.lineInfo[l].winningIconIDs[0] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.fifthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[1] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.forthReel );
						this.linesInfo.lineInfo[l].winningIconIDs[2] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.thirdReel );
						this.linesInfo.lineInfo[l].winningIconIDs[3] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.secondReel );
						this.linesInfo.lineInfo[l].winningIconIDs[4] = ( ( int ) this.linesInfo.lineInfo[l].LineNumbers.firstReel );
					}
				}
			}
		    }
	}
	/// <summary>
	/// After 1 s, plays the explosion sound, spawns the particle effect offset by half the symbol's
	/// size from its position, and destroys the symbol. n is a row counted from the top, so it maps
	/// to slot 2 - n.
	/// </summary>
	public virtual IEnumerator ExplodeSymbol(int r, int n) {
		yield return new WaitForSeconds(( ( float ) 1 ));
		if (( UnityEngine.Object ) this.audioInfo[4].audioClip) {
			this.GetComponent<AudioSource>().PlayOneShot(this.audioInfo[4].audioClip);
		}
		UnityEngine.Object.Instantiate<ParticleSystem>(this.explosionParticle, this.reelInfo[r].slotOrder[2 - n].sprite.transform.position + new UnityEngine.Vector3(this.reelInfo[r].slotOrder[2 - n].size.x / 2, this.reelInfo[r].slotOrder[2 - n].size.y / 2, 0), UnityEngine.Quaternion.Euler(0, 180, 0));
		UnityEngine.Object.Destroy(this.reelInfo[r].slotOrder[2 - n].sprite);
	}
	/// <summary>
	/// Settles one drop. It totals the line wins, marks winning slots to animate and winning cells
	/// to explode, and pays once. When nothing won, it ends the spin. After a win it waits out the
	/// explosions, refills each reel, and re-scores, so the cascade repeats.
	/// </summary>
	public virtual IEnumerator CheckForWinningSymbols() {
		float payout = 0;
		string[] winningSlots = new string[15];
		for (int i = 0; i < ( ( int ) ( ( ( System.Array ) this.linesInfo.lineInfo).Length ) ); i++)
		    {
			if (!(this.linesInfo.lineInfo[i].winningValue <= 0)) {
				payout += this.linesInfo.lineInfo[i].winningValue;
			}
			if (this.linesInfo.lineInfo[i].winner) {
				if (!this.displayWinningEffects) {
					this.displayWinningEffects = true;
				}
				for (int j = 0; j < ( ( int ) ( ( System.Array ) this.linesInfo.lineInfo[i].winningIconIDs).Length ) ; j++)
				    {
					// winningSlots uses the same reel * 3 + row layout as faceIcons; for
					// fromRight, entry j belongs to reel 4 - j, which gives the index 12 - 3j +
					// row.
					int inSet = (( int ) j * 3 );
					if (this.payoutOrder == PayoutOrder.fromLeft) {
						// Slot length - 1 - row converts a row counted from the top back into a
						// slot counted from the bottom.
						this.reelInfo[j].slotOrder[( ( int ) ( ( ( System.Array ) this.reelInfo[j].slotOrder).Length ) - 1 ) - this.linesInfo.lineInfo[i].winningIconIDs[j]].canAnimate = true;
						winningSlots[( ( int ) j * 3 ) + this.linesInfo.lineInfo[i].winningIconIDs[j]] = "Destroy";
					}
					if (this.payoutOrder == PayoutOrder.fromRight) {
						this.reelInfo[( ( int ) 4 ) - j].slotOrder[( ( int ) ( ( ( System.Array ) this.reelInfo[( ( int ) 4 ) - j].slotOrder).Length ) - 1 ) - this.linesInfo.lineInfo[i].winningIconIDs[j]].canAnimate = true;
						winningSlots[( ( int ) 12 ) - inSet + this.linesInfo.lineInfo[i].winningIconIDs[j]] = "Destroy";
					}
				    }
				this.linesInfo.lineInfo[i].winningIconIDs = new int[0];
			}
		    }
		bool destroySymbols = false;
		// A single AddCoins call pays the sum of all lines. A win sets destroySymbols, which sends
		// the rest of the method down the cascade path.
		if (!(payout <= ( ( int ) 0 ))) {
			this.AddCoins(payout, true);
			payout = ( ( int ) 0 );
			destroySymbols = true;
		}
		for (int r = 0; r < ( ( System.Array ) this.reelInfo).Length; r++)
		    {
			// Slots 2, 1 and 0 of every reel each get an animation coroutine; only the slots
			// flagged canAnimate above actually play.
			this.StartCoroutine(this.CheckForAnimatedIcons(r, ( ( ( int ) ( ( System.Array ) this.reelInfo[r].slotOrder).Length ) - 1 )));
			this.StartCoroutine(this.CheckForAnimatedIcons(r, ( ( int ) ( ( ( int ) ( ( System.Array ) this.reelInfo[r].slotOrder).Length ) - 1 ) - 1 )));
			this.StartCoroutine(this.CheckForAnimatedIcons(r, ( ( int ) ( ( ( int ) ( ( System.Array ) this.reelInfo[r].slotOrder).Length ) - 1 ) - 2 )));
		    }
		this.UpdateText();
		for (int m = 0; m < ( ( int ) 5 ); m++)
		    {
			for (int p = 0; p < ( ( int ) 3 ); p++)
			    {
				if (winningSlots[( ( int ) m * 3 ) + p] == "Destroy") {
					this.StartCoroutine(this.ExplodeSymbol(m, p));
				}
			    }
		    }
		// With no win the spin ends here, awarding scatters and unlocking the controls. spinning
		// is cleared before the first yield so that Update does not start a second pass.
		if (!destroySymbols) {
			this.EndSpin();
		}
		this.spinning = false;
		if (destroySymbols) {
			// 1.1 s outlasts ExplodeSymbol's 1 s wait, so destroyed symbols already read as null
			// in the refill below.
			yield return new WaitForSeconds(1.1f);
			this.DisableAllVisuals();
		}
		// Refills each reel from bottom to top. Surviving symbols move down in slotOrder, sprite
		// and ID together, so slot indices keep matching height while physics drops the objects.
		// New symbols spawn only into the top slots left empty. Example: if slot 0 exploded and
		// slots 1 and 2 survived, slot 1 moves to 0 at q = 0, then slot 2 moves to 1 at q = 1 and
		// a new symbol spawns at 2.
		for (int n = 0; n < ( ( int ) 5 ); n++)
		    {
			for (int q = 0; q < ( ( int ) 3 ); q++)
			    {
				this.reelInfo[n].slotOrder[q].canAnimate = false;
				this.reelInfo[n].slotOrder[q].animating = false;
				// Three candidate IDs are rolled on every pass; only those that the matching case
				// needs are used.
				UnityEngine.Vector3 newSymbols = new UnityEngine.Vector3(this.GenerateNewID(), this.GenerateNewID(), this.GenerateNewID());
				if (q == ( ( int ) 0 ) && ( UnityEngine.Object ) this.reelInfo[n].slotOrder[0].sprite == ( UnityEngine.Object ) null) {
					if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[1].sprite ) == ( UnityEngine.Object ) null) {
						if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[2].sprite ) == ( UnityEngine.Object ) null) {
							this.reelInfo[n].slotOrder[0].ID = ( ( int ) newSymbols.x );
							this.reelInfo[n].slotOrder[1].ID = ( ( int ) newSymbols.y );
							this.reelInfo[n].slotOrder[2].ID = ( ( int ) newSymbols.z );
							this.SpawnSymbol(n, 0);
							this.SpawnSymbol(n, 1);
							this.SpawnSymbol(n, 2);
							continue;
						}
						if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[2].sprite ) != ( UnityEngine.Object ) null) {
							this.reelInfo[n].slotOrder[0].sprite = this.reelInfo[n].slotOrder[2].sprite;
							this.reelInfo[n].slotOrder[0].ID = this.reelInfo[n].slotOrder[2].ID;
							this.reelInfo[n].slotOrder[2].sprite = null;
							this.reelInfo[n].slotOrder[1].ID = ( ( int ) newSymbols.y );
							this.reelInfo[n].slotOrder[2].ID = ( ( int ) newSymbols.z );
							this.SpawnSymbol(n, 1);
							this.SpawnSymbol(n, 2);
							continue;
						}
					}
					if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[1].sprite ) != ( UnityEngine.Object ) null) {
						this.reelInfo[n].slotOrder[0].sprite = this.reelInfo[n].slotOrder[1].sprite;
						this.reelInfo[n].slotOrder[0].ID = this.reelInfo[n].slotOrder[1].ID;
						this.reelInfo[n].slotOrder[1].sprite = null;
						continue;
					}
				}
				if (q == ( ( int ) 1 ) && ( UnityEngine.Object ) this.reelInfo[n].slotOrder[1].sprite == ( UnityEngine.Object ) null) {
					if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[2].sprite ) == ( UnityEngine.Object ) null) {
						this.reelInfo[n].slotOrder[1].ID = ( ( int ) newSymbols.y );
						this.reelInfo[n].slotOrder[2].ID = ( ( int ) newSymbols.z );
						this.SpawnSymbol(n, 1);
						this.SpawnSymbol(n, 2);
						continue;
					}
					if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[2].sprite ) != ( UnityEngine.Object ) null) {
						this.reelInfo[n].slotOrder[1].sprite = this.reelInfo[n].slotOrder[2].sprite;
						this.reelInfo[n].slotOrder[1].ID = this.reelInfo[n].slotOrder[2].ID;
						this.reelInfo[n].slotOrder[2].sprite = null;
						this.reelInfo[n].slotOrder[2].ID = ( ( int ) newSymbols.z );
						this.SpawnSymbol(n, 2);
						continue;
					}
				}
				if (q == ( ( int ) 2 )) {
					if ((( UnityEngine.Object ) this.reelInfo[n].slotOrder[2].sprite ) == ( UnityEngine.Object ) null) {
						this.reelInfo[n].slotOrder[2].ID = ( ( int ) newSymbols.z );
						this.SpawnSymbol(n, 2);
					}
					// On a winning pass, after the last reel is refilled, it waits 1 s and
					// rescores the grid as it stands without rerolling. Setting spinning makes
					// Update call this method again once reel 4 slot 2 lands. The cascade stops on
					// the first pass with no payout.
					if (n == ( ( int ) 4 ) && destroySymbols) {
						yield return new WaitForSeconds(( ( float ) 1 ));
						this.totalPayout = ( ( int ) 0 );
						this.PopulateFaceIcons(false);
						this.CalculatePayout();
						this.spinning = true;
						destroySymbols = false;
					}
				}
				// A zero-second wait still resumes on a later frame, spacing out the slots that
				// reach this line.
				yield return new WaitForSeconds(( ( float ) 0 ));
			    }
		    }
	}
	/// <summary>
	/// Creates the physics object for reel r, slot s from that slot's current ID and stores it in
	/// slotOrder. A gravity scale of 15 makes it fall fast, frozen rotation keeps it upright, and
	/// clearing collided lets its landing sound play.
	/// </summary>
	public virtual void SpawnSymbol(int r, int s) {
		GameObject spriteObject = new UnityEngine.GameObject();
		spriteObject.AddComponent<AudioSource>();
		spriteObject.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
		// On Unity's 0 to 256 priority scale, where 0 is highest, 200 is low, so landing sounds
		// give up channels before most other audio.
		spriteObject.GetComponent<AudioSource>().priority = 200;
		spriteObject.AddComponent<SpriteRenderer>();
		this.reelInfo[r].slotOrder[s].sprite = spriteObject;
		this.reelInfo[r].slotOrder[s].sprite.name = this.iconInfo[this.reelInfo[r].slotOrder[s].ID].Name;
		this.reelInfo[r].slotOrder[s].sprite.transform.localScale = new UnityEngine.Vector3(this.iconSize, this.iconSize, (( float ) 1));
		spriteObject.AddComponent<Rigidbody2D>();
		spriteObject.GetComponent<Rigidbody2D>().gravityScale = (( float ) 15);
		spriteObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		this.reelInfo[r].slotOrder[s].collided = false;
		if (( ( int ) ( ( System.Array ) this.iconInfo).Length ) > 0) {
			this.reelInfo[r].slotOrder[s].sprite.GetComponent<SpriteRenderer>().sprite = this.iconInfo[this.reelInfo[r].slotOrder[s].ID].sprite;
			// size is the full rendered width and height, twice the bounds extents, already scaled
			// by iconSize.
			this.reelInfo[r].slotOrder[s].size = new UnityEngine.Vector2(this.reelInfo[r].slotOrder[s].sprite.GetComponent<SpriteRenderer>().bounds.extents.x * 2, this.reelInfo[r].slotOrder[s].sprite.GetComponent<SpriteRenderer>().bounds.extents.y * 2);
			// The base height is half the sprite's half-height minus 1.05 times the y of
			// trapDoors[0]; each higher slot sits 1.25 symbol heights further up.
			float yPos = ( this.reelInfo[r].slotOrder[s].sprite.GetComponent<SpriteRenderer>().bounds.extents.y / 2 ) - ( this.trapDoors[0].transform.position.y * 1.05f );
			float offset = this.reelInfo[r].slotOrder[s].size.x * 2.5f;
			// x = 1.05 * r * width - 2.5 * width - 0.65; with a width of 1, reel 0 sits at -3.15
			// and reel 4 at 1.05.
			this.reelInfo[r].slotOrder[s].sprite.transform.position = new UnityEngine.Vector3(( r * 1.05f ) * this.reelInfo[r].slotOrder[s].size.x - offset - 0.65f, yPos + s * 1.25f * this.reelInfo[r].slotOrder[s].size.y, (( float ) 0));
			// The collider is added after the sprite is set, so it fits the sprite.
			this.reelInfo[r].slotOrder[s].sprite.AddComponent<BoxCollider2D>();
		}
		// Parenting every symbol under the bundle lets GenerateNewColumns remove them all by
		// destroying a single object.
		this.reelInfo[r].slotOrder[s].sprite.transform.parent = this.currentSymbolBundle.transform;
	}
	/// <summary>
	/// Finishes a spin that has no win left to cascade. A pending scatter award moves into
	/// scattersLeft with the first free spin 2 s away, and the special sound restarts at its
	/// configured volume. The buttons are restored only when no free spins remain. Clearing
	/// dropping re-enables Spin and the bet and line controls.
	/// </summary>
	public virtual void EndSpin() {
		if (!(this.tempScatter <= ( ( int ) 0 ))) {
			this.scatterTimer = ( ( int ) 2 );
			this.scattersLeft += this.tempScatter;
			this.tempScatter = ( ( int ) 0 );
			if (( UnityEngine.Object ) this.specialAudio) {
				if (this.specialAudio.isPlaying) {
					this.specialAudio.Stop();
				}
				this.specialAudio.volume = ( ( float ) this.audioInfo[2].audioVolume );
				this.specialAudio.PlayOneShot(this.audioInfo[2].audioClip);
			}
		}
		if (this.scattersLeft == (( int ) 0 )) {
			this.LightenButtons();
		}
		this.dropping = false;
	}
	/// <summary>
	/// Plays a flagged slot's spriteAnimation frames. It waits animatedFramesPerSecond seconds
	/// between frames, using the value as a delay rather than a rate, but only while spinning is
	/// false. Only in that case does it return to frame 0 and clear canAnimate after the last
	/// frame.
	/// </summary>
	public virtual IEnumerator CheckForAnimatedIcons(int r, int s) {
		SlotInfo info = this.reelInfo[r].slotOrder[s];
		if (info.canAnimate && ( ( int ) ( ( ( System.Array ) this.iconInfo[info.ID].spriteAnimation).Length ) ) > 0) {
			for (int i = 0; i < ( ( ( int ) ( ( System.Array ) this.iconInfo[info.ID].spriteAnimation).Length ) ); i++)
			    {
				if (( UnityEngine.Object ) this.iconInfo[info.ID].spriteAnimation[i] != ( UnityEngine.Object ) null && ( UnityEngine.Object ) info.sprite) {
					info.sprite.GetComponent<SpriteRenderer>().sprite = this.iconInfo[info.ID].spriteAnimation[i];
				}
				if (!this.spinning) {
					yield return new WaitForSeconds(this.iconInfo[info.ID].animatedFramesPerSecond);
					if (!this.spinning && i == ( ( ( int ) ( ( ( System.Array ) this.iconInfo[info.ID].spriteAnimation).Length ) ) - 1 )) {
						info.sprite.GetComponent<SpriteRenderer>().sprite = this.iconInfo[info.ID].spriteAnimation[0];
						info.canAnimate = false;
					}
				}
			    }
		}
	}
	/// <summary>
	/// Refreshes every display by sending Update plus its function type name, with its TextMesh, so
	/// a LineCount entry calls UpdateLineCount. A name with no receiver on this GameObject raises
	/// Unity's SendMessage error.
	/// </summary>
	public virtual void UpdateText() {
		for (int i = 0; i < ( ( System.Array ) this.displayInfo).Length; i++)
		    {
			this.gameObject.SendMessage("Update" + this.displayInfo[i].functionType.ToString(), this.displayInfo[i].textObject);
		    }
	}
	public virtual void UpdateLineCount(TextMesh text) {
		text.text = this.lineCount.ToString();
	}
	/// <summary>
	/// Shows the per-line amount, not the total bet.
	/// </summary>
	public virtual void UpdateBetAmount(TextMesh text) {
		text.text = this.betAmounts[this.currentBet].ToString();
	}
	/// <summary>
	/// Loads the scene by the name Lobby, so that scene must be in the build settings.
	/// </summary>
	public virtual void Lobby() {
		UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby");
	}
	/// <summary>
	/// OnGUI draws the pay table while this flag is set, and the next Click clears it.
	/// </summary>
	public virtual void PayTable() {
		this.showPayTable = true;
	}
	/// <summary>
	/// An empty string hides the total when nothing has been won since the last Spin.
	/// </summary>
	public virtual void UpdateTotalWin(TextMesh text) {
		if (this.totalPayout == 0) {
			text.text = string.Empty;
		}else {
			text.text = this.totalPayout.ToString();
		}
	}
	/// <summary>
	/// The total stake of a paid spin is lines times the per-line amount; 20 lines at 0.5 show 10.
	/// </summary>
	public virtual void UpdateTotalBet(TextMesh text) {
		float totalBet = this.lineCount * this.betAmounts[this.currentBet];
		text.text = totalBet.ToString();
	}
	/// <summary>
	/// Greys every button except PayTable, Lobby and Settings, which keep their active look during
	/// a spin. The greying is only visual, since Click does not read the colour.
	/// </summary>
	public virtual void DarkenButtons() {
		for (int i = 0; i < ( ( System.Array ) this.buttonInfo).Length; i++)
		    {
			if (this.buttonInfo[i].functionType != ButtonInfo.FunctionType.PayTable && this.buttonInfo[i].functionType != ButtonInfo.FunctionType.Lobby && this.buttonInfo[i].functionType != ButtonInfo.FunctionType.Settings && ( UnityEngine.Object ) this.buttonInfo[i].sprite != ( UnityEngine.Object ) null && this.buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color != UnityEngine.Color.gray) {
				this.buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color = UnityEngine.Color.gray;
			}
		    }
	}
	/// <summary>
	/// Returns every button sprite to white, including those DarkenButtons skipped.
	/// </summary>
	public virtual void LightenButtons() {
		for (int i = 0; i < ( ( System.Array ) this.buttonInfo).Length; i++)
		    {
			if (( UnityEngine.Object ) this.buttonInfo[i].sprite != ( UnityEngine.Object ) null && this.buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color != UnityEngine.Color.white) {
				this.buttonInfo[i].sprite.GetComponent<SpriteRenderer>().material.color = UnityEngine.Color.white;
			}
		    }
	}
	/// <summary>
	/// Selects all paylines and the top bet index, then starts a paid spin. With 20 lines and
	/// maxBet 17 the charge is 20 * 1000 = 20000. If the player cannot cover it, Spin does nothing,
	/// but the new lines and bet stay selected.
	/// </summary>
	public virtual void MaxBet() {
		if (!this.dropping && !this.spinning && this.scattersLeft == (( int ) 0 )) {
			this.lineCount = ( ( int ) ( ( System.Array ) this.linesInfo.lineInfo).Length );
			this.currentBet = this.maxBet;
			this.StartCoroutine(this.Spin(this.lineCount * this.betAmounts[this.currentBet]));
		}
	}
	/// <summary>
	/// Draws each payline's number box on every GUI pass. The box's world position goes through
	/// this Camera to screen space, and its y is flipped because GUI coordinates start at the top
	/// left. Box i shows i + 1 in black on the line's colour, and the pay table, when shown, covers
	/// the whole screen.
	/// </summary>
	public virtual void OnGUI() {
		for (int i = 0; i < ( ( System.Array ) this.linesInfo.lineInfo).Length; i++)
		    {
			UnityEngine.GUI.skin.label.alignment = UnityEngine.TextAnchor.MiddleCenter;
			UnityEngine.GUI.skin.label.fontSize = ( ( int ) this.linesInfo.lineNumberSize );
			UnityEngine.Vector3 screenPosition = this.GetComponent<Camera>().WorldToScreenPoint(this.linesInfo.lineInfo[i].lineBoxPosition);
			UnityEngine.Vector2 guiPosition = new UnityEngine.Vector2(screenPosition.x, UnityEngine.Screen.height - screenPosition.y);
			UnityEngine.GUI.color = this.linesInfo.lineInfo[i].thisColor;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(guiPosition.x - this.linesInfo.lineBoxSize.x / 2, guiPosition.y - this.linesInfo.lineBoxSize.y / 2, this.linesInfo.lineBoxSize.x, this.linesInfo.lineBoxSize.y), this.linesInfo.lineBlock);
			int display = i + (( int ) 1 );
			UnityEngine.GUI.color = UnityEngine.Color.black;
			UnityEngine.GUI.Label(new UnityEngine.Rect(guiPosition.x - this.linesInfo.lineBoxSize.x / 2, guiPosition.y - this.linesInfo.lineBoxSize.y / 2, this.linesInfo.lineBoxSize.x, this.linesInfo.lineBoxSize.y), display.ToString());
		    }
		if (this.showPayTable) {
			UnityEngine.GUI.color = UnityEngine.Color.white;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.payTableImage);
		}
	}
	public virtual void Main() {
	}
}
