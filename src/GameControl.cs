/*
 * Runs an 8 by 8 match-three board. It deals a random layout with no ready-made runs and at least
 * one possible swap, lets the player tap or drag to swap neighbouring gems, and removes runs of
 * three or more, turning longer runs into special gems that clear an area when they are matched. A
 * time bar driven by LateUpdate rises with points earned in the level and falls with a penalty
 * that UpdateBonusPenalty grows every 0.2 s; a full bar completes the level and an empty one ends
 * the game. Swaps, removals and cascade checks run as coroutines that clear pressBool while they
 * work and restore it in turn. gamePaused stops input, the bar and the penalty between levels,
 * during reshuffles and in the pause window, and score, best score, level and hint count are
 * redrawn whenever their properties are set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameControl : MonoBehaviour {
	public Gem gem;
	public GameObject game;
	/// <summary>
	/// Board storage as a list of rows, each an ArrayList of Gem indexed by column, read and
	/// written through GetGem and SetGem. Row 0 is lowest on screen, since positions grow with row
	/// index and falling gems move to lower rows.
	/// </summary>
	private ArrayList GemArr;
	[HideInInspector]
	public int columnNum = 8;
	[HideInInspector]
	public int rowNum = 8;
	/// <summary>
	/// Splash tint per gem type, read as colorAry[c.type] in Remove; its seven entries cover the
	/// six types of early levels and the seventh added from level 10.
	/// </summary>
	Color[] colorAry = new Color[]{new Color(18.0f/255.0f, 124.0f/255.0f, 228.0f/255.0f,1),
			new Color(57.0f/255.0f, 1, 0/255.0f,1),new Color(1, 1, 0/255.0f,1), 
			Color.white,Color.white,Color.white,Color.white};
	public AudioClip selectClip;
	public AudioClip swapClip;
	public AudioClip romBomb;
	public AudioClip matchWrongClip;
	public AudioClip BombClip;
	public AudioClip lightClip;
	//zvuky pri dosazení nového levelu
	public AudioClip levelUpClip;
	public AudioClip GameOverClip;
	public AudioClip HintClip;
	public AudioClip ButtonClip;
	public AudioClip NoMoreMoveClip;
	public AudioClip BeginGems;
	public AudioClip TimeShoot;
	public AudioClip RecordClip;
	public AudioClip[] match;

	//gety a setery 
	private GameObject select;
	/// <summary>
	/// The setter also refreshes the level display; ResetData writes the backing field directly to
	/// 0, so newLevel's increment both stores and shows level 1.
	/// </summary>
	public int LevelNum{
		get{
			return levelNum;
		}
		set{
			levelNum = value;
			levelShow.setNumber(levelNum);
		}
	}
	/// <summary>
	/// The setter keeps the previous value in beforeScore, which Update compares with gameScore to
	/// start counting the shown score up to the new total.
	/// </summary>
	public int GameScore{
		get{
			return gameScore;
		}
		set{
			beforeScore = gameScore;
			gameScore = value;
		}
	}

	/// <summary>
	/// Setting it also redraws the high score view; PopScore raises it live while the score is
	/// above the stored best.
	/// </summary>
	public int CurrentHighScore{
		get{
			return currentHighScore;
		}
		set{
			currentHighScore = value; 
			HighScore.setNumber(currentHighScore);			
		}
	}

	/// <summary>
	/// Hints left in this level; the setter redraws the hint counter, and newLevel resets it to 3.
	/// </summary>
	public int GameHint{
		get{
			return gameHint;
		}
		set{
			gameHint = value;
			HintNum.setNumber(gameHint);
		}
	}

	public MeshRenderer BombExplosion;
	public Animator LightShow;
	public Animator BombShow;

	/// <summary>
	/// Set by getNewType when it reaches a group's chosen gem (0, 5, 10 or 20) and added to every
	/// later PopScore until that happens again, so it also counts for the gems removed after that
	/// one.
	/// </summary>
	private int addition; //GemObject addition points
	public PopScore popnum;
	public GameScoreScript TempScore;
	public GameScoreScript HighScore;
	public GameScoreScript levelShow;
	public GameScoreScript HintNum;
	public GameTimer timer;

	/// <summary>
	/// Hands the current score to GameData.saveHighScore when this component is torn down, as
	/// showLevelComplete and showGameOverWin also do.
	/// </summary>
	void OnDestroy(){
		print ("game main OnDestroy");
		GameData.saveHighScore (gameScore);
		Destroy (gameObject);
	}


	/// <summary>
	/// Finds scene objects by name, so each object named below must exist or the member access that
	/// follows throws. The saved music and sound flags are then applied to the buttons and audio
	/// sources, and ResetData and newLevel start level 1. timer must be found first because
	/// newLevel writes timer.CurrentFrame.
	/// </summary>
	void Start () {

		GameObject obj = GameObject.Find ("musicB");
		MusicButton = obj.GetComponent ("Animator") as Animator;
		GameObject sound_obj = GameObject.Find ("soundB");
		SoundButton = sound_obj.GetComponent ("Animator") as Animator;
		GameObject music_obj = GameObject.Find ("MusicControl");
		MainMusic = music_obj.audio;

		GameObject hscore = GameObject.Find ("HighView");
		HighScore = hscore.GetComponent("GameScoreScript") as GameScoreScript;
		HighScore.init ();

		select = GameObject.Find ("select");

		GameObject scoreShow = GameObject.Find ("ScoreView");
		TempScore = scoreShow.GetComponent ("GameScoreScript") as GameScoreScript;
		TempScore.init ();

		GameObject levelobj = GameObject.Find("LevelView");
		levelShow = levelobj.GetComponent("GameScoreScript") as GameScoreScript;
		levelShow.init ();

		GameObject hintobj = GameObject.Find("hint_bg");
		HintNum = hintobj.GetComponent("GameScoreScript") as GameScoreScript;
		HintNum.init ();

		GameObject timeobj = GameObject.Find("timeShow");
		timer = timeobj.GetComponent("GameTimer") as GameTimer;
	
		MusicButton.SetBool ("musicOn", GameData.music);
		SoundButton.SetBool ("soundOn", GameData.sound);
		// audio is this object's AudioSource, which plays every effect clip, while MainMusic
		// carries the background track, so the two flags mute them independently.
		audio.mute = !GameData.sound;
		MainMusic.mute = !GameData.music;
		ResetData ();
		newLevel ();
	}

	private int gameScore = 0;
	private int beforeScore = 0;
	private int currentHighScore = 0;
	private bool newRecord; //records
	private int levelNum = 1;
	private int gameHint = 3;

	//progress bar property
	float mLastQuakePoints = 0; //current level score
	float mNextQuakePoints = 0; //score prevelexit next level
	float actionPower = 0;		//actual sily score
	/// <summary>
	/// Each positive value makes one UpdateBonusPenalty tick skip the penalty and subtract 1.
	/// PopScore adds 0.04 per popped gem and caps the value at 0.1, so a skip leaves it at -0.9 or
	/// lower, and at least 23 more pops are needed before another tick is skipped. newLevel resets
	/// it to 0.
	/// </summary>
	float delayGraceTimer = 0;
	/// <summary>
	/// Points taken off the score in the bar formula. It grows each tick, and bonus effects in
	/// BonusAnimation reduce it, which can take it below zero and push the bar up.
	/// </summary>
	private float mBonusPenalty = 0;
	/// <summary>
	/// Penalty speed per tick. mTimedPenaltyAccel raises it each tick and mTimedPenaltyJerk raises
	/// that in turn, so the drain grows faster the longer a level runs.
	/// </summary>
	private float mTimedPenaltyVel;
	private float mTimedPenaltyAccel;
	private float mTimedPenaltyJerk;
	private int barPer;

	/// <summary>
	/// Full bar length in timer frames. The bar formula puts a level's start at half of it (200),
	/// and reaching mNextQuakePoints with no penalty reaches the full 400, which completes the
	/// level.
	/// </summary>
	float mBarLen = 400f;
	float GraceSeconds = 0.2f;
	float GraceSecondsMax = 1f;
	/// <summary>
	/// Level target constants: the multiple is mTimedPMBase + level × mTimedPMMult, and the target
	/// is mTimedBonus times that multiple. mTimedBonus grows by mTimedBonusMult every level, and
	/// that step grows by mTimedBonusAccel.
	/// </summary>
	float mTimedPMBase = 6f;
	float mTimedPMMult = 4f;
	float mTimedBonus = 30f;
	float mTimedBonusMult = 50f;
	float mTimedBonusAccel = 10f;
	/// <summary>
	/// -1 means no level has been set up yet, so newLevel takes the base penalty motion instead of
	/// rescaling the previous level's.
	/// </summary>
	float aLastPointMultiplier = -1f;
	/// <summary>
	/// Starting penalty velocity, acceleration and jerk for the first level.
	/// </summary>
	float TimedPV = 50f;
	float TimedPA = 0.26f;
	float TimedPJ = 0.00121f;

	public Animator hint_link;
	public Animator record_link;	
	/// <summary>
	/// The two hint markers now on screen, or null; removeHintView destroys them.
	/// </summary>
	private Animator hint_tmp1;
	private Animator hint_tmp2;
	public Animator NoMore_link;
	public Animator Completed_link;
	
	private bool GameOverBool = false;
	public GameObject GameOver_link;
	/// <summary>
	/// The game over or pause window now open, or null; showPauseWindows will not open a second
	/// one.
	/// </summary>
	private GameObject Tmp_win;
	public GameObject pause_link;
	public Animator Splash_link;
	/// <summary>
	/// Set once the bar fills. Together with GameOverBool, it stops RemoveMatchs from starting
	/// another cascade check while the level end runs.
	/// </summary>
	private bool levelUpShowBool = false;
	
	public Animator Good_link;
	public Animator AweSome_link;
	public Animator Excellect_link;

	private AudioSource MainMusic;
	Animator MusicButton;
	Animator SoundButton;

	/// <summary>
	/// UpdateBonusPenalty ticks since the last selection or gem removal; Select and Remove reset
	/// it.
	/// </summary>
	private int waitTime = 0;

	/// <summary>
	/// State of the score counter animation in Update: whether it runs, the start and end values
	/// shown, and progress from 0 to 1.
	/// </summary>
	private bool lerpBool;
	private int lerpBegin;
	private int lerpEnd;
	private float lerpTime;
	
	private void ResetData(){
		GameData.GemTypeNum = 6;
		GameScore = 0;
		levelNum = 0;
		newRecord = false;
		// A new game starts from the first level's bar: -1 makes newLevel take the base penalty
		// motion again, and no wait is carried over.
		mTimedBonus = 30f;
		mTimedBonusMult = 50f;
		aLastPointMultiplier = -1f;
		waitTime = 0;
	}

	/// <summary>
	/// Pauses play, advances the level, refills hints and sets the bar to 10 frames. It then sets
	/// the score target and penalty motion before building a board, and StartGame unpauses once the
	/// gems have dropped in.
	/// </summary>
	private void newLevel(){
		CurrentHighScore = GameData.getHighScore();
		levelUpShowBool = false;
		GameOverBool = false;
		gamePaused = true;
		LevelNum += 1;
		if (LevelNum >= 10) {
			GameData.GemTypeNum = 7;
				}
		GameHint = 3;// hodnota pro získání hintu - start
		delayGraceTimer = 0;
		timer.CurrentFrame = mBarLen/40;
		// Worked example: level 1 gives a multiple of 6 + 1 × 4 = 10 and a target of 30 × 10 = 300
		// points. mTimedBonus then becomes 80 and its step 60, so level 2 needs 80 × 14 = 1120
		// points and level 3 needs 140 × 18 = 2520 points above the score it starts from.
		float levelPointMultiple = mTimedPMBase + levelNum * mTimedPMMult;
		float timedPenalty = mTimedBonus * levelPointMultiple;
		
		mTimedBonus += mTimedBonusMult;
		mTimedBonusMult += mTimedBonusAccel;
		mBonusPenalty = 0;
		if (aLastPointMultiplier == -1)
		{
			mTimedPenaltyVel = TimedPV;
			mTimedPenaltyAccel = TimedPA;
			mTimedPenaltyJerk = TimedPJ;
		}
		else
		{
			// From level 2 on, the carried penalty motion is scaled by the ratio of the new
			// multiple to the old one, for example 14 / 10 = 1.4 going to level 2. It is then
			// advanced by deltaT = levelNum × 15, which is 30 at level 2.
			float pointMultiplierRatio = levelPointMultiple / aLastPointMultiplier;
			mTimedPenaltyVel *= pointMultiplierRatio;
			mTimedPenaltyAccel *= pointMultiplierRatio;
			mTimedPenaltyJerk *= pointMultiplierRatio;

			float deltaT = levelNum * 15;      //reduce the Transmitter's velocity to an equivalent with the new PointMultiplier
			mTimedPenaltyVel += mTimedPenaltyAccel * deltaT;
			//(leave penaltyPosition the same)
			mTimedPenaltyAccel += mTimedPenaltyJerk * deltaT;
			//(leave penaltyVelocity the same)
		}
		
		aLastPointMultiplier = levelPointMultiple;
		// The bar's zero point is the score at the start of the level, so points from earlier
		// levels do not count toward this one.
		mLastQuakePoints = gameScore;
		mNextQuakePoints = gameScore + timedPenalty;
		CreateGameMain ();
	}
	
	private void CreateGameMain(){
		// createGems replaces GemArr with a new board. findRoad then stores a hint swap for it in
		// hintArray, and its boolean result is not used here.
		createGems ();
		findRoad ();
		StartCoroutine (StartGame ());
	}

	IEnumerator StartGame(){
		// The wait has to outlast the staggered drop in animation of the gems before play begins:
		// AddGem starts the last gem's (row 0, column 7) 0.4 s fade after
		// (rowNum * rowNum + columnNum - 1) * delayTime.
		yield return new WaitForSeconds ((rowNum * rowNum + columnNum - 1) * delayTime + 0.4f);
		// UpdateBonusPenalty reschedules itself every 0.2 s, and the chain ends at the first tick
		// that starts while play is paused. It is therefore started again here and in
		// CloseResumeWindows whenever play resumes.
		gamePaused = false;
		StartCoroutine (UpdateBonusPenalty ());
	}

	[HideInInspector]
	public int GemTypeNum = 6;
	/// <summary>
	/// Spacing between cell centres in world units. Cell (row, col) sits at (col × gemWidth + xOff,
	/// row × gemWidth + yOff).
	/// </summary>
	float gemWidth = 2.35f;
	int LINEGEMS = 3;
	float delayTime = 0.03f;
	int groupNum = 7;
	float xOff = -8.2f;
	float yOff = -8.74f;
	

	/// <summary>
	/// Builds rowNum rows of gems from one list of types read row by row at i × columnNum + j, the
	/// same layout generateTypes checked, and drops them in with a staggered delay.
	/// </summary>
	private void createGems() {
		audio.PlayOneShot(BeginGems,0.2f);
		ArrayList types = generateTypes ();
		GemArr = new ArrayList();
		for (int i = 0; i < rowNum; i++) {
			ArrayList arr = new ArrayList();
			for (int j =0 ;j < columnNum; j++){
				Gem g = AddGem(i,j,0,(int)types[(i * columnNum + j)],0,"delayShow");
				arr.Add(g);
			}
			GemArr.Add(arr);
		}
	}

	/// <summary>
	/// Draws a whole board of types from 0 to GemTypeNum - 1 (the int Random.Range excludes its
	/// upper bound). It redraws the board from scratch until getTypesAreValid accepts it, with no
	/// limit on the number of tries.
	/// </summary>
	private ArrayList generateTypes() {
		ArrayList types = new ArrayList ();
		for (int i = 0; i < rowNum * columnNum; i++) {
			types.Add (0);
		}
		do {
			for (int i = 0; i < types.Count; i++) {
				types[i] = Random.Range (0, GameData.GemTypeNum);
			}
		} while (!getTypesAreValid (types));
		return types;
	}

	/// <summary>
	/// Accepts a layout only if no row or column already holds a run of LINEGEMS, so nothing clears
	/// before the first move, and only if at least one swap makes a run.
	/// </summary>
	private bool getTypesAreValid(ArrayList types) {
		for (int row = 0; row < rowNum; row++) {
			for (int col = 0; col <= columnNum - LINEGEMS; col++) {
				if (getIsGroup (types, col, row, 1, 0)) {
					return false;
				}
			}
		}
		for (int col = 0; col < columnNum; col++) {
			for (int row = 0; row <= rowNum - LINEGEMS; row++) {
				if (getIsGroup (types, col, row, 0, 1)) {
					return false;
				}
			}
		}
		return getMovesAreAvailable (types);
	}

	/// <summary>
	/// Tries every swap with the right neighbour, then with the upper neighbour, directly in types,
	/// and checks for a run through either moved cell. Each trial swap is undone before moving on
	/// or returning, so types leaves in the order it came in.
	/// </summary>
	private bool getMovesAreAvailable(ArrayList types) {
		for (int row = 0; row < rowNum; row++) {
			for (int col = 0; col < columnNum - 1; col++) {
				swap (types, row * columnNum + col, row * columnNum + col + 1);
				if (getGroupsExist (types, col, row) || getGroupsExist (types, col + 1, row)) {
					swap (types, row * columnNum + col, row * columnNum + col + 1);
					return true;
				}
				swap (types, row * columnNum + col, row * columnNum + col + 1);
			}
		}
		for (int col = 0; col < columnNum; col++) {
			for (int row = 0; row < rowNum - 1; row++) {
				swap (types, row * columnNum + col, (row + 1) * columnNum + col);
				if (getGroupsExist (types, col, row) || getGroupsExist (types, col, row + 1)) {
					swap (types, row * columnNum + col, (row + 1) * columnNum + col);
					return true;
				}
				swap (types, row * columnNum + col, (row + 1) * columnNum + col);
			}
		}
		return false;
	}

	/// <summary>
	/// Looks in row y for a run starting at any column from x - 4 to x. The range is clamped to the
	/// board and to the last start that still leaves room for LINEGEMS cells. It then does the same
	/// along column x. For x = 7 on the 8-wide board it tries starts 3, 4 and 5.
	/// </summary>
	private bool getGroupsExist(ArrayList types, int x, int y) {
		int start = Mathf.Max (0, x - LINEGEMS - 1);
		int end = Mathf.Min (columnNum - LINEGEMS, x);
		for (int i = start; i <= end; i++) {
			if (getIsGroup (types, i, y, 1, 0)) {
				return true;
			}
		}
		start = Mathf.Max (0, y - LINEGEMS - 1);
		end = Mathf.Min (rowNum - LINEGEMS, y);
		for (int i = start; i <= end; i++) {
			if (getIsGroup (types, x, i, 0, 1)) {
				return true;
			}
		}
		return false;
	}

	private bool getIsGroup(ArrayList types, int x, int y, int stepX, int stepY) {
		return getGroupSize (types, x, y, stepX, stepY) >= LINEGEMS;
	}

	/// <summary>
	/// Counts how many cells in a line share the first cell's type, stepping by (stepX, stepY) from
	/// (x, y) until the board edge or a different type. The first cell counts as 1.
	/// </summary>
	private int getGroupSize(ArrayList types, int x, int y, int stepX, int stepY) {
		int type = (int)types [y * columnNum + x];
		int size = 1;
		while (true) {
			x += stepX;
			y += stepY;
			if (x >= columnNum || y >= rowNum) {
				return size;
			}
			if (y * columnNum + x >= rowNum * columnNum) {
				return size;
			}
			if ((int)types [y * columnNum + x] != type) {
				return size;
			}
			size++;
		}
	}

	private void swap(ArrayList theArray, int index1, int index2) {
		int temp = (int)theArray [index1];
		theArray [index1] = theArray [index2];
		theArray [index2] = temp;
	}

	/// <summary>
	/// One tick of the time penalty, run every 0.2 s during play. Unless a grace tick is due, it
	/// adds velocity to the penalty, acceleration to velocity and jerk to acceleration, each
	/// weighted by aPenaltyPct.
	/// </summary>
	IEnumerator UpdateBonusPenalty(){
		if (!gamePaused) {
			waitTime++;
			if (delayGraceTimer > 0) {
				delayGraceTimer--;
			} else {
				float aPenaltyPct = 1;
				// Below 140 frames (35% of the bar) the penalty is weakened: at 40 frames the
				// factor is 40 / 400 + 0.65 = 0.75, and at 140 frames or above it stays 1.
				float tmp = timer.CurrentFrame / mBarLen + 0.65f;
				if (tmp < 1) {
					aPenaltyPct = tmp;
				}
				// waitTime counts ticks since the last selection or removal. The first four are free,
				// then each adds LevelNum more, capped at LevelNum * 6 per tick.
				int waitPenalty = waitTime > 4 ? (waitTime - 4) * LevelNum : 0;
				if (waitPenalty > LevelNum * 5 + LevelNum) {
					waitPenalty = LevelNum * 5 + LevelNum;
				}
				// At the start of level 1 this adds 50 × 1 / 15 ≈ 3.3 points per tick, plus any
				// idle penalty.
				mBonusPenalty += mTimedPenaltyVel * aPenaltyPct / 15f + waitPenalty;
				mTimedPenaltyVel += mTimedPenaltyAccel * aPenaltyPct / 20f;
				mTimedPenaltyAccel += mTimedPenaltyJerk * aPenaltyPct / 20f;
			}
		}
		if (!gamePaused) {
			yield return new WaitForSeconds (0.2f);
			StartCoroutine (UpdateBonusPenalty ());
		}
	}

	/// <summary>
	/// Counts the displayed score from its old value to the new one over about a third of a second,
	/// since progress grows by 3 per second; each step shows the truncated Mathf.Lerp value. A
	/// score change during a count is picked up when the count ends: beforeScore is then set to the
	/// end value, and the next frame sees a difference again.
	/// </summary>
	void Update() {
		if (beforeScore != gameScore && !lerpBool) {
			lerpBool = true;
			lerpBegin = beforeScore;
			lerpEnd = gameScore;
			lerpTime = 0;
		} else if (lerpBool) {
			lerpTime += 3f * Time.deltaTime;
			if (lerpTime >= 1) {
				TempScore.setNumber (lerpEnd);
				beforeScore = lerpEnd;
				lerpBool = false;
			} else {
				int showScore = (int)Mathf.Lerp (lerpBegin, lerpEnd, lerpTime);
				TempScore.setNumber (showScore);
			}
		}
	}

	/// <summary>
	/// Moves the bar toward barPer by one to four frames per frame on the way up, faster the
	/// farther it lags, but only one frame per frame on the way down. Reaching mBarLen on the way
	/// up completes the level, and reaching 0 on the way down ends the game. Both pause play first,
	/// so this stops running.
	/// </summary>
	void LateUpdate() {
		if (!gamePaused) {
			// barPer comes from the actionPower computed at the end of the previous frame.
			barPer = (int)actionPower;
			if (timer.CurrentFrame < barPer) {
				int diff = barPer - (int)timer.CurrentFrame;
				if (diff > 50) {
					timer.CurrentFrame += 4;
				} else if (diff > 30) {
					timer.CurrentFrame += 3;
				} else if (diff > 15) {
					timer.CurrentFrame += 2;
				} else {
					timer.CurrentFrame++;
				}
				if (timer.CurrentFrame >= mBarLen) {
					gamePaused = true;
					levelUpShowBool = true;
					showLevelComplete ();
					return;
				}
			} else if (timer.CurrentFrame > barPer) {
				timer.CurrentFrame--;
				// CurrentFrame starts at 10 and only moves in whole steps, so the % 9 test fires
				// at 45, 36, 27, 18, 9 and 0 as the bar runs out.
				if (timer.CurrentFrame < 50 && timer.CurrentFrame % 9 == 0) {
					audio.PlayOneShot (TimeShoot);
				}
				if (timer.CurrentFrame <= 0) {
					gamePaused = true;
					GameOverBool = true;
					showGameOverWin ();
				}
			}
			// Maps the level's net points onto the bar: 0 net points is the middle (200) and the
			// full target is the end (400). Example at level 1 (target 300): a score of 150 with
			// 30 penalty gives 120 × 200 / 300 + 200 = 280 frames.
			actionPower = (gameScore - mLastQuakePoints - mBonusPenalty) * mBarLen / 2f / (mNextQuakePoints - mLastQuakePoints) + mBarLen / 2f;
		}
	}

	/// <summary>
	/// Multiplier for the points each popped gem scores. ExchangeAndCheck sets it to 0 and each
	/// RemoveMatchs call adds one before popping. A swap's own match therefore scores 1 × 10 per
	/// gem, and each later cascade or bonus area scores one step more.
	/// </summary>
	int CascadeNum = 1;
	int baseScore = 10;
	
	/// <summary>
	/// Cell under the press, kept for OnMouseDrag. dragAble lets a drag select only one more cell
	/// per press.
	/// </summary>
	int mousefirstCol = -1;
	int mouseFirstRow = -1;
	bool dragAble = true;
	//獲得在(rowIndex,colIndex)位置上的gemobject
	Gem GetGem(int rowIndex, int colIndex){
		ArrayList arr = GemArr [rowIndex] as ArrayList;
		return arr [colIndex] as Gem;
	}
	void SetGem(int rowIndex, int colIndex,Gem g){
		ArrayList arr = GemArr[rowIndex] as ArrayList;
		arr [colIndex] = g;
	}
	
	/// <summary>
	/// Clones the gem prefab under the game object and sets its type, bonus kind and priority.
	/// "show" places it at its cell at once. "delayShow" starts its move after (rowNum - rowIndex)
	/// × rowNum × delayTime + columnIndex × delayTime, for example 0.24 s for row 7, column 0 and
	/// 2.13 s for row 0, column 7. Any other string leaves placement to the caller.
	/// </summary>
	Gem AddGem(int rowIndex,int columnIndex,int bonusType,int type,int priority,string animation_type){
		Gem g = Instantiate (gem) as Gem;
		g.bounsType = bonusType;
		g.type = type;
		g.Priority = priority;
		g.transform.parent = game.transform;
		g.colIndex = columnIndex;
		g.rowIndex = rowIndex;
		if (animation_type.Equals ("show")) {//update tje postion of gemobject  avc
						g.updatePosition ();
				} else if (animation_type.Equals ("delayShow")) {
						//delay updateposition all gemobject result form match.droo one bye one
						g.delayUpdatePosition ((rowNum - rowIndex) * rowNum * delayTime + columnIndex * delayTime);
				}
		g.game = this;
		return g;
	}

	/// <summary>
	/// Cleared while a swap, bonus effect or cascade check is in progress; Select, OnMouseDown and
	/// OnMouseDrag ignore input until it is set again.
	/// </summary>
	bool pressBool = true;
	bool nextMatchCheck = true;
	/// <summary>
	/// Bonus effects set off and not yet cleared. Each Remove of a bonus gem adds one, and each
	/// RemoveMatchs call with an area list takes one away.
	/// </summary>
	int pendingBonus = 0;
	/// <summary>
	/// True outside active play: at level start, during the no-more-moves reshuffle, at level end,
	/// at game over and in the pause window.
	/// </summary>
	bool gamePaused = true;

	/// <summary>
	/// The first tap stores crt and moves the select marker onto it. A second tap on a direct
	/// neighbour starts the swap; any other tap, including the same gem, moves the selection. Each
	/// tap also sets the gem's mouseHere flag, which tells RemoveMatchs where a special gem should
	/// appear, and takes down a shown hint.
	/// </summary>
	public void Select(Gem g) {
		if (!pressBool || gamePaused) {
			if(!pressBool)print ("=Select===can not press======");
			if(gamePaused)print ("=Select===game paused======");
			return;
		}
		if ((crt != null&&crt.Removed) || (g != null && g.Removed)) {
			crt = null;
			print ("error===Select===jewels had remove");
			return;
		}
		g.mouseHere = true;
		if(!hintEnabled){
			hintEnabled =  true;
			removeHintView();
		}
		waitTime = 0;
		if (crt == null) {
			audio.PlayOneShot(selectClip);
			crt = g;
			crt.selected = true;
			select.transform.position = crt.transform.position;
			return;
		} 

		crt.selected = false;
		// Moving the marker to (100, 100) takes it off screen; hideSelect does the same.
		select.transform.position = new Vector3 (100, 100, 0);
		// The sum of row and column distance is 1 only for a direct neighbour; a diagonal
		// neighbour gives 2.
		if (Mathf.Abs (crt.rowIndex - g.rowIndex) + Mathf.Abs (crt.colIndex - g.colIndex) == 1) {
			// Input is blocked until ExchangeAndCheck has waited for the swap tween to finish.
			pressBool = false;
			StartCoroutine(ExchangeAndCheck(crt, g));
			crt = null;
		} else {
			audio.PlayOneShot(selectClip);
			crt.mouseHere = false;
			crt = g;
			crt.selected = true;
			select.transform.position = crt.transform.position;
		}
	}
	/// <summary>
	/// Swaps the pair, blocks both gems for the 0.6 s swap, then keeps the swap only if the board
	/// now has a run of three. CheckMatchs fills groups as it checks, and RemoveMatchs(null) uses
	/// them. Otherwise the pair is swapped back and their mouseHere flags are cleared.
	/// </summary>
	IEnumerator ExchangeAndCheck(Gem c1, Gem c2) {
		
		Exchange (c1, c2);
		c1.selectAble = false;
		c2.selectAble = false;

		yield return new WaitForSeconds(0.6f);
		c1.selectAble = true;
		c2.selectAble = true;
		pressBool = true;
		if (CheckMatchs()) {
			CascadeNum = 0;
			RemoveMatchs(null);
		} else {
			c1.mouseHere = false;
			c2.mouseHere = false;
			Exchange (c1, c2);
			audio.PlayOneShot(matchWrongClip);
		}
	}

	/// <summary>
	/// Swaps the two gems' board slots and their row and column indices, then tweens both to their
	/// new cells. The swap sound plays even when a check below refuses the swap.
	/// </summary>
	private void Exchange(Gem c1, Gem c2) {
		audio.PlayOneShot(swapClip);
		if (c1.Removed || c2.Removed) {
			print ("error======Exchange a had removed Gem");
			return;
		}
		// Refuses gems that share neither a row nor a column; Select has already limited swaps to
		// neighbours.
		if (c1.rowIndex != c2.rowIndex && c1.colIndex != c2.colIndex) {
			print ("error======error Exchange");
			return;
		}


		SetGem (c1.rowIndex, c1.colIndex, c2);
		SetGem (c2.rowIndex, c2.colIndex, c1);
		int temp1 = c1.rowIndex;
		c1.rowIndex = c2.rowIndex;
		c2.rowIndex =  temp1;

		int temp2 = c1.colIndex;
		c1.colIndex = c2.colIndex;
		c2.colIndex = temp2;

		c1.TweentoPosition (0);
		c2.TweentoPosition (0);


	}
	
	/// <summary>
	/// Pops one gem. With newType 0, an ordinary gem scores and leaves a gap that the gems above
	/// fall into while a new gem drops in at the top. With newType 1 to 5 it is instead replaced in
	/// place by a special gem of the same type. A gem that still carries a bonus is neither scored
	/// nor disposed here and sets off its effect instead.
	/// </summary>
	private void Remove(Gem c, int topNumber,int newType) {
		if (c.Removed) {
			print ("Remove===Removed");
			return;
		}
		waitTime = 0;
		int rIndex = c.rowIndex;
		int cIndex = c.colIndex;
		int bonusType = c.bounsType;
		int type = c.type;	
		if (bonusType > 0 && !c.Removed) {

				} else {
						PopScore (CascadeNum * baseScore + addition+(levelNum-1)*5, c, rIndex, cIndex);
						if (newType == 0) {// just normal gem
								Animator tmpSplash = (Animator)Instantiate (Splash_link,
										new Vector3 (cIndex * gemWidth + xOff, 
	                         rIndex * gemWidth + yOff, c.transform.position.z)
										, Quaternion.identity);
								iTween.ColorTo (tmpSplash.gameObject, iTween.Hash ("color", colorAry [c.type], "time", 0.0f));
								c.Dispose ();
								// Every gem above the removed one moves down one row, both in
								// GemArr and in its own index, and tweens there over 0.2 s.
								for (int j = rIndex + 1; j < rowNum; j++) {
										Gem upGem = GetGem (j, cIndex);
										upGem.rowIndex--;
										upGem.TweentoPosition (0.2f);
										SetGem (j - 1, cIndex, upGem);
								}
								// The new top gem is first placed topNumber + 1 rows above the top
								// row, then tweened down to row rowNum - 1. Gems refilling one
								// column from the same group therefore start at different heights.
								Gem newGem = AddGem (rowNum - 1, cIndex, newType, -1, 0, "show");
								newGem.rowIndex = rowNum + topNumber;
								newGem.updatePosition ();
								newGem.rowIndex -= topNumber + 1;
								newGem.TweentoPosition (0.2f);
								SetGem (rowNum - 1, cIndex, newGem);
						} else if (newType == 1) {// bomb 
								c.Dispose ();
								// Special gems keep the matched type and get a priority that
								// checkGroupsBonus uses to pick which bonus fires: bomb 1, light
								// 10, kinds 3 and 4 get 2, and kind 5 gets 4. Each grows from zero
								// scale.
								Gem gem1 = AddGem (rIndex, cIndex, newType, type, 1, "show");
								gem1.transform.localScale = new Vector3 (0, 0, 1);
								gem1.TweenToTargetScale ();
								SetGem (rIndex, cIndex, gem1);
						} else if (newType == 2) {// light
								c.Dispose ();
								Gem light = AddGem (rIndex, cIndex, newType, type, 10, "show");
								light.transform.localScale = new Vector3 (0, 0, 1);
								light.TweenToTargetScale ();
								SetGem (rIndex, cIndex, light);
						} else if (newType == 3) {
								c.Dispose ();
								Gem lineGem = AddGem (rIndex, cIndex, newType, type, 2, "show");
								lineGem.transform.localScale = new Vector3 (0, 0, 1);
								lineGem.TweenToTargetScale ();
								SetGem (rIndex, cIndex, lineGem);
						} else if (newType == 4) {
								c.Dispose ();
								Gem lineGem = AddGem (rIndex, cIndex, newType, type, 2, "show");
								lineGem.transform.localScale = new Vector3 (0, 0, 1);
								lineGem.TweenToTargetScale ();
								SetGem (rIndex, cIndex, lineGem);
						} else if (newType == 5) {
								c.Dispose ();
								Gem lineGem = AddGem (rIndex, cIndex, newType, type, 4, "show");
								lineGem.transform.localScale = new Vector3 (0, 0, 1);
								lineGem.TweenToTargetScale ();
								SetGem (rIndex, cIndex, lineGem);
						}
				}
		// A bonus that is being removed sets off its effect. Further match checks and input are
		// held until every effect set off has cleared its area.
		if (bonusType > 0 && !c.Removed) {
			pendingBonus++;
			nextMatchCheck = false;
			pressBool = false;
			BonusAnimation (type, bonusType, rIndex, cIndex);
		}
	}
	
	/// <summary>
	/// Shows a floating number at the cell, adds the points to the score and extends the penalty
	/// grace. The number's horizontal nudge grows with the digit count: under 10, under 100 and
	/// over 100, while exactly 100 keeps 0.
	/// </summary>
	private void PopScore(int score, Gem g, int rIndex, int cIndex) {
		
		float offx = 0;
		if (score < 10) {
			offx = -0.2f;
		} else if (score < 100) {
			offx = 0.3f;
		} else if (score > 100) {
			offx = 0.8f;
		}

		PopScore ps = (PopScore)Instantiate (popnum, new Vector3 (cIndex * gemWidth-8.1f+offx,
	                         rIndex * gemWidth + yOff-1.5f, 0), Quaternion.identity);
		ps.transform.parent = transform;
		ps.SCORE = score;
		GameScore += score;
		// Each popped gem adds 0.2 × 2 / 10 = 0.04 to the grace timer, capped at 1 / 10 = 0.1.
		delayGraceTimer += GraceSeconds*2f/10;
		if (delayGraceTimer > GraceSecondsMax/10f) {
			delayGraceTimer = GraceSecondsMax/10f;
		}

		// The record pop-up appears only the first time in a game that the score passes a nonzero
		// best; with no stored best, newRecord is set without it. The displayed best is raised
		// along with the score.
		if(gameScore > currentHighScore){
			if(currentHighScore!=0){
				if(!newRecord){
					audio.PlayOneShot(RecordClip);
					newRecord = true;
					Animator tmpRecord = (Animator)Instantiate(record_link);
					tmpRecord.transform.parent = transform;
					// The pop-up grows in, then ShowNewScordWindows shrinks it and
					// CloseNewScordWindows destroys it. iTween calls these by name on this object,
					// so they must keep their names.
					iTween.ScaleFrom(tmpRecord.gameObject,
					                 iTween.Hash("scale",new Vector3(.1f,.1f,.1f),"easeType","easeOutBack",
					                             "oncomplete","ShowNewScordWindows","oncompletetarget",gameObject,"oncompleteparams",tmpRecord,
					                             "time",.6f));
				}
			}else{
				newRecord = true;
			}
			CurrentHighScore = gameScore;
		}
	}

	public void ShowNewScordWindows(Object para){
		if (para != null) {
			Animator wnd = para as Animator;
			iTween.ScaleTo(wnd.gameObject,
			               iTween.Hash("scale",new Vector3(0,0,0),"easeType","easeInBack",
			            "oncomplete","CloseNewScordWindows",
			            "oncompletetarget",gameObject,
			            "oncompleteparams",wnd,
			            "delay",.2f,
			            "time",.6f));
		}
	}

	public void CloseNewScordWindows(Object para){
		if (para != null) {
			Animator wnd = para as Animator;
			Destroy(wnd.gameObject);
		}
	}

	
	/// <summary>
	/// Fires one bonus and lowers the penalty by levelNum times 20 for the bomb, 40 for light, 30
	/// for a row or column and 35 for the cross, which moves the bar up. It plays the bonus's sound
	/// and visuals, then after a short delay removes the area from getRemoveTile through
	/// RemoveMatchs.
	/// </summary>
	private void BonusAnimation(int type, int bonusType, int rIndex, int cIndex){
		Gem lastBonus = GetGem (rIndex, cIndex);
		// Clearing the bonus kind first means that when the area list reaches this gem, Remove
		// pops it as an ordinary gem instead of firing it again.
		lastBonus.bounsType = 0;
		if (lastBonus.Removed) {
				print ("error==BonusAnimation====tmp.Removed=true");
		}
		switch(bonusType){
		case 1: // 炸彈
			mBonusPenalty -= levelNum*20;
			CameraShake.shakeFor(.3f, .1f);
			ArrayList bombRemove = getRemoveTile(type, bonusType, rIndex, cIndex);
			audio.PlayOneShot(BombClip);
			MeshRenderer tmpBoom = (MeshRenderer)Instantiate(BombExplosion,new Vector3(cIndex * gemWidth + xOff,
                                          rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.identity);
			tmpBoom.renderer.sortingLayerName = "particle";
			StartCoroutine(BombGemRemove(bombRemove));
			break;
		case 2://同類型的磚塊刪除
			mBonusPenalty -= levelNum*40;
			audio.PlayOneShot(lightClip);
			bombRemove = getRemoveTile(type, bonusType, rIndex, cIndex);
			// Light beams start at the bonus cell; each is turned toward its target by the atan2
			// angle in degrees and stretched in proportion to the distance.
			float x0 = cIndex * gemWidth + xOff;
			float y0 = rIndex * gemWidth + yOff;
			for (int i = 0; i < bombRemove.Count; i ++ ){
				Gem tmp = bombRemove[i] as Gem;
				float x1 = tmp.colIndex * gemWidth + xOff;
				float y1 = tmp.rowIndex * gemWidth + yOff;
				float Dis = Mathf.Sqrt((x1-x0)*(x1-x0)+(y1-y0)*(y1-y0));
				float angle = Mathf.Atan2((y1-y0),(x1-x0))*180/3.1415926f;
				Animator tmpLight = (Animator)Instantiate(LightShow,
			                                             new Vector3(transform.position.x + x0, transform.position.y + y0, 0), Quaternion.Euler(new Vector3(0,0,angle)));
				tmpLight.transform.parent = transform;
				float d = Dis/19;
				tmpLight.transform.localScale = new Vector3(d,1,d);
			}
			StartCoroutine(LightGemRemove(bombRemove));
			break;
		case 3://横
			mBonusPenalty -= levelNum*30;
			audio.PlayOneShot(romBomb);
			bombRemove = getRemoveTile(type, bonusType, rIndex, cIndex);
			Animator tmpo1 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,
			                                                            lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,-90)));
			tmpo1.transform.parent = transform;

		Animator tmpo2 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,
			                                                          lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,90)));
			tmpo2.transform.parent = transform;
			StartCoroutine(LineGemRemove(bombRemove));
			break;
		case 4://竖
			mBonusPenalty -= levelNum*30;
			audio.PlayOneShot(romBomb);
			bombRemove = getRemoveTile(type, bonusType, rIndex, cIndex);

			Animator tmpr1 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,0)));
			tmpr1.transform.parent = transform;
			
			Animator tmpr2 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,180)));
			tmpr2.transform.parent = transform;
			
					StartCoroutine(LineGemRemove(bombRemove));
			break;
		case 5://rombo
			mBonusPenalty -= levelNum*35;
			audio.PlayOneShot(romBomb);
			bombRemove = getRemoveTile(type, bonusType, rIndex, cIndex);
			Animator tmpy1 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,-90)));
			tmpy1.transform.parent = transform;

			Animator tmpy2 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,90)));
			tmpy2.transform.parent = transform;
			
			Animator tmphy1 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,0)));
			tmphy1.transform.parent = transform;
			
			Animator tmphy2 = (Animator)Instantiate(BombShow,new Vector3(cIndex * gemWidth + xOff,rIndex * gemWidth + yOff,lastBonus.transform.position.z),Quaternion.Euler(new Vector3(0,0,180)));
			tmphy2.transform.parent = transform;
			StartCoroutine(LineGemRemove(bombRemove));
			break;
		default:
			print("do BonusAnimation===Other");
			break;
		}
	}

	/// <summary>
	/// Delay before the area clears: 0.3 s for line effects, 0.2 s for the bomb and 0.5 s for
	/// light.
	/// </summary>
	IEnumerator LineGemRemove(ArrayList removeGem){
		yield return new WaitForSeconds(0.3f);
		RemoveMatchs (removeGem);
	}

	IEnumerator BombGemRemove(ArrayList removeGem) {
		yield return new WaitForSeconds(0.2f);
		RemoveMatchs (removeGem);
	}

	IEnumerator LightGemRemove(ArrayList removeGem) {
		yield return new WaitForSeconds(0.5f);
		RemoveMatchs (removeGem);
	}

	/// <summary>
	/// Pairs of (row offset, column offset) covering the 3 × 3 square around the bomb, itself
	/// included.
	/// </summary>
	private ArrayList bombRemoveArray = new ArrayList (new int[]{
			1, -1,
			1,0,
			1,1,
			0,-1,
			0,0,
			0,1,
			-1,-1,
			-1,0,
			-1,1,
		}); 
	
	/// <summary>
	/// Lists the gems a bonus clears, with the bonus gem included for each of the five kinds: the 3
	/// × 3 square clipped to the board (4 gems in a corner), every gem of the same type, the whole
	/// row, the whole column from top down, or the row plus the column with the centre listed once.
	/// </summary>
	private ArrayList getRemoveTile(int type, int bonusType, int rIndex, int cIndex) {
		ArrayList removeArray = new ArrayList();
		switch(bonusType){
		case 1://炸彈 
			int tmpRIndex = 0;
			int tmpColIndex = 0;
			for (int i = 0; i < bombRemoveArray.Count; i+=2) {
				tmpRIndex = rIndex + (int)bombRemoveArray[i];
				tmpColIndex = cIndex + (int)bombRemoveArray[i+1];
				if (tmpRIndex >= 0 && tmpRIndex < rowNum && tmpColIndex >= 0 && tmpColIndex < columnNum) {
					Gem tmp = GetGem(tmpRIndex, tmpColIndex);
					removeArray.Add(tmp);
				}
			}
			break;
		case 2://type相同
			for(int i = 0;i < rowNum; i++) {
				for (int j = 0; j < columnNum; j++) {
					Gem tmp = GetGem(i, j);
					if (tmp != null && tmp.type == type) {
						removeArray.Add (tmp);
					}
				}
			}
			break;
		case 3://horizontal 
			for(int i = 0;i < columnNum; i++) {
				Gem tmp = GetGem(rIndex, i);
				if (tmp != null) {
					removeArray.Add(tmp);
				}
			}
			break;
		case 4://vertical
			for(int i = rowNum - 1; i >= 0 ; i--) {
				Gem tmp = GetGem(i, cIndex);
				if (tmp != null) {
					removeArray.Add(tmp);
				}
			}
			break;
		case 5://+
			for(int i = 0;i < columnNum; i++) {
				Gem tmp = GetGem(rIndex, i);
				if (tmp != null) {
					removeArray.Add(tmp);
				}
			}
			for(int i = rowNum - 1; i >= 0 ; i--) {
				if(i != rIndex){
				Gem tmp = GetGem(i, cIndex);
				if (tmp != null) {
					removeArray.Add(tmp);
				}
				}
			}
			break;
		}
		return removeArray;
	}
	
	/// <summary>
	/// Runs both scans, since each adds groups as it goes. Every window of three equal gems becomes
	/// its own group, so a row of four yields two overlapping groups that groupMatchs merges.
	/// </summary>
	private bool CheckMatchs() {
		bool vertical = CheckHorizontalMatchs();
		bool horizontal = CheckVerticalMatchs();
		return vertical || horizontal;
	}
	
	private bool CheckHorizontalMatchs() {
		bool flag = false;
		for (int i = 0; i <= rowNum - 1; i++) {
			for (int j = 0; j < columnNum - 2; j++) {
				if ((GetGem(i,j).type == GetGem(i,j+1).type) && (GetGem(i,j+2).type == GetGem(i,j+1).type)) {
					ArrayList temp = new ArrayList();
					temp.Add(GetGem(i,j));
					temp.Add(GetGem(i,j+1));
					temp.Add(GetGem(i,j+2));			
					AddGroup(temp);
					flag = true;
				}
			}
		}
		return flag;
	}
	
	private bool CheckVerticalMatchs() {
		bool flag = false;
		for (int i = 0; i <= columnNum - 1; i++) {
			for (int j = 0; j < rowNum - 2; j++) {
				if ((GetGem(j,i).type == GetGem(j+1,i).type) && (GetGem(j+2,i).type == GetGem(j+1,i).type)) {
					ArrayList temp = new ArrayList();
					temp.Add(GetGem(j,i));
					temp.Add(GetGem(j+1,i));
					temp.Add(GetGem(j+2,i));
					AddGroup(temp);
					flag = true;
				}
			}
		}
		return flag;
	}
	
	private void AddMatch(Gem c) {
		if (matchs == null) {
			matchs = new ArrayList();
		}
		int index = matchs.IndexOf(c);
		if(index == -1){
			matchs.Add(c);
		}
	}

	private void AddGroup(ArrayList a) {
		if (groups == null) {
			groups = new ArrayList();
		}
		
		groups.Add(a);
	}
	
	private Gem crt = null;
	ArrayList matchs;
	int[] hintArray;
	ArrayList groups;
	
	/// <summary>
	/// Returns an empty list, or a list holding the one grouped gem with a bonus and the highest
	/// priority; on equal priority the first one found stays. If one is found, every grouped gem
	/// loses its mouseHere flag, so this match makes no special gem.
	/// </summary>
	private ArrayList checkGroupsBonus() {
		ArrayList bonusGroups = new ArrayList ();
		for (int i = 0; i < groups.Count; i++) {
			ArrayList tmpGroup = groups [i] as ArrayList;
			for (int j = 0 ;j < tmpGroup.Count; j++) {
				if((tmpGroup[j] as Gem).bounsType > 0){
					if(bonusGroups.Count > 0){
						if((bonusGroups[0] as Gem).Priority < (tmpGroup[j] as Gem).Priority){
							bonusGroups[0] = tmpGroup[j];
						}
					}else{
						bonusGroups.Add(tmpGroup[j]);
					}
				}
			}
		}
		if (bonusGroups.Count > 0) {
			for (int i = 0; i < groups.Count; i++) {
				ArrayList tmpGroup = groups [i] as ArrayList;
				for (int j = 0; j < tmpGroup.Count; j++) {
					(tmpGroup[j] as Gem).mouseHere = false;
				}
			}
		}
		return bonusGroups;
	}

	/// <summary>
	/// When a bonus gem is in the match, only that gem is returned and removed. Otherwise groups
	/// that share a gem are merged in one pass: a row of four (two windows) becomes one group of
	/// four, and a row and a column of three crossing at an end become one group of five. This
	/// empties groups, since list refers to the same object.
	/// </summary>
	private ArrayList groupMatchs() {
		ArrayList ret = new ArrayList ();
		
		//在沒連線情況下有匹配時，改變匹配中獲得好處的寶石
		ArrayList checkBonus = checkGroupsBonus ();
		if (checkBonus.Count > 0) {
			return checkBonus;
		}
		ArrayList list = groups;
		while (list.Count > 0) {
			ArrayList arr = list [0] as ArrayList;
			ret.Add (arr);
			list.RemoveAt (0);
			int ii = 0;
			for (int i = 0; i < list.Count; i = ii) { 
				ArrayList tmp = list [i] as ArrayList;
				if (checkIntersection (arr, tmp)) {
					MergeAry (arr, tmp);		
					list.RemoveAt (i);
					
				} else {
					ii += 1;
				}
			}
		}
		//反轉
		for (int i = 0; i < ret.Count; i++) {
			// Each group is reversed from the order in which the scans added it. A vertical run is
			// therefore removed from its top gem down, and checkMouseHere's fallback index 0
			// points at the last gem the scans added.
			ArrayList tmpGroup = ret [i] as ArrayList;
			tmpGroup.Reverse ();
		}
		return ret;
	}
	
	private bool checkIntersection(ArrayList a1, ArrayList a2) {
		for (int i = 0; i < a1.Count; i++) {
			if (a2.Contains (a1 [i])) {
				
				return true;
			}
		}
		return false;
	}

	private ArrayList MergeAry(ArrayList a1,ArrayList a2){
		for (int i = 0; i<a2.Count; i++) {
			if(!a1.Contains(a2[i])){
				a1.Add(a2[i]);
			}
		}
		return a1;
	}

	private ArrayList DeleteDuplicate(ArrayList a) {
		return null;
	}
	
	/// <summary>
	/// Counts the group's gems in g's column with a higher row index; Remove uses the count to
	/// stagger the refill height.
	/// </summary>
	private int getTopNumber(Gem g, ArrayList gemArray) {
		int ret = 0;
		for (int i = 0; i < gemArray.Count; i++) {
			if (g.rowIndex < (gemArray [i] as Gem).rowIndex
			    && g.colIndex == ((gemArray [i] as Gem).colIndex)) {
				ret += 1;
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Index of the first gem the player touched, or 0 when none was, as in a cascade, so a special
	/// gem still appears at the group's first entry.
	/// </summary>
	private int checkMouseHere(ArrayList gemArray) {
		for (int i = 0; i <gemArray.Count; i++) {
			if((gemArray[i] as Gem).mouseHere){
				return i;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Decides the special gem for the group's chosen index only; every other index and every group
	/// of three gets 0. Random.Range(0, 100) gives 0 to 99. A group of four gives kind 3 for 0–20
	/// (21%), kind 4 for 21–40 (20%), kind 5 for 41–50 (10%) and a bomb otherwise (49%). A straight
	/// group of five or more gives light; a bent one gives kind 3 (41%), 4 (40%) or 5 (19%).
	/// </summary>
	private int getNewType(int index, int Here, ArrayList gemArray) {//col in groups[i]
		if (index == Here) {
			
			addition = 0;
			if (gemArray.Count == 4) {
				int temp = Random.Range(0 ,100);
				if(temp <= 20){
					addition = 10;
					return 3;
				}else if(temp <= 40){
					addition = 10;
					return 4;
				}else if(temp <= 50){
					addition = 10;
					return 5;
				}else{
					addition = 5;
					return 1;
				}
			} else if (gemArray.Count >= 5 ) {
				if(checkOneRowOrCol(gemArray)){
					addition = 20;
					return 2;
				}
				int temp = Random.Range(0 ,100);
				if(temp <= 40){
					addition = 10;
					return 3;
				}else if(temp <= 80){
					addition = 10;
					return 4;
				}else{
					addition = 10;
					return 5;
				}
			}
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// True when every gem shares the first gem's row or every gem shares its column; L and T
	/// shapes fail both.
	/// </summary>
	private bool checkOneRowOrCol(ArrayList gemArray){
		Gem tmp = gemArray [0] as Gem;
		bool returnRow = true;
		bool returnCol = true;
				
		for (int i = 1; i < gemArray.Count; i++) {
			if(returnRow && tmp.rowIndex != (gemArray[i] as Gem).rowIndex){
				returnRow = false;
			}
			if(returnCol && tmp.colIndex != (gemArray[i] as Gem).colIndex){
				returnCol = false;
			}
		}
		
		return (returnRow || returnCol);
	}

	/// <summary>
	/// Plays the clip for this cascade step, CascadeNum - 1 clamped at 0, with praise pop-ups at
	/// steps 3, 5 and 6 (groupNum - 4, - 2 and - 1). Steps up to groupNum read match[step], so
	/// match needs groupNum + 1 clips; later steps repeat match[groupNum - 1].
	/// </summary>
	void showRemoveSound() {
		int cIndex = CascadeNum - 1;
		if (cIndex < 0) {
			cIndex = 0;
		}
		if (cIndex <= groupNum) {
			audio.PlayOneShot(match[cIndex]);
			if(cIndex == groupNum - 4){
				Instantiate(Good_link);			
			}else if(cIndex == groupNum - 2){
				Instantiate(AweSome_link);				
			}else if(cIndex == groupNum - 1){
				Instantiate(Excellect_link);				
			}	
		}else{
			audio.PlayOneShot(match[groupNum - 1]);
		}
	}
	
	/// <summary>
	/// With an area list from a bonus effect, pops every gem in it still on the board and counts
	/// that effect as done. With null, pops the current matches from groups, and each group makes
	/// its special gem at its chosen index. Either way groups is then cleared, and a cascade check
	/// is scheduled unless a bonus effect is pending or the level has ended.
	/// </summary>
	private void RemoveMatchs(ArrayList matchsIndex) {
		CascadeNum++;
		if (matchsIndex != null) {
			for (int i = 0; i < matchsIndex.Count; i++) {
				Gem c = matchsIndex [i] as Gem;
				if (c != null && !c.Removed) {
					Remove(c, 0, 0);
				}
			}
			showRemoveSound();
			// Input and the cascade check wait while a bonus set off in this area, or elsewhere,
			// still has its own area to clear.
			pendingBonus--;
			if (pendingBonus == 0) {
				pressBool = true;
				nextMatchCheck = true;
			}
		} else {

			ArrayList ret = groupMatchs();
			
			// A single Gem, not a list, means checkGroupsBonus picked a bonus. Removing it sets
			// off its effect.
			if (ret.Count == 1 && ret[0] is Gem) {
				Remove(ret [0] as Gem, 0, 0);
			} else {

				for (int i = 0; i < ret.Count; i++) {
					ArrayList gemArray = ret [i] as ArrayList;
					int mouseHere = checkMouseHere (gemArray);
					for (int j = 0; j < gemArray.Count; j++) {
						Remove (gemArray[j] as Gem, getTopNumber (gemArray [j] as Gem, gemArray), getNewType (j, mouseHere, gemArray));

					}

				}
				showRemoveSound();
			}
		}
		groups = new ArrayList();
		// A bonus effect turns nextMatchCheck off until the last effect's removal, so the cascade
		// check is not run twice.
		if (nextMatchCheck && !GameOverBool && !levelUpShowBool) {


			// Input stays blocked through the wait, so no swap starts while the board is still
			// settling.
			pressBool = false;
			StartCoroutine(WaitAndCheck());
		}
	}
	
	/// <summary>
	/// After 0.8 s, longer than the 0.2 s fall tweens, it first looks for a possible move, which
	/// also refreshes hintArray. With no move left the board is reshuffled; otherwise any new runs
	/// are removed as the next cascade step.
	/// </summary>
	IEnumerator WaitAndCheck() {
		
		yield return new WaitForSeconds(0.8f);
		
		pressBool = true;
		if(findRoad ()){
			if (CheckMatchs()) {
				RemoveMatchs(null);
			}
		} else {
			showNoMoreMoveView();
		}
	}

	/// <summary>
	/// Takes (column, row) pairs but stores them as row1, column1, row2, column2, the order
	/// showHintView reads.
	/// </summary>
	private void addHintArray(int c1, int r1, int c2, int r2) {
		if (hintArray == null) {
			hintArray = new int[4];
		}
		hintArray [0] = r1;
		hintArray [1] = c1;
		hintArray [2] = r2;
		hintArray [3] = c2;
	}

	/// <summary>
	/// Finds one swap that makes a run. It checks each row, then each column, for two equal gems
	/// side by side or one apart, with a third equal gem one swap away. The first swap found goes
	/// into hintArray, and the result says whether any exists. Example: equal gems at columns 2, 3
	/// and 5 of a row record swapping columns 5 and 4.
	/// </summary>
	private bool findRoad() {
		for (int row = 0; row < rowNum; row++) {
			for (int col = 0; col < columnNum - 1; col++) {
				int type = GetGem (row, col).type;
				if (type == GetGem (row, col + 1).type) {
					if (row - 1 >= 0 && col - 1 >= 0 && type == GetGem (row - 1, col - 1).type) {
						addHintArray (col - 1, row - 1, col - 1, row);
						return true;
					}
					if (row - 1 >= 0 && col + 2 < columnNum && type == GetGem (row - 1, col + 2).type) {
						addHintArray (col + 2, row - 1, col + 2, row);
						return true;
					}
					if (col - 2 >= 0 && type == GetGem (row, col - 2).type) {
						addHintArray (col - 2, row, col - 1, row);
						return true;
					}
					if (col + 3 < columnNum && type == GetGem (row, col + 3).type) {
						addHintArray (col + 3, row, col + 2, row);
						return true;
					}
					if (row + 1 < rowNum && col - 1 >= 0 && type == GetGem (row + 1, col - 1).type) {
						addHintArray (col - 1, row + 1, col - 1, row);
						return true;
					}
					if (row + 1 < rowNum && col + 2 < columnNum && type == GetGem (row + 1, col + 2).type) {
						addHintArray (col + 2, row + 1, col + 2, row);
						return true;
					}
				} else if (col + 2 < columnNum && type == GetGem (row, col + 2).type) {
					if (row - 1 >= 0 && type == GetGem (row - 1, col + 1).type) {
						addHintArray (col + 1, row - 1, col + 1, row);
						return true;
					}
					if (row + 1 < rowNum && type == GetGem (row + 1, col + 1).type) {
						addHintArray (col + 1, row + 1, col + 1, row);
						return true;
					}
					if (col - 1 >= 0 && type == GetGem (row, col - 1).type) {
						addHintArray (col + 2, row, col + 1, row);
						return true;
					}
					if (col + 3 < columnNum && type == GetGem (row, col + 3).type) {
						addHintArray (col, row, col + 1, row);
						return true;
					}
				}
			}
		}
		for (int col = 0; col < columnNum; col++) {
			for (int row = 0; row < rowNum - 1; row++) {
				int type = GetGem (row, col).type;
				if (type == GetGem (row + 1, col).type) {
					if (row - 2 >= 0 && type == GetGem (row - 2, col).type) {
						addHintArray (col, row - 2, col, row - 1);
						return true;
					}
					if (row - 1 >= 0 && col - 1 >= 0 && type == GetGem (row - 1, col - 1).type) {
						addHintArray (col - 1, row - 1, col, row - 1);
						return true;
					}
					if (row - 1 >= 0 && col + 1 < columnNum && type == GetGem (row - 1, col + 1).type) {
						addHintArray (col + 1, row - 1, col, row - 1);
						return true;
					}
					if (row + 2 < rowNum && col - 1 >= 0 && type == GetGem (row + 2, col - 1).type) {
						addHintArray (col - 1, row + 2, col, row + 2);
						return true;
					}
					if (row + 2 < rowNum && col + 1 < columnNum && type == GetGem (row + 2, col + 1).type) {
						addHintArray (col + 1, row + 2, col, row + 2);
						return true;
					}
					if (row + 3 < rowNum && type == GetGem (row + 3, col).type) {
						addHintArray (col, row + 3, col, row + 2);
						return true;
					}
				} else if (row + 2 < rowNum && type == GetGem (row + 2, col).type) {
					if (col - 1 >= 0 && type == GetGem (row + 1, col - 1).type) {
						addHintArray (col - 1, row + 1, col, row + 1);
						return true;
					}
					if (col + 1 < columnNum && type == GetGem (row + 1, col + 1).type) {
						addHintArray (col + 1, row + 1, col, row + 1);
						return true;
					}
					if (row - 1 >= 0 && type == GetGem (row - 1, col).type) {
						addHintArray (col, row + 2, col, row + 1);
						return true;
					}
					if (row + 3 < rowNum && type == GetGem (row + 3, col).type) {
						addHintArray (col, row, col, row + 1);
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Routes a button by name; unknown names do nothing. A hint uses up one GameHint only during
	/// play and only when no hint is already shown.
	/// </summary>
	public void ButtonMouseHandle(string buttonName) {
		switch (buttonName) {
		case "Search":
			audio.PlayOneShot(ButtonClip);
			if(GameHint > 0 && !gamePaused ){
				if(hintEnabled)
				{
					hintEnabled = false;
					GameHint--;
					showHintView ();
				}
			}else{
				print ("have no hint=====");
			}
			break;
		case "More":
			audio.PlayOneShot(ButtonClip);
			GameData.AndroidInterface.ShowMoreGame();
			break;
		case "Pause":
			audio.PlayOneShot(ButtonClip);
			showPauseWindows();
			break;

		case "PlayAgain":
			audio.PlayOneShot(ButtonClip);
			playAgainHandle();
			break;
		case "BackMenu":
			audio.PlayOneShot(ButtonClip);
			BackMenuHandle();
			break;
		case "SubmitScore":
			audio.PlayOneShot(ButtonClip);
			GameData.AndroidInterface.SubmitHighScore();
			break;

		case "Resume":
			audio.PlayOneShot(ButtonClip);
			resumeGameHandle();
			break;
		case "gamemusic":
			MusicHandle ();
			break;
		case "gamesound":
			SoundHandle ();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// False while hint markers are up; the next Select takes them down and sets it again.
	/// </summary>
	bool hintEnabled = true;
	
	/// <summary>
	/// Removes any old markers, then draws markers on both hint cells; hintArray[1] and [3] are
	/// columns, [0] and [2] rows.
	/// </summary>
	private void showHintView(){
		if (hintArray != null && hintArray.Length == 4) {
			audio.PlayOneShot(HintClip);
						removeHintView ();
						hint_tmp1 = (Animator)Instantiate (hint_link, new Vector3 (hintArray [1] * gemWidth - 8.1f,
		                                                          hintArray [0] * gemWidth + yOff + 1f, 0), Quaternion.identity);
						hint_tmp1.transform.parent = transform;
						hint_tmp2 = (Animator)Instantiate (hint_link, new Vector3 (hintArray [3] * gemWidth - 8.1f,
		                                                          hintArray [2] * gemWidth + yOff + 1f, 0), Quaternion.identity);
						hint_tmp2.transform.parent = transform;
				}
	}
	private void removeHintView() {

		if (hint_tmp1 != null) {
			Destroy (hint_tmp1.gameObject);
			hint_tmp1 = null;
		}
		if (hint_tmp2 != null) {
			Destroy (hint_tmp2.gameObject);
			hint_tmp2 = null;
		}
	}
	
	
	/// <summary>
	/// Pauses play, shows the notice and after 1.2 s clears the board; 2 s later CreateGameMain
	/// deals a new valid board. Score, level, target and penalty are kept, and StartGame resumes
	/// the penalty ticks.
	/// </summary>
	private void showNoMoreMoveView(){
		audio.PlayOneShot(NoMoreMoveClip);
		gamePaused = true;
		Animator tmp = (Animator)Instantiate (NoMore_link);
		StartCoroutine (RemoveNoMoreMove (tmp));
	}

	IEnumerator RemoveNoMoreMove(Animator tmp){
		yield return new WaitForSeconds(1.2f);
		removeAllgems ();
		StartCoroutine (CreateGemAgain ());
	}

	/// <summary>
	/// Schedules each gem's disposal at row × rowNum × delayTime + column × delayTime, row 0 first.
	/// The last one, row 7 column 7, goes at 1.89 s, inside the 2 s that CreateGemAgain, NextLevel
	/// and DoPlayAgain wait before building again.
	/// </summary>
	private void removeAllgems(){
		for (int i = 0; i < rowNum; i++) {
						for (int j = 0; j < columnNum; j++) {
								Gem g = GetGem(i, j);
								g.delayDispose(i*rowNum*delayTime+j*delayTime);
						}
				}
	}

	IEnumerator CreateGemAgain(){
		yield return new WaitForSeconds(2.0f);
		CreateGameMain ();
	}

	/// <summary>
	/// Passes the score to GameData.saveHighScore, shows the completion banner and runs the same
	/// clear-then-rebuild steps. They end in newLevel, which keeps the score and sets the next
	/// target from it.
	/// </summary>
	private void showLevelComplete(){
		audio.PlayOneShot(levelUpClip);
		GameData.saveHighScore (gameScore);
		GameObject.Instantiate (Completed_link);
		StartCoroutine (nextlevelBefore ());
	}

	IEnumerator nextlevelBefore(){
		yield return new WaitForSeconds(1.2f);
		removeAllgems ();
		StartCoroutine (NextLevel ());
	}

	IEnumerator NextLevel(){
		yield return new WaitForSeconds(2.0f);
		newLevel ();
	}
	
	private void hideSelect() {
		select.transform.position = new Vector3 (100, 100, 0);		
	}
	
	/// <summary>
	/// Disabling this object's 2D collider stops OnMouseDown and OnMouseDrag from reaching the
	/// board while the window is up; CloseWindowsComplete turns it back on.
	/// </summary>
	private void showGameOverWin(){
		audio.PlayOneShot(GameOverClip);
		GameData.saveHighScore (gameScore);
		hideSelect ();
		removeHintView ();
		if (Tmp_win != null) {
			Destroy(Tmp_win.gameObject);
			Tmp_win = null;
		}
		collider2D.enabled = false;
		Tmp_win = (GameObject)Instantiate (GameOver_link);
		iTween.ScaleFrom(Tmp_win.gameObject,
		                 iTween.Hash("scale",new Vector3(.1f,.1f,.1f),"easeType","easeOutBack",
		            "time",.5f));
	}

	/// <summary>
	/// Shrinks the open window. CloseWindowsComplete then destroys it and clears the board, and
	/// after 2 s ResetData and newLevel start again from level 1 with a score of 0.
	/// </summary>
	private void playAgainHandle(){
		if (Tmp_win != null) {
						iTween.ScaleTo (Tmp_win, iTween.Hash ("scale", new Vector3 (0, 0, 0), "easeType", "easeInBack",
		                                     "oncomplete", "CloseWindowsComplete", 
		                                     "oncompletetarget", gameObject, "time", .5f));
				} else {
						print ("error windows no exit");
				}
	}

	public void CloseWindowsComplete(){
				collider2D.enabled = true;
				Destroy (Tmp_win.gameObject);		
				Tmp_win = null;
				removeAllgems ();
				StartCoroutine (DoPlayAgain ());
	}

	IEnumerator DoPlayAgain(){
		yield return new WaitForSeconds(2.0f);
		ResetData ();
		newLevel ();
	}

	/// <summary>
	/// Stops this component's pending coroutines so none of the timed steps above fire, then loads
	/// the Menu scene.
	/// </summary>
	public void BackMenuHandle(){
		StopAllCoroutines ();
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// Does nothing when a window is open or play is already paused. Pausing freezes the bar in
	/// LateUpdate and ends the penalty chain at its next tick; CloseResumeWindows unpauses and
	/// restarts it.
	/// </summary>
	private void  showPauseWindows(){
		if (Tmp_win != null || gamePaused) {
			return;		
		}
		collider2D.enabled = false;
		gamePaused = true;
		Tmp_win = (GameObject)Instantiate (pause_link);
		iTween.ScaleFrom(Tmp_win.gameObject,
		                 iTween.Hash("scale",new Vector3(.1f,.1f,.1f),"easeType","easeOutBack",
		            "time",.5f,"oncompletetarget",gameObject,"oncomplete","PauseScaleFromComplete"));
	}

	/// <summary>
	/// Runs when the pause window has finished growing and asks GameData.AndroidInterface to show
	/// an interstitial.
	/// </summary>
	public void PauseScaleFromComplete(){
				GameData.AndroidInterface.ShowInterstitial ();
		}

	private void resumeGameHandle(){
		if (Tmp_win != null) {
			iTween.ScaleTo (Tmp_win, iTween.Hash ("scale", new Vector3 (0, 0, 0), "easeType", "easeInBack",
			                                     "oncomplete", "CloseResumeWindows", 
			                                     "oncompletetarget", gameObject, "time", .5f));
		} else {
			print ("error windows no exit");
		}
	}

	public void CloseResumeWindows(){
		collider2D.enabled = true;
		Destroy (Tmp_win.gameObject);		
		Tmp_win = null;
		gamePaused = false;
		StartCoroutine (UpdateBonusPenalty ());
	}

	/// <summary>
	/// Converts the pointer to world space and adds half a cell. Cell centres sit at col × gemWidth
	/// + xOff, so flooring then finds the nearest cell: 1.2 units right of xOff gives (1.2 + 1.175)
	/// / 2.35 ≈ 1.01, column 1. Presses off the board are ignored.
	/// </summary>
	void OnMouseDown(){
		if (!pressBool || gamePaused) {
			return;		
		}
		Vector3 mVec = Camera.main.ScreenToWorldPoint(Input.mousePosition);		
		float xOnTile = mVec.x - xOff + gemWidth/2;
		float yOnTile = mVec.y - yOff + gemWidth/2;
		mousefirstCol = (int)Mathf.Floor (xOnTile / gemWidth);
		mouseFirstRow = (int)Mathf.Floor (yOnTile / gemWidth);
		if (mouseFirstRow < 0 || mouseFirstRow >= rowNum || mousefirstCol < 0 || mousefirstCol >= columnNum) {
			return;
		}
		Gem g = GetGem(mouseFirstRow,mousefirstCol);
		dragAble = true;
		if (g.selectAble && !g.Removed) {
			Select (g);
		}
	}
	
	/// <summary>
	/// Once the pointer leaves the pressed cell for another board cell, that cell is passed to
	/// Select a single time per press. This swaps when it neighbours the selected gem.
	/// </summary>
	void OnMouseDrag(){
		if (!pressBool || gamePaused || !dragAble) {
			return;
		}
		if (mousefirstCol >= 0 && mouseFirstRow >= 0) {
			Vector3 mVec = Camera.main.ScreenToWorldPoint(Input.mousePosition);		
			float xOnTile = mVec.x - xOff + gemWidth/2;
			float yOnTile = mVec.y - yOff + gemWidth/2;
			int wantCol = (int)Mathf.Floor (xOnTile / gemWidth);
			int wantRow = (int)Mathf.Floor (yOnTile / gemWidth);
			if(mousefirstCol == wantCol && mouseFirstRow == wantRow){
				return;
			}
			if (wantRow < 0 || wantRow >= rowNum || wantCol < 0 || wantCol >= columnNum) {
				return;
			}
			Gem g = GetGem(wantRow,wantCol);
			if(g.selectAble && !g.Removed){
				dragAble = false;
				Select (g);
			}
		}
	}

	/// <summary>
	/// Flips the saved music flag, mutes or unmutes the background source to match and updates the
	/// button's animator. SoundHandle does the same for effects on this object's AudioSource.
	/// </summary>
	private void MusicHandle() {
		if (GameData.music) {
			GameData.music = false;			
		}else{
			GameData.music = true;			
		}
		MainMusic.mute = !GameData.music;
		MusicButton.SetBool ("musicOn", GameData.music);
	}

	private void SoundHandle() {
		if (GameData.sound) {
			GameData.sound = false;			
		}else{
			GameData.sound = true;			
		}
		audio.mute = !GameData.sound;
		SoundButton.SetBool ("soundOn", GameData.sound);
	}
}
