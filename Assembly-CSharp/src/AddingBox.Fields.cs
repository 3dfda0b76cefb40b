/*
 * Holds the whole state of the game's MonoBehaviour for the methods in its other partial files. It
 * covers the integer screen state with its sub-states, screen scaling and camera values, and the
 * counters and flags of one run. It also holds references to scene objects and sprite sets, the
 * save engine, the store, ad and Facebook handles, and the IMGUI widgets with their rectangles. Of
 * the instance fields only gambarGameboy, smooth and dzighEffect are public, so only these can
 * carry values from the scene. No field here has an initializer, so every other value stays at its
 * type's default until a method assigns it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

/// <summary>
/// The game manager's fields, shared by its partial files.
/// </summary>
public partial class AddingBox : MonoBehaviour {
	// Set in the scene.
	public Sprite[] gambarGameboy;
	/// <summary>
	/// GameScene.Build sets this to 5. Before it activates the camera, it also fills gambarGameboy
	/// with five sprites loaded from "gameboy/" plus each name in GameScene.Rangers.
	/// </summary>
	public float smooth;

	// The screen flow (see Update); Tako, the menu character and the box colliders read and set it.
	private int state;
	/// <summary>
	/// A plain pass-through with no range check and no event: any int is stored as given, and
	/// setting it does nothing beyond changing the value that state holds.
	/// </summary>
	public int State {
		get { return state; }
		set { state = value; }
	}
	private int statePage, stateChecker, stateTutorial, stateTutorGame, stateChangeToRanger, transisiState;
	private bool goToFinish, backToFinish, gamestarted, gamePaused, loading, first, skip;
	private string status, textPaused;
	private float seconds, timeCounter, ctTimeLose, putihAlpha, transparentShade, transparentText;
	private float transShadeCounter, nextShadeCounter, vyGeser, startY;

	// Screen scale and camera.
	public static Vector3 UIScale;
	private Matrix4x4 mScale;
	private bool scaleHeight;
	private float scaleLayar, resLayar, ortoSize, cameraGap, plusCam, perubahanCam, yCamLast;
	private Vector3 scaleVector;
	private bool zoomIn, zoomOut, zoomInLose, zoomOutLose, showJump;

	// A run.
	private int counterJump, nCoin, counterGame, counterGamePlay, counterMusic, counterResult, totalJump, syaratJump2;
	private int ctPembuat, lokasiDibuat, posGameBoy, takoActive, counterMoveTakoTutor, labelShown, itemToShow, amountToAdd;
	private float timeGame, opacity, posBoxBay;
	private bool showTutorial, notCreated, rowsCycled, doRandom, evolved, gotoRes, isHighScore, isRestart;
	private bool udahShowWOF, mustPlayBGM, lastTakoMovement, nightMode;
	private int[] buyTako, syaratBox, buyBox;
	private bool[] unlockBox, unlockTako;
	private List<int> avaBox;
	private ArrayList isiRandom, idxEmptyBox;

	// Scene objects and art.
	private SoundManager soundPlayer;
	public GameObject dzighEffect;
	private GameObject efekTakoLoncat, panahKanan, panahKiri, dzighText, takoPose, takoGameplay, rangerObject;
	private GameObject tanah, gameboy, boxKosong, boxKosong2, boxKosong3, matahari, bebek;
	private GameObject splashScreen, transitionScreen, shadeObject, batasKiri, batasKanan, menuBox;
	private GameObject wheel, judulWOF, particleCahaya;
	private GameObject[] jumpText, textJudul, boxBantuan, bgAwanBlkg, bgLaen, pohon, semak, awan2, gambarJuring;
	private GameObject[,] gameObjects;
	private Transform[,] tGameObjects;
	/// <summary>
	/// GameScene adds the Roulette component to the wheel face prefab "ferris wheel kosong" and
	/// hands it the "segitiga" peg object.
	/// </summary>
	private Roulette roulette;
	private string[] takoMenus, takoGameplays, takoRanger;
	private Sprite[] bingkai, gambarObsTanah, gambarAwanBlkg, gambarBgLaen, gambarAwan, gambarReward;
	private Sprite[] gambarBingkai;
	private Sprite[][] gambarBox, sprIsiBox;
	private Texture2D gambarTanya;
	private Texture[] profTextures;
	private Vector3 posParCah;
	private float lastX, lastY, lastXBgLaen, lastYBgLaen;
	private int tempA, tempB, tempTipeBgLaen, lastTipeBgLaen;

	// Save file.
	private PersonalManager saveEngine;
	private PersonalData saveData;

	// Store, ads and Facebook.
	private IAPManager inAppManager;
	private string[] productId;
	private string hargaRA;
	private bool needToCheck;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private AdRequest request, request2;
	private bool noAds, displayingAds;
	private int ctAds;
	private float timeAds;
	private bool initFbSuccess, udahLogin, IsRequesting, IsSuccess;
	/// <summary>
	/// Scores come best first, and each User carries its own Rank. A MyRank of 0 means the
	/// signed-in player has no place in the list.
	/// </summary>
	private FBLeaderboard Leaderboard;
	private int myScoreOnFB;

	// The widgets (InitGUI) and their places.
	private GUISkin guiskin;
	private GLabel lHighest, lCoin, haveYou, jump2, balon, cheerful, jump, angkaJump, angkaCoins, labelAngka0, angkaScore;
	private GLabel textX2, scoreX2, labelBGM, labelSFX, labelHargaSettings, textConfiBox, textPopUp, angkaDisplay;
	private GLabel lHargaSack, lHargaBag, lHargaChest, textIAP, popUpSubmitText;
	private GLabel[] ketUnlockTako;
	private GLabel[,] labelHasil;
	private GImage sweet, candy, beautiful, flower, full, mcd, awesome, takoTrophy, iHighScore, transisiPutih, itemGUI;
	private GImage[] textSelected, wheelItem;
	private GBox screenPause, boxBawahIjo, boxBawahBiru, shadeHitam, notes, atasNotes, confiBox, popUpBox, popUpSubmit, popUpWheelItem;
	private GContainer listScoreboard, btn2Menu, halamanGantiTako, settingsPage, aboutPage, btnBawahCredits, halamanIAP, boxGalleryPage;
	private NewButton btnPlay, checkBox, checkBoxChecked, btnFb, btnTwit, btnOwn, btnRetry, btnSubmit, btnBackMenu;
	private NewButton[] btnMenu, btnTakoSelection, btnSelectTako, btnUnlockGalleryPage, btnBuyGalleryPage;
	private bool showConfiBox, showPopUp, showIAP, showPopUpSubmit;
	/// <summary>
	/// IMGUI rectangles, which measure x and y in pixels from the top left of the screen.
	/// </summary>
	private Rect posShowPage, posNotes, posLabelJump, posLabelCoin, posBoxBawah, posBtnMenu, posListScoreboard;
	private Rect posLHighest, posLCoin, posAtasPage, posHalamanGantiTako, posSettingsPage, posCreditsPage;
	private Rect posBtnBawahCredits, posBtnRetry, posLabelCounter, posHalamanIAP, posPopWheel, posBoxGalleryPage;
	private Rect[] posMenuBtn, posWheelItem;
}
