/*
 * Builds the whole scene once in Start: it loads saved progress, picks day or night art from the
 * clock, sizes the camera and GUI to the screen, and instantiates the background, characters, menu
 * text and the wheel from Resources. It also sets up the banner and interstitial ads, the in-app
 * purchase manager and the Facebook SDK, whose callbacks below change shared flags such as noAds,
 * loading, showPopUp and saveData. Ads load only while saveData.buyRA is false, and a successful
 * ad-removal purchase sets that flag and saves it. The purchase handlers write coins and buyRA
 * into saveData and persist it through saveEngine.SaveData right away.
 */
using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;

public partial class AddingBox : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The hour decides every day/night asset choice below, with day being 6 to 17 inclusive;
		// when night mode is off it is forced to 12, so the day assets are always used.
		int hour = DateTime.Now.Hour;
		counterGame = 0;
		// The banner is created here, but it is only loaded, and then hidden, further down when ad
		// removal has not been bought.
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner,AdPosition.Top);
		request = new AdRequest.Builder()
		        .Build();
		isiRandom = new ArrayList();
		idxEmptyBox = new ArrayList();
		IsRequesting = false;
		IsSuccess = false;

		// The next interstitial time is five minutes of real time from now; realtimeSinceStartup
		// keeps running when Time.timeScale is zero. HandleAdClosed pushes it forward again.
		timeAds = Time.realtimeSinceStartup+300f;
		myScoreOnFB = -1;

		// Instantiate an interstitial.
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		request2 = new AdRequest.Builder()
			.Build();
		// noAds stays true until an interstitial actually loads; adsLoad clears it and loadFailed
		// sets it again.
		noAds = true;
		interstitial.AdLoaded+=adsLoad;
		interstitial.AdFailedToLoad+=loadFailed;

		interstitial.AdClosed += HandleAdClosed;
		ctAds = 0;

		buyTako = new int[]{0,0,2500,3750,6250,0,7500,10000};
		syaratBox = new int[]{0,0,3,5,10,15,25,30,40,50,60,70,80,90};
		buyBox = new int[]{0,0,10,100,250,500,1250,3000,6000,8500,10000};
		soundPlayer = gameObject.GetComponent<SoundManager>();
		

		inAppManager = Singleton<IAPManager>.Instance;
		// Going by OnIAPPurchaseSucceeded, index 3 is the ad-removal product and indexes 0 to 2
		// are the coin packs. The same array is passed as both Init arguments, and the handlers
		// are subscribed only after Init.
		productId = new string[]{"jjd_coin1","jjd_coin2","jjd_coin3","jjd_noads"};
		inAppManager.Init(productId,productId);
		inAppManager.OnIAPListingsFailed += OnIAPListingsFailed;
		inAppManager.OnIAPListingsSucceeded += OnIAPListingsSucceeded;
		inAppManager.OnIAPPurchaseFailed += OnIAPPurchaseFailed;
		inAppManager.OnIAPPurchaseSucceeded += OnIAPPurchaseSucceeded;

		panahKanan = (GameObject) Instantiate(Resources.Load("panahKanan"));
		panahKiri = (GameObject) Instantiate(Resources.Load("panahKiri"));

		stateTutorial = -1;
		// This default unlock pattern is replaced by the saved array a few lines down.
		unlockBox = new bool[12];
		for (int i=0; i<12; i++) {
			unlockBox[i] = false;		
		}
		unlockBox[0] = true;
		unlockBox[1] = true;
		
		saveEngine = PersonalManager.Instance;
		saveData = saveEngine.data;
		if (!saveData.buyRA) {
			bannerView.LoadAd(request);
			bannerView.Hide();
			interstitial.LoadAd(request2);
		}
		// Saves holding only 12 box flags are copied into a 14-entry array; the two new entries
		// stay false.
		unlockBox = saveData.unlockBox;
		bool[] tempUnlockBox = unlockBox;
		if (unlockBox.Length==12) {
			unlockBox = new bool[14];
			for (int i=0; i<12; i++) {
				unlockBox[i] = tempUnlockBox[i];		
			}
		}

		// Saves holding only 5 character flags are widened to 8 the same way, and the three new
		// entries stay false.
		unlockTako = saveData.unlockTako;
		nightMode = saveData.nightMode;
		bool[] tempUnlockTako = unlockTako;
		if (unlockTako.Length==5) {
			unlockTako = new bool[8];
			for (int i=0; i<5; i++) {
				unlockTako[i] = tempUnlockTako[i];		
			}
		}
		
		if (!nightMode) {			
			hour = 12;
		}

		showTutorial = saveData.showTutorial;
		counterJump = 0;
		zoomIn = false;
		zoomOut = false;
		gamestarted = false;
		
		#region GetScale
		int width = Screen.width;
		int height = Screen.height;
		UIScale = new Vector3();
		float splashScale;
		// For 720x1280, the ratio 0.5625 is under 0.6, so splashScale = 1.6/1.5 ≈ 1.067 and
		// scaleLayar = 1.5/1.6 = 0.9375. For 768x1024 (ratio 0.75), scaleLayar = 1.6/1.28 = 1.25,
		// and the splash uses that same value.
		if(((float)width/height) < 0.6f){
			scaleHeight = false;
			splashScale = (height/800f) / (width/480f);
			scaleLayar = width / 480f /(height / 800f);
		}else{
			scaleHeight = true;
			scaleLayar = width / 480f / (height / 800f);
			splashScale = scaleLayar;
		}
		resLayar = (float)width/height;
		Debug.Log("Width: "+width+" Height: "+height);
		#endregion
		
		if (hour>=6&&hour<18) {
			Camera.main.backgroundColor = new Color(0.96f,0.99f,1);
		} else {
			Camera.main.backgroundColor = new Color(0.53f,0.57f,0.78f);
		}
		// The GUI matrix maps a 480x800 reference layout onto the screen; at 720x1280 it scales x
		// by 1.5 and y by 1.6.
		UIScale = new Vector3(((float)Screen.width / 480), ((float)Screen.height / 800), 1);
		mScale = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, UIScale);
		jumpText = new GameObject[2];
		
		jumpText[0] = (GameObject) Instantiate(Resources.Load("JumpText"));
		jumpText[1] = (GameObject) Instantiate(Resources.Load("JumpText 1"));
		dzighText = (GameObject) Instantiate(Resources.Load("DzighText"));
		jumpText[0].GetComponent<EngineJump>().setTextType(0, false, 0);
		jumpText[1].GetComponent<EngineJump>().setTextType(1, false, 0);
		dzighText.GetComponent<EngineJump>().setTextType(2, false, 0);

		boxBantuan = new GameObject[6];
		for (int i=0; i<6; i++) {
			boxBantuan[i] = (GameObject) Instantiate(Resources.Load("BayanganBox"));			
		}
		posBoxBay = 0.45f;
		opacity = 0.5f;

		ctPembuat = 0;
		takoActive = saveData.takoActive;
		// These menu and gameplay prefab names are indexed by takoActive, in the same 0 to 7 order
		// as namaChar.
		takoMenus = new string[]{"tako_0","pinatMenu","seriMenu","justinMenu","rockMenu","damneggmenu","drangermenu","ovomenu"};
		takoGameplays = new string[]{"TakoBaru","pinat","seri","justin","rock","damnegg","dranger","ovo"};
		takoRanger = new string[]{"rangertako","rangerpinat","rangertarra","rangerjasteen","rangertowa"};
		takoPose = (GameObject) Instantiate(Resources.Load(takoMenus[takoActive]));
		takoGameplay = (GameObject) Instantiate(Resources.Load(takoGameplays[takoActive]));
		// Only five ranger prefabs are listed, so indexes 5 to 7 get no ranger object; the gameboy
		// sprite below uses the same 0 to 4 guard.
		if (takoActive>=0&&takoActive<=4) {
			rangerObject = (GameObject) Instantiate(Resources.Load(takoRanger[takoActive]));
			rangerObject.SetActive(false);
		} else {
			rangerObject = null;
		}
		if (hour>=6&&hour<18) {
			tanah = (GameObject) Instantiate(Resources.Load("tanah"));			
		} else {
			tanah = (GameObject) Instantiate(Resources.Load("tanah malam"));
		}
		
		takoGameplay.SetActive(false);
		takoPose.SetActive(false);
		gameboy = (GameObject) Instantiate(Resources.Load("gameboy"));
		if (takoActive>=0&&takoActive<=4) {
			gameboy.GetComponent<SpriteRenderer>().sprite = gambarGameboy[takoActive];			
		}
		gambarTanya = Resources.Load<Texture2D>("tandatanya");
		perubahanCam = 0;
		
		// This is a 4 by 6 grid of box objects, all created from the same prefab here.
		gameObjects = new GameObject[4,6];
		tGameObjects = new Transform[4,6];
		
		for(int i = 0; i < 4; i++){
			for(int j = 0; j < 6; j++){
				gameObjects[i,j] = (GameObject) Instantiate(Resources.Load("kotak biru"));
			}
		}
		
		gambarBox = new Sprite[14][];
		gambarBingkai = Resources.LoadAll<Sprite>("dump/bingkai");
		gambarBox[0] = Resources.LoadAll<Sprite>("dump/huruf");
		gambarBox[1] = Resources.LoadAll<Sprite>("dump/angka");
		gambarBox[2] = Resources.LoadAll<Sprite>("dump/shape");
		gambarBox[3] = Resources.LoadAll<Sprite>("dump/buah");
		gambarBox[4] = Resources.LoadAll<Sprite>("dump/wearable");
		gambarBox[5] = Resources.LoadAll<Sprite>("dump/kitchen");
		gambarBox[6] = Resources.LoadAll<Sprite>("dump/flower");
		gambarBox[7] = Resources.LoadAll<Sprite>("dump/electronik");
		gambarBox[8] = Resources.LoadAll<Sprite>("dump/sport");
		gambarBox[9] = Resources.LoadAll<Sprite>("dump/hewan");
		gambarBox[10] = Resources.LoadAll<Sprite>("dump/space");
		gambarBox[11] = Resources.LoadAll<Sprite>("dump/tranport");
		gambarBox[12] = Resources.LoadAll<Sprite>("dump/anibot box");
		gambarBox[13] = Resources.LoadAll<Sprite>("dump/ranger box");

		boxKosong = (GameObject) Instantiate(Resources.Load("BoxKosong"));
		boxKosong2 = (GameObject) Instantiate(Resources.Load("BoxKosong"));
		boxKosong3 = (GameObject) Instantiate(Resources.Load("BoxKosong"));
		bingkai = Resources.LoadAll<Sprite>("kotakSprite");
		
		Sprite[][] tHuruf = new Sprite[3][];
		tHuruf[0] = Resources.LoadAll<Sprite>("huruf 1");
		tHuruf[1] = Resources.LoadAll<Sprite>("huruf 2");
		tHuruf[2] = Resources.LoadAll<Sprite>("huruf 3");
		// The first category's 26 sprites come from three sheets joined in order. idx keeps
		// counting across sheets, so the second sheet's first sprite follows the first sheet's
		// last.
		sprIsiBox = new Sprite[14][];
		sprIsiBox[0] = new Sprite[26];
		int idx = 0;
		for (int i=0; i<3; i++) {
			for (int j=0; j<tHuruf[i].Length; j++) {
				sprIsiBox[0][idx] = tHuruf[i][j];
				idx++;
			}
		}
		sprIsiBox[1] = Resources.LoadAll<Sprite>("angkaSprite");
		sprIsiBox[2] = Resources.LoadAll<Sprite>("shape");
		sprIsiBox[3] = Resources.LoadAll<Sprite>("buah");
		sprIsiBox[4] = Resources.LoadAll<Sprite>("pakaian");
		sprIsiBox[5] = Resources.LoadAll<Sprite>("dapur");
		sprIsiBox[6] = Resources.LoadAll<Sprite>("bunga");
		sprIsiBox[7] = Resources.LoadAll<Sprite>("elektronik");
		sprIsiBox[8] = Resources.LoadAll<Sprite>("sport");
		sprIsiBox[9] = Resources.LoadAll<Sprite>("hewan");
		sprIsiBox[10] = Resources.LoadAll<Sprite>("space");
		sprIsiBox[11] = Resources.LoadAll<Sprite>("transport");


		sprIsiBox[12] = Resources.LoadAll<Sprite>("own robot");
		sprIsiBox[13] = Resources.LoadAll<Sprite>("own ranger");
		if (hour>=6&&hour<18) {
			gambarObsTanah = Resources.LoadAll<Sprite>("BG Tanah");			
		} else {
			gambarObsTanah = Resources.LoadAll<Sprite>("versi malam");
		}
		
		gambarAwanBlkg = null;
		gambarBgLaen = null;
		if (hour>=6&&hour<18) {
			gambarAwanBlkg = Resources.LoadAll<Sprite>("BG Langit Siang");			
			gambarBgLaen = Resources.LoadAll<Sprite>("BG Laen");
		} else {
			gambarAwanBlkg = Resources.LoadAll<Sprite>("BG Langit Malam");
			gambarBgLaen = Resources.LoadAll<Sprite>("objek malam hari");
		}		
		bgAwanBlkg = new GameObject[3];
		bgLaen = new GameObject[5];		
		if (hour>=6&&hour<18) {
			matahari = (GameObject) Instantiate(Resources.Load("ObjectMatahari"));						
		} else {
			matahari = (GameObject) Instantiate(Resources.Load("bulan"));	
		}
		
		for (int i=0; i<3; i++) {
			bgAwanBlkg[i] = (GameObject) Instantiate(Resources.Load("AwanBelakang"));
			bgAwanBlkg[i].GetComponent<SpriteRenderer>().sprite = gambarAwanBlkg[i];
		}				
		
		// This list holds indexes into the ground sprites, and each pick removes its entry so no
		// tree or bush reuses a sprite.
		ArrayList arrayTipe = new ArrayList();
		for (int j=0; j<gambarObsTanah.Length; j++) {
			arrayTipe.Add(j);
		}
		
		// Range(0,10) gives 0 to 9, so the duck appears in half of the launches.
		if (UnityEngine.Random.Range(0,10)<5) {
			if (hour>=6&&hour<18) {
				bebek = (GameObject) Instantiate(Resources.Load("bebek"));			
			} else {
				bebek = (GameObject) Instantiate(Resources.Load("bebek bobo"));
			}
			
			Vector3 posBebek = bebek.GetComponent<Transform>().position;
			posBebek.x = UnityEngine.Random.Range(-2f, 2f);
			posBebek.y = -0.55f;
			bebek.GetComponent<Transform>().position = posBebek;
		}
		
		// The integer Range excludes its upper bound, so there are one or two trees.
		pohon = new GameObject[UnityEngine.Random.Range(1, 3)];
		for (int i=0; i<pohon.Length; i++) {
			pohon[i] = (GameObject) Instantiate(Resources.Load("Pohon"));
			// Tree 0 picks list slot 0 or 1, and tree 1 picks slot 0 of what is left. Tree x falls
			// in [-3,0] for the first tree and [0,3] for the second.
			int tempTipe = UnityEngine.Random.Range(0, 2-i);
			pohon[i].GetComponent<SpriteRenderer>().sprite = gambarObsTanah[(int)arrayTipe[tempTipe]];
			arrayTipe.RemoveAt(tempTipe);
			Vector3 posPohon = pohon[i].GetComponent<Transform>().position;
			posPohon.x = UnityEngine.Random.Range(-3f+i*3, 0f+i*3);
			posPohon.y = -0.55f;
			pohon[i].GetComponent<Transform>().position = posPohon;
		}
		
		// Three to six bushes are made, and bush i is placed between x = -3+i and x = -1+i.
		semak = new GameObject[UnityEngine.Random.Range(3, 7)];		
		for (int i=0; i<semak.Length; i++) {
			semak[i] = (GameObject) Instantiate(Resources.Load("Semak"));
			// With one tree the lowest slot drawn from is 1; with two trees it is 0.
			int tempTipe = UnityEngine.Random.Range(2-pohon.Length, arrayTipe.Count);
			semak[i].GetComponent<SpriteRenderer>().sprite = gambarObsTanah[(int)arrayTipe[tempTipe]];
			arrayTipe.RemoveAt(tempTipe);
			Vector3 posSemak = semak[i].GetComponent<Transform>().position;
			posSemak.x = UnityEngine.Random.Range(-3f+i, -1f+i);
			posSemak.y = -0.55f;
			semak[i].GetComponent<Transform>().position = posSemak;
		}
		
		gambarAwan = null;
		if (hour>=6&&hour<18) {
			gambarAwan = Resources.LoadAll<Sprite>("ObsLangitSiang");
		} else {
			gambarAwan = Resources.LoadAll<Sprite>("ObsLangitMalam");
		}
		awan2 = new GameObject[5];
		
		tempA = 0;
		tempB = 0;
		lastX = UnityEngine.Random.Range(-3f, 3f);
		lastY = UnityEngine.Random.Range(3f, 6f);
		// The cloud sprite never repeats the previous one. If the pick matches, it shifts by 1 or
		// 2 mod 3; for example, a previous value of 1 becomes 2 or 0.
		for (int i=0; i<awan2.Length; i++) {		
			awan2[i] = (GameObject) Instantiate(Resources.Load("AwanGoyang"));
			tempA = UnityEngine.Random.Range(0, 3);
			if (tempA==tempB) {
				tempA = ((tempB+UnityEngine.Random.Range(0, 2)+1)%3);
			}
			awan2[i].GetComponent<SpriteRenderer>().sprite = gambarAwan[tempA];
			tempB = tempA;
			
			Vector3 posAwan2 = awan2[i].GetComponent<Transform>().position;						
			// Each cloud moves 1 to 2 units right and 1.5 to 2.5 units up. x wraps by 6 past 3, so
			// 2.5 + 1.5 = 4 becomes -2.
			lastX += UnityEngine.Random.Range(1f, 2f);
			lastY += UnityEngine.Random.Range(1.5f, 2.5f);
			if (lastX>3f) {
				lastX -= 6f;
			}
			posAwan2.x = lastX;
			posAwan2.y = lastY;			
			awan2[i].GetComponent<Transform>().position = posAwan2;
		}				
			
		tempTipeBgLaen = 0;
		lastTipeBgLaen = 0;
		lastXBgLaen = UnityEngine.Random.Range(-3f, 3f);
		lastYBgLaen = UnityEngine.Random.Range(5f, 8f);
		
		for (int i=0; i<bgLaen.Length; i++) {		
			bgLaen[i] = (GameObject) Instantiate(Resources.Load("Semak"));
			tempTipeBgLaen = UnityEngine.Random.Range(0, gambarBgLaen.Length);
			// A repeated type is shifted by 1 to 4 mod 5, so neighbouring objects differ.
			if (tempTipeBgLaen==lastTipeBgLaen) {
				tempTipeBgLaen = ((lastTipeBgLaen+UnityEngine.Random.Range(1, 5))%5);
			}
			lastTipeBgLaen = tempTipeBgLaen;
			bgLaen[i].GetComponent<SpriteRenderer>().sprite = gambarBgLaen[tempTipeBgLaen];
			
			Vector3 posBgLaen = bgLaen[i].GetComponent<Transform>().position;						
			lastXBgLaen += UnityEngine.Random.Range(2f, 5f);
			lastYBgLaen += UnityEngine.Random.Range(2f, 3.5f);
			if (lastXBgLaen>3f) {
				lastXBgLaen -= 6f;
			}
			posBgLaen.x = lastXBgLaen;
			posBgLaen.y = lastYBgLaen;
			bgLaen[i].GetComponent<Transform>().position = posBgLaen;
		}	
		
		scaleVector = new Vector3(scaleLayar, scaleLayar, 1);
		
		splashScreen = (GameObject) Instantiate(Resources.Load("splashScreen"));
		// The screen-ratio vector built just above is replaced by the splash prefab's own scale,
		// with x and y set to splashScale. The transition and shade objects reuse it.
		scaleVector = splashScreen.GetComponent<Transform>().localScale;
		scaleVector.x = splashScale;
		scaleVector.y = splashScale;
		
		splashScreen.GetComponent<Transform>().localScale = scaleVector;
		transitionScreen = (GameObject) Instantiate(Resources.Load("transisiItem"));
		transitionScreen.GetComponent<Transform>().localScale = scaleVector;
		// The transition overlay starts fully transparent.
		Color tempVector4 = transitionScreen.GetComponent<SpriteRenderer>().color;
		tempVector4.a = 0f;
		transitionScreen.GetComponent<SpriteRenderer>().color = tempVector4;
		shadeObject = (GameObject) Instantiate(Resources.Load("ShadeObject"));
		shadeObject.SetActive(false);
		shadeObject.GetComponent<Transform>().localScale = scaleVector;
		nCoin = 0;
		//make splash screen
		state = -100;
		transparentShade = 0f;
		
		InitGUI();
		timeGame = 1f;
		counterMusic = 0;
		status = "nothing";
		stateChecker = 0;
		udahLogin = false;
		
		#region init facebook
		initFbSuccess = false;
		// onInitComplete sets initFbSuccess once the SDK finishes initialising.
		FB.Init(this.onInitComplete, null);
		#endregion
		
		#region textMenu
		textJudul = new GameObject[3];
		textJudul[0] = (GameObject) Instantiate(Resources.Load("JumpText"));
		textJudul[1] = (GameObject) Instantiate(Resources.Load("JumpText 1"));
		textJudul[2] = (GameObject) Instantiate(Resources.Load("DzighText"));
		
		// These are the title copies of the jump texts. The first argument matches the type index
		// used for the gameplay copies above; the second argument is true here and false there.
		textJudul[0].GetComponent<EngineJump>().setTextType(0, true, 2f);
		textJudul[1].GetComponent<EngineJump>().setTextType(1, true, 1.7f);
		textJudul[2].GetComponent<EngineJump>().setTextType(2, true, -0.41f);
		#endregion
		vyGeser = 0;
		doRandom = true;
		counterGamePlay = -1;
		statePage = -1;
		useGUILayout=false;
		
		#region EfekPartikel
		dzighEffect = (GameObject) Instantiate(Resources.Load("dzigh particle"));
		efekTakoLoncat = (GameObject) Instantiate(Resources.Load("jump jump particle"));
		#endregion

		// If another media player is playing, both channels are muted; the saved sound settings at
		// the end of Start can mute them again.
		if (OwnPlugin.App.IsMediaPlayerPlaying) {
			soundPlayer.muteBGM();
			soundPlayer.muteSFX();
		}
		soundPlayer.playBGM(2);
		// state was set to -100 earlier in Start and is overwritten here before Start returns.
		state = -10;
		
		// At 720x1280, ortoSize = 5/0.9375 ≈ 5.333, so cameraGap ≈ 0.333 and the camera rises by
		// that much, which keeps the bottom edge where size 5 would put it. plusCam = 5.333 + 3 -
		// 0.333 = 8. At 768x1024, ortoSize = 4, there is no gap and plusCam = 7.
		ortoSize = 5/scaleLayar;
		
		Camera.main.orthographicSize = ortoSize;

		Vector3 tempCam = Camera.main.gameObject.GetComponent<Transform>().position;
			cameraGap = 0;
			if (ortoSize>5) {
				cameraGap = ortoSize-5;
				tempCam.y += cameraGap;
				Camera.main.gameObject.GetComponent<Transform>().position = tempCam;
			}
		
		plusCam = ortoSize+3-cameraGap;
		// The splash and transition are placed at the camera's x and y, with z set to 1.
		tempCam.z = 1;
		splashScreen.GetComponent<Transform>().position = tempCam;
		transitionScreen.GetComponent<Transform>().position = tempCam;
		
		#region init wheel
		wheel = (GameObject)Instantiate (Resources.Load<GameObject> ("feris wheel/WheelOfFortune"));
		wheel.SetActive (false);
		GameObject ferisWheelKosong = wheel.transform.Find ("ferris wheel kosong").gameObject;
		roulette = ferisWheelKosong.GetComponent<Roulette>();
		//gambarJuring
		gambarJuring = new GameObject[8];
		GameObject[] juringWof = new GameObject[8];
		// Each child name must match the wheel prefab exactly; if Find finds no child, reading
		// .gameObject from it throws.
		juringWof [0] = ferisWheelKosong.transform.Find ("JuringOrangeA").gameObject;
		juringWof [1] = ferisWheelKosong.transform.Find ("JuringBiruA").gameObject;
		juringWof [2] = ferisWheelKosong.transform.Find ("JuringIjoA").gameObject;
		juringWof [3] = ferisWheelKosong.transform.Find ("JuringPinkB").gameObject;
		juringWof [4] = ferisWheelKosong.transform.Find ("JuringOrangeB").gameObject;
		juringWof [5] = ferisWheelKosong.transform.Find ("JuringBiruB").gameObject;
		juringWof [6] = ferisWheelKosong.transform.Find ("JuringIjoB").gameObject;
		juringWof [7] = ferisWheelKosong.transform.Find ("JuringPinkA").gameObject;
		for (int i=0; i<8; i++) {			
			gambarJuring[i] = juringWof [i].transform.Find ("SpriteGambar").gameObject;
		}
		//gambarReward
		gambarReward = new Sprite[5];
		gambarReward[0] = Resources.Load<Sprite>("feris wheel/Rewards/coin +5");
		gambarReward[1] = Resources.Load<Sprite>("feris wheel/Rewards/coin +10");
		gambarReward[2] = Resources.Load<Sprite>("feris wheel/Rewards/coin x2");
		gambarReward[3] = Resources.Load<Sprite>("feris wheel/Rewards/nothing");
		gambarReward[4] = Resources.Load<Sprite>("feris wheel/Rewards/princess");
		//judul WOF
		judulWOF = (GameObject)Instantiate (Resources.Load("feris wheel/judulWheelOfFortune"));
		judulWOF.SetActive (false);
		//ParticleCahaya
		particleCahaya = (GameObject)Instantiate (Resources.Load("feris wheel/ParticleCahaya"));
		particleCahaya.SetActive (false);
		#endregion		


		
		// The saved sound preferences are applied after the media-player check and after BGM 2 has
		// started.
		if (!saveData.playBGM) {
			soundPlayer.muteBGM();
		}
		if (!saveData.playSFX) {
			soundPlayer.muteSFX();			
		}
		seconds = 0;
	}

	/// <summary>
	/// noAds is cleared only here, when an interstitial has finished loading.
	/// </summary>
	private void adsLoad(object sender, EventArgs e) {
		noAds = false;
	}

	private void callInterstitial()
	{
		interstitial.LoadAd(request2);
	}
	
	/// <summary>
	/// When an interstitial closes, the next one is requested and the five-minute wait restarts.
	/// </summary>
	private void HandleAdClosed(object sender, EventArgs e)
	{
		callInterstitial();
		timeAds = Time.realtimeSinceStartup+300f;
	}

	private void loadFailed(object sender, AdFailedToLoadEventArgs e) {
		noAds = true;
	}
	
	
	/// <summary>
	/// The names follow the same index order as the takoMenus and takoGameplays arrays; any other
	/// value returns an empty string.
	/// </summary>
	private string namaChar(int tipe) {
		switch(tipe) {
		case 0:
			return "Tako";
		case 1:
			return "Pinat";
		case 2:
			return "Tarra";
		case 3:
			return  "Jasteen";
		case 4:
			return  "Towa";
		case 5:
			return  "Boredom";
		case 6:
			return  "D.Ranger";
		case 7:
			return  "Ovo";
			default:
			return string.Empty;
		}		
	}
	
	#region for facebook
	void onInitComplete () {
		initFbSuccess = true;
	}
	#endregion
	
	/// <summary>
	/// This opens the page with statePage 0 and both page parts at x -460. It plays a sound and
	/// turns off the menu and play buttons until closePage turns them back on.
	/// </summary>
	private void startShowPage() {
		statePage = 0;
		posShowPage.x = -460;
		posAtasPage.x = -460;
		soundPlayer.playSFX(5);
		foreach (NewButton button in btnMenu) {
			button.Enabled = false;			
		}
		btnPlay.Enabled = false;
	}
	
	/// <summary>
	/// This and vservAdFinished2 do the same bookkeeping: they clear displayingAds and loading,
	/// count the ad in ctAds, and then call doNext.
	/// </summary>
	public void vservAdFinished(object sender, EventArgs e) {
		Debug.Log("masuk finished");
		displayingAds = false;
		ctAds++;
		loading = false;
		doNext();
		Debug.Log("beres finshed");
	}
	
	/// <summary>
	/// This version also hides the banner and requests a new one before moving on.
	/// </summary>
	public void vservAdFinished2() {
		Debug.Log("masuk finished");
		bannerView.Hide();
		bannerView.LoadAd(request);
		
		displayingAds = false;
		ctAds++;
		loading = false;
		doNext();
		Debug.Log("beres finshed");
	}
	
	/// <summary>
	/// Setting statePage to 2 marks the page as closing, and the buttons disabled by startShowPage
	/// are turned back on.
	/// </summary>
	private void closePage() {
		statePage = 2;
		
		soundPlayer.playSFX(6);
		foreach (NewButton button in btnMenu) {
			button.Enabled = true;			
		}
		btnPlay.Enabled = true;
	}

	/// <summary>
	/// loading is cleared first on every success path. Ad removal closes the confirmation box and
	/// saves buyRA as true.
	/// </summary>
	private void OnIAPPurchaseSucceeded(string productid){
		loading = false;
		if (productid==productId[3]) {
			showConfiBox = false;
			saveData.buyRA = true;
			saveEngine.SaveData(saveData);
		} else {
			// Coin packs 0, 1 and 2 add 10000, 25000 and 50000 coins. The first match is consumed
			// so it can be bought again, then saved, and the loop stops. An unmatched id changes
			// no data but still shows the success popup.
			for (int i=0; i<3; i++) {
				if (productid==productId[i]) {
					switch(i) {
					case 0:
						saveData.coins += 10000;
						break;
					case 1:
						saveData.coins += 25000;
						break;
					case 2:
						saveData.coins += 50000;
						break;
					}
					inAppManager.ConsumeProduct(productid);
					saveEngine.SaveData(saveData);
					break;
				}
			}
		}
		showPopUp = true;
		textPopUp.Text = "PURCHASE SUCCESS";
	}
	
	/// <summary>
	/// Any failure clears loading, closes the confirmation box and shows a failure popup; saveData
	/// is left unchanged.
	/// </summary>
	private void OnIAPPurchaseFailed(string productId,string error_string){
		loading = false;
		showConfiBox = false;
		showPopUp = true;
		textPopUp.Text = "PURCHASE FAILED";
	}
	
	/// <summary>
	/// Prices fill the three coin labels and the settings label, and hargaRA keeps the ad-removal
	/// price for the confirmation text.
	/// </summary>
	private void OnIAPListingsSucceeded(){
		lHargaSack.Text = inAppManager.GetPrice(productId[0]);
		lHargaBag.Text = inAppManager.GetPrice(productId[1]);
		lHargaChest.Text = inAppManager.GetPrice(productId[2]);
		hargaRA = inAppManager.GetPrice(productId[3]);
		labelHargaSettings.Text = ""+hargaRA;		
		// The needToCheck path runs once. It restores buyRA from the store's purchase record
		// without saving it, then restarts BGM 2 and sets state to -10.
		if (needToCheck) {
			needToCheck = false;		
			if (!saveData.buyRA) {
				saveData.buyRA = inAppManager.HasPurchase(productId[3]);
			}
			Debug.Log("abc");
			soundPlayer.playBGM(2);
			state = -10;
		} else {
			loading = false;
			// When the game is not paused, the store panel is shown. When Time.timeScale is zero,
			// the ad-removal confirmation box with the price is opened instead.
			if (Time.timeScale!=0) {
				showIAP = true;
			} else {
				startConfiBox("Purchase ads removal for\n"+hargaRA+"\nand get 2x coins FOREVER!");
			}
		}
	}
	
	/// <summary>
	/// During the one-time check, a listing failure still resumes the music and sets state to -10.
	/// Otherwise it ends loading and shows a network error popup.
	/// </summary>
	private void OnIAPListingsFailed(string error_string){
		if (needToCheck) {
			needToCheck = false;		
			soundPlayer.playBGM(2);
			state = -10;
		} else {
			loading = false;
			showPopUp = true;
			textPopUp.Text = "Network Error!";
		}
	}
	
}
