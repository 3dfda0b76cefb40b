/*
 * Builds every widget the game's GUI screens use: the main menu bar, the result notes with their
 * stickers, the leaderboard header, character selection, settings, credits, the purchase page, the
 * pop-ups, the countdown label and the wheel effect images. Each widget takes its style from one
 * GUISkin loaded from Resources and a Rect on a fixed 480 by 800 layout, and most are added to a
 * GContainer or GBox. Widgets that must not draw at first get Visible set to false here. The
 * method reads unlockTako, takoActive, saveData and hargaRA, so those must be set before it runs.
 */
using UnityEngine;

public partial class AddingBox : MonoBehaviour {
	void InitGUI() {
		// Full-screen boxes below are 480 by 800, which sets the layout size. posNotes has y -632
		// and height 632, so its bottom edge sits at y 0 and the notes panel starts wholly above
		// the visible area. posBoxBawah and posBtnMenu start at y 800, just below the bottom edge.
		posShowPage = new Rect(10.0f, 73.0f, 460.0f, 727.0f);
		posNotes = new Rect(40.0f, -632.0f, 400.0f, 632.0f);
		posLabelJump = new Rect(0, 845.0f, 100f, 50f);
		posLabelCoin = new Rect(380.0f, 845.0f, 100f, 50f);
		posBoxBawah = new Rect(0.0f, 800.0f, 480f, 100f);
		posBtnMenu = new Rect(0.0f, 800.0f, 480f, 320f);
		// posMenuBtn and btnMenu hold exactly five slots, filled at indexes 0 to 4 below. Adding a
		// sixth menu button means raising both sizes.
		posMenuBtn = new Rect[5];
		btnMenu = new NewButton[5];
		posListScoreboard = new Rect(20.0f, 250f, 440f, 632.0f);
		
		// Every GetStyle call below reads from this one skin, so it has to load before any widget
		// is built.
		guiskin = Resources.Load <GUISkin>("GUI Skin");
		
		lHighest = new GLabel("10", guiskin.GetStyle("labelHighest"));
		lCoin = new GLabel("1000", guiskin.GetStyle("labelCoins"));
		
		// Both top labels are 480 wide and sit 220 units either side of x 0, so they mirror each
		// other left and right.
		posLHighest = new Rect(-220f, 0f, 480f, 100f);
		posLCoin = new Rect(220f, 0f, 480f, 100f);
		lHighest.SetBounding(posLHighest);
		lCoin.SetBounding(posLCoin);

		listScoreboard = new GContainer();
		btn2Menu = new GContainer();
		btn2Menu.SetBounding(posBtnMenu);
		
		btnPlay = new NewButton("",guiskin.GetStyle("Button Play")); 
        btnPlay.SetBounding(new Rect(140.0f, 0f, 200f,200f)); 
        btnPlay.SetOnPressed(btnPlayClick);
        btn2Menu.Add(btnPlay);
		

		// The five menu buttons are 80 wide and step 93 units in x, from 12 to 384, so the last
		// one ends at 464, inside the 480 width. Each button has its own click handler.
		btnMenu[0] = new NewButton("",guiskin.GetStyle("BtnSettings"));
		posMenuBtn[0] = new Rect(12.0f, 334f, 80f,66f);
        btnMenu[0].SetBounding(posMenuBtn[0]); 
        btnMenu[0].SetOnPressed(btnSettingClick);
        btn2Menu.Add(btnMenu[0]);
		
		btnMenu[1] = new NewButton("",guiskin.GetStyle("BtnBox")); 
		posMenuBtn[1] = new Rect(105.0f, 334f, 80f,66f);
        btnMenu[1].SetBounding(posMenuBtn[1]); 
        btnMenu[1].SetOnPressed(btnBoxClick);
        btn2Menu.Add(btnMenu[1]);
		
		btnMenu[2] = new NewButton("",guiskin.GetStyle("BtnChar")); 
		posMenuBtn[2] = new Rect(198.0f, 334f, 80f,66f);
        btnMenu[2].SetBounding(posMenuBtn[2]); 
        btnMenu[2].SetOnPressed(btnTakoSelectionClick);
        btn2Menu.Add(btnMenu[2]);
		
		btnMenu[3] = new NewButton("",guiskin.GetStyle("BtnLeaderboard")); 
		posMenuBtn[3] = new Rect(291.0f, 334f, 80f,66f);
        btnMenu[3].SetBounding(posMenuBtn[3]); 
        btnMenu[3].SetOnPressed(btnLeaderboardClick);
        btn2Menu.Add(btnMenu[3]);
		
		btnMenu[4] = new NewButton("",guiskin.GetStyle("BtnAbout")); 
		posMenuBtn[4] = new Rect(384.0f, 334f, 80f,66f);
        btnMenu[4].SetBounding(posMenuBtn[4]); 
        btnMenu[4].SetOnPressed(btnAboutClick);
        btn2Menu.Add(btnMenu[4]);
		
		// screenPause and shadeHitam cover the whole 480 by 800 area. The two bottom boxes share
		// one rect at y 700, so only the drawing code decides which of them appears.
		screenPause = new GBox(string.Empty , guiskin.GetStyle("screenPause"));
		screenPause.SetBounding(new Rect(0.0f, 0.0f, 480f,800f));
		
		boxBawahIjo = new GBox(string.Empty , guiskin.GetStyle("ScoreBoxIjo"));
		boxBawahIjo.SetBounding(new Rect(0.0f, 700.0f, 480f,100f));
		
		boxBawahBiru = new GBox(string.Empty , guiskin.GetStyle("ScoreBoxBiru"));
		boxBawahBiru.SetBounding(new Rect(0.0f, 700.0f, 480f,100f));
		
		shadeHitam = new GBox(string.Empty , guiskin.GetStyle("ShadeHitam"));
		shadeHitam.SetBounding(new Rect(0.0f, 0.0f, 480f,800f));

		// notes is the parent of every sticker and result label below, so they are placed and
		// drawn through it.
		notes = new GBox(string.Empty, guiskin.GetStyle("Notes"));
		notes.SetBounding(posNotes);
		
		haveYou = new GLabel(string.Empty, guiskin.GetStyle("HaveYou"));
		haveYou.SetBounding(new Rect(80f, 380, 259f, 112f));
		notes.Add(haveYou);
		
		jump2 = new GLabel(string.Empty, guiskin.GetStyle("Jumped??"));
		jump2.SetBounding(new Rect(80f, 450, 301f, 83f));
		notes.Add(jump2);	
		
		// Labels and images take turns between two slots: 140,440 sized 257 by 82, and 180,280
		// sized 221 by 189. Each item therefore overlaps the others in its slot.
		balon = new GLabel(string.Empty, guiskin.GetStyle("Balon"));
		balon.SetBounding(new Rect(180f, 280, 221f, 189f));
		notes.Add(balon);
		
		cheerful = new GLabel(string.Empty, guiskin.GetStyle("Cheerful"));
		cheerful.SetBounding(new Rect(140f, 440, 257f, 82f));
		notes.Add(cheerful);
		
		jump = new GLabel(string.Empty, guiskin.GetStyle("Jump!!"));
		jump.SetBounding(new Rect(160f, 500, 210f, 69f));
		notes.Add(jump);
		
		// The texture is cast straight from Resources.Load. A missing asset gives a null texture
		// here rather than an error.
		Texture textureSweet = (Texture)Resources.Load("StickerNotes/sweet");
		sweet = new GImage(textureSweet);
		sweet.SetBounding(new Rect(140f, 440, 257f, 82f));
		notes.Add(sweet);
		
		Texture textureCandy = (Texture)Resources.Load("StickerNotes/permen");
		candy = new GImage(textureCandy);
		candy.SetBounding(new Rect(180f, 280, 221f, 189f));
		notes.Add(candy);
		
		Texture textureBeautiful = (Texture)Resources.Load("StickerNotes/beautifull");
		beautiful = new GImage(textureBeautiful);
		beautiful.SetBounding(new Rect(140f, 440, 257f, 82f));
		notes.Add(beautiful);
		
		Texture textureFlower = (Texture)Resources.Load("StickerNotes/bunga");
		flower = new GImage(textureFlower);
		flower.SetBounding(new Rect(180f, 280, 221f, 189f));
		notes.Add(flower);
		
		Texture textureFull = (Texture)Resources.Load("StickerNotes/full");
		full = new GImage(textureFull);
		full.SetBounding(new Rect(140f, 440, 257f, 82f));
		notes.Add(full);
		
		Texture textureMcD = (Texture)Resources.Load("StickerNotes/burger");
		mcd = new GImage(textureMcD);
		mcd.SetBounding(new Rect(180f, 280, 221f, 189f));
		notes.Add(mcd);
		
		Texture textureAwesome = (Texture)Resources.Load("StickerNotes/awesome");
		awesome = new GImage(textureAwesome);
		awesome.SetBounding(new Rect(140f, 440, 257f, 82f));
		notes.Add(awesome);
		
		Texture textureTako = (Texture)Resources.Load("StickerNotes/tako 1");
		takoTrophy = new GImage(textureTako);
		takoTrophy.SetBounding(new Rect(180f, 280, 221f, 189f));
		notes.Add(takoTrophy);
		
		// The high-score image and every sticker start hidden, so none of them draws until its
		// Visible is set true.
		iHighScore = createImage("high_score", new Rect(20f, 500.0f, 152f, 156f));
		iHighScore.Visible = false;
		full.Visible = false;
		mcd.Visible = false;
		awesome.Visible = false;
		takoTrophy.Visible = false;
		flower.Visible = false;
		beautiful.Visible = false;
		haveYou.Visible = false;
		jump2.Visible = false;
		candy.Visible = false;
		sweet.Visible = false;
		cheerful.Visible = false;
		balon.Visible = false;
		jump.Visible = false;
		
		// labelResult is a local, so after this point it can be reached only through notes.
		GLabel labelResult = new GLabel("RESULT", guiskin.GetStyle("LabelBesarTengah"));
		labelResult.SetBounding(new Rect(60f, 95f, 320f, 50f));
		notes.Add(labelResult);
		
		notes.Add(createImage("garis", new Rect(17, 145f, 366f, 31f)));

		//Hasil Akhir
		
		labelHasil = new GLabel[3,2];
		
		// labelHasil has one row per result (JUMP, COIN, SCORE). The name label is in column 0 and
		// the value label in column 1.
		GLabel labelNamaJump = new GLabel("JUMP", guiskin.GetStyle("labelNamaL"));
		labelNamaJump.SetBounding(new Rect(80f, 200f, 320f, 50f));
		notes.Add(labelNamaJump);
		GLabel labelNamaCoin = new GLabel("COIN", guiskin.GetStyle("labelNamaL"));
		labelNamaCoin.SetBounding(new Rect(80f, 260f, 320f, 50f));
		notes.Add(labelNamaCoin);
		GLabel labelNamaScore = new GLabel("SCORE", guiskin.GetStyle("labelNamaL"));
		labelNamaScore.SetBounding(new Rect(80f, 320f, 320f, 50f));
		notes.Add(labelNamaScore);
		
		// Each value label shares its name row's y (200, 260 or 320) and the same x of 80. Only
		// the width, 260 against 320, and the style tell them apart.
		angkaJump = new GLabel("0", guiskin.GetStyle("labelScoreL"));
		angkaJump.SetBounding(new Rect(80f, 200f, 260f, 50f));
		notes.Add(angkaJump);
		angkaCoins = new GLabel("0", guiskin.GetStyle("labelScoreL"));
		angkaCoins.SetBounding(new Rect(80f, 260f, 260f, 50f));
		notes.Add(angkaCoins);
		
		labelAngka0 = new GLabel("0", guiskin.GetStyle("labelScoreL"));
		labelAngka0.SetBounding(new Rect(80f, 320f, 260f, 50f));
		notes.Add(labelAngka0);
		
		// angkaScore sits below the rows at y 420, not on the SCORE row at 320 where labelAngka0
		// is.
		angkaScore = new GLabel("0", guiskin.GetStyle("LabelScore"));
		angkaScore.SetBounding(new Rect(30f, 420, 200f, 50f));
		notes.Add(angkaScore);
		
		// textX2 and scoreX2 both sit on the COIN row at y 260, over angkaCoins.
		textX2 = createLabel("X2", new Rect(80f,260f,100f,50f), guiskin.GetStyle("textBiru"));
		notes.Add(textX2);
		
		scoreX2 = createLabel("0", new Rect(80f, 260f, 260f, 50f), guiskin.GetStyle("textBiru"));
		notes.Add(scoreX2);
		
		// Row 2 holds angkaScore, not labelAngka0. So any loop over labelHasil acts on the label
		// at y 420 for the score.
		labelHasil[0,0] = labelNamaJump;
		labelHasil[0,1] = angkaJump;
		
		labelHasil[1,0] = labelNamaCoin;
		labelHasil[1,1] = angkaCoins;
		
		labelHasil[2,0] = labelNamaScore;
		labelHasil[2,1] = angkaScore;
		
		labelAngka0.Visible= false;
		textX2.Visible = false;
		scoreX2.Visible = false;
		
		// labelShown starts at 0 while all three rows of labelHasil start hidden.
		labelShown = 0;
		for(int i=0; i<3; i++)
		{
			labelHasil[i,0].Visible = false;
			labelHasil[i,1].Visible = false;
		}
		
		//Halaman Leaderboard
		
		atasNotes = new GBox("Leaderboard" , guiskin.GetStyle("AtasanNote"));
		// The leaderboard header spans y 15 to 240, and the pages below start at y 250, just under
		// it.
		posAtasPage = new Rect(10.0f, 15f, 460f, 225f);
		atasNotes.SetBounding(posAtasPage);
		
		// Called once atasNotes has its bounds. Fields assigned further down in this method are
		// not yet set when it runs.
		updateIsiBoxPage();
		
//		Create the page container
		posHalamanGantiTako = new Rect(20f, 250f, 440, 2560f);
		// Each of the eight entries takes a 320-unit band, so the height is 8 times 320, which is
		// 2560. Entry 3, for example, starts at y 960 and its buttons sit at 1160.
		halamanGantiTako = new GContainer();
		halamanGantiTako.SetBounding(posHalamanGantiTako);
		
		// These four arrays, arrFunction and the eight-slot arrays below share index positions.
		// The loop runs to sNameRef.Length, so all of them must keep a length of 8.
		string[] sTypeRef = new string[8] {"tako", "pinat", "seri","justin","rock","damegg","naga","ovo"};
		string[] sNameRef = new string[8] {"tako name", "pinat name","tarra","jasteen","towa","boredom","ranger","ovo name"};
		string[] sDescRef = new string[8] {"double coin after 10th jump","slow down the falling box","triple coin after 15th jump", "box falls in the same place twice","two adjacent empty boxes forever","easy start!","double life and double coin from start","slow down the falling box and triple coin from start"};
		string[] sConditionRef = new string[8] {"","by rating","2500 coins","3750 coins","6250 coins","like fb","7500 coins","10000 coins"};
		
		ketUnlockTako = new GLabel[8];
		btnTakoSelection = new NewButton[8];
		btnSelectTako = new NewButton[8];
		textSelected = new GImage[8];
		
		// Entry i gets handler setTipeTako{i}, in the same order as the reference arrays.
		NewButton.OnButtonPressed [] arrFunction =
		new NewButton.OnButtonPressed [] {setTipeTako0,setTipeTako1,setTipeTako2,setTipeTako3, setTipeTako4,setTipeTako5,setTipeTako6,setTipeTako7 };
		
		for(int i=0; i<sNameRef.Length; i++)
		{
			
			// The name image loads from sNameRef and goes in the right-hand column at x 185. Its
			// width and height are read at once, so the asset must exist.
			Texture tex = (Texture)Resources.Load("TakoSelection/"+sNameRef[i]);
			GImage gi = new GImage(tex);
			gi.SetBounding(new Rect(185f, i*320,tex.width,
			tex.height));
			halamanGantiTako.Add(gi);
			
			// The variable tex is reused for the sTypeRef image in the left column at x 20, with
			// the same band y.
			tex = (Texture)Resources.Load("TakoSelection/"+sTypeRef[i]);
			gi = new GImage(tex);
			gi.SetBounding(new Rect(20, i*320,tex.width,
			tex.height));
			halamanGantiTako.Add(gi);
			
			GLabel gl = new GLabel(sDescRef[i],guiskin.GetStyle("textKiri"));
			gl.SetBounding(new Rect(185, i*320+80, 220f, 120f));
			halamanGantiTako.Add(gl);
			
			// Entry 5 places its controls 20 units higher than the others. The buttons sit at 180
			// instead of 200, the condition text at 246 instead of 266 and the selected image at
			// 160 instead of 180; everything else matches.
			if(i==5)
			{
				
				btnTakoSelection[i] = new NewButton(string.Empty,guiskin.GetStyle("btnUnlock"));
				btnTakoSelection[i].SetBounding(new Rect(250, i*320+180, 167f, 66f));
				// An entry's unlock and select buttons are stacked on the same rect and share one
				// handler from arrFunction. The visibility set after this branch decides which one
				// shows.
				btnTakoSelection[i].SetOnPressed(arrFunction[i]);
				halamanGantiTako.Add(btnTakoSelection[i]);
							
				ketUnlockTako[i] = new GLabel(sConditionRef[i],guiskin.GetStyle("textTengah"));
				ketUnlockTako[i].SetBounding(new Rect(250f, i*320+246, 167f, 40));
				halamanGantiTako.Add(ketUnlockTako[i]);
				
				btnSelectTako[i] = new NewButton(string.Empty,guiskin.GetStyle("btnSelect"));
				btnSelectTako[i].SetBounding(new Rect(250, i*320+180, 167f, 66f));
				btnSelectTako[i].SetOnPressed(arrFunction[i]);
				halamanGantiTako.Add(btnSelectTako[i]);
				
				tex = (Texture)Resources.Load("Button/selected");
				textSelected[i] = new GImage(tex);
				textSelected[i].SetBounding(new Rect(150f, i*320+160, tex.width,tex.height));
				halamanGantiTako.Add(textSelected[i]);
				textSelected[i].Visible = false;
				
			}else{
				btnTakoSelection[i] = new NewButton(string.Empty,guiskin.GetStyle("btnUnlock"));
				btnTakoSelection[i].SetBounding(new Rect(250, i*320+200, 167f, 66f));
				btnTakoSelection[i].SetOnPressed(arrFunction[i]);
				halamanGantiTako.Add(btnTakoSelection[i]);
							
				ketUnlockTako[i] = new GLabel(sConditionRef[i],guiskin.GetStyle("textTengah"));
				ketUnlockTako[i].SetBounding(new Rect(250f, i*320+266, 167f, 40));
				halamanGantiTako.Add(ketUnlockTako[i]);
				
				btnSelectTako[i] = new NewButton(string.Empty,guiskin.GetStyle("btnSelect"));
				btnSelectTako[i].SetBounding(new Rect(250, i*320+200, 167f, 66f));
				btnSelectTako[i].SetOnPressed(arrFunction[i]);
				halamanGantiTako.Add(btnSelectTako[i]);
				
				tex = (Texture)Resources.Load("Button/selected");
				textSelected[i] = new GImage(tex);
				textSelected[i].SetBounding(new Rect(150f, i*320+180, tex.width,tex.height));
				halamanGantiTako.Add(textSelected[i]);
				textSelected[i].Visible = false;
			}
			
			// An unlocked entry keeps only its select button. A locked entry keeps the unlock
			// button and its condition text. unlockTako needs at least eight entries.
			if(unlockTako[i])
			{
				
				btnTakoSelection[i].Visible = false;
				ketUnlockTako[i].Visible = false;
			}else{
				btnSelectTako[i].Visible = false;
			}
		}
		// takoActive must be 0 to 7. That entry shows the selected image and hides its select
		// button; if the entry is locked, its unlock button stays visible.
		textSelected[takoActive].Visible = true;
		btnSelectTako[takoActive].Visible = false;
		settingsPage = new GContainer();
		// Settings controls use y from 40 to about 480, inside this 550-tall page.
		posSettingsPage = new Rect(20f, 250f, 440, 550f);
		settingsPage.SetBounding(posSettingsPage);
		
		
		
		NewButton btnBGM  = new NewButton("",guiskin.GetStyle("btnBGM"));
		btnBGM.SetBounding(new Rect(60f, 40f, 80f,66f));
		btnBGM.SetOnPressed(btnBGMClick);
		settingsPage.Add(btnBGM);
		
		
		NewButton btnSFX = new NewButton("",guiskin.GetStyle("btnSFX"));
		btnSFX.SetBounding(new Rect(60f, 150f, 80f,66f));
		btnSFX.SetOnPressed(btnSFXClick);
		settingsPage.Add(btnSFX);
		
		labelBGM = new GLabel("Sounds: On", guiskin.GetStyle("LabelKiri"));
		labelBGM.SetBounding(new Rect(160f, 40, 160f, 50f));
		labelSFX = new GLabel("Sfx: On", guiskin.GetStyle("LabelKiri"));
		labelSFX.SetBounding(new Rect(160f, 150f, 160f, 50f));
		
		settingsPage.Add(labelBGM);
		settingsPage.Add(labelSFX);
		
		// Both checkbox buttons sit on the same rect and call checkBoxMethod. saveData.nightMode
		// decides which one is visible, so exactly one draws.
		checkBox = new NewButton("",guiskin.GetStyle("btnCheckBox"));
		checkBox.SetBounding(new Rect(60f, 260f, 80f,66f));
		checkBox.SetOnPressed(checkBoxMethod);
		checkBoxChecked = new NewButton("",guiskin.GetStyle("btnCheckBoxClicked"));
		checkBoxChecked.SetBounding(new Rect(60f, 260f, 80f,66f));
		checkBoxChecked.SetOnPressed(checkBoxMethod);
		
		GLabel labelNightMode = createLabel("Night Mode", new Rect(160f, 260f, 240f, 50f), guiskin.GetStyle("LabelKiri"));
		
		if(saveData.nightMode == true)
		{
			checkBox.Visible = false;
			checkBoxChecked.Visible = true;
		}else
		{
			checkBoxChecked.Visible = false;
			checkBox.Visible = true;
		}
		settingsPage.Add(checkBox);
		settingsPage.Add(checkBoxChecked);
		settingsPage.Add(labelNightMode);
		
		// The remove-ads button and price label are built only while buyRA is false. Otherwise
		// labelHargaSettings is not assigned here, so code that reads it must allow for that.
		if(saveData.buyRA == false)
		{
			NewButton btnRemoveAdSettings  = new NewButton("",guiskin.GetStyle("btnRemoveAds"));
			btnRemoveAdSettings.SetBounding(new Rect(157f, 370f, 167f,66f));
			btnRemoveAdSettings.SetOnPressed(removeAds);
			settingsPage.Add(btnRemoveAdSettings);
			// Prepending an empty string turns hargaRA into its text form for the label.
			labelHargaSettings = createLabel(""+hargaRA, new Rect(20f, 440, 440f, 40f), guiskin.GetStyle("textTengah"));
			settingsPage.Add(labelHargaSettings);
		}
		
		
		aboutPage = new GContainer();
		// The credits block appears twice, the second copy shifted 1000 units down. Its last label
		// at y 1800, 50 tall, ends exactly at the page height of 1850.
		posCreditsPage = new Rect(20f, 250f, 440, 1850f);
		aboutPage.SetBounding(posCreditsPage);
		// These credit labels and the logo are locals, reachable only through aboutPage.
		aboutPage.Add(createLabel("Project Manager & Game Design",new Rect(0,0,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Sam Carter",new Rect(0,50,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Programmer",new Rect(0,130,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Lee Jordan,",new Rect(0,180,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Kim Parker",new Rect(0,230,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Artist",new Rect(0,310,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Robin Hale",new Rect(0,360,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Background Music by",new Rect(0,440,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Jamie Stone",new Rect(0,490,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Developed and Published by:",new Rect(0,570,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createImage("Logo Own Games 200px",new Rect(120,620,200f,172f)));
		aboutPage.Add(createLabel("(c) Example Studio - 2014",new Rect(0,800,440,50), guiskin.GetStyle("textCredits")));
		
		//Repeated
		aboutPage.Add(createLabel("Project Manager & Game Design",new Rect(0,1000,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Sam Carter",new Rect(0,1050,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Programmer",new Rect(0,1130,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Lee Jordan,",new Rect(0,1180,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Kim Parker",new Rect(0,1230,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Artist",new Rect(0,1310,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Robin Hale",new Rect(0,1360,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Background Music by",new Rect(0,1440,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createLabel("Jamie Stone",new Rect(0,1490,440,50), guiskin.GetStyle("label")));
		aboutPage.Add(createLabel("Developed and Published by:",new Rect(0,1570,440,50), guiskin.GetStyle("textCredits")));
		aboutPage.Add(createImage("Logo Own Games 200px",new Rect(120,1620,200f,172f)));
		aboutPage.Add(createLabel("(c) Example Studio - 2014",new Rect(0,1800,440,50), guiskin.GetStyle("textCredits")));
	
		// This bar spans y 714 to 780, inside the 800 height.
		posBtnBawahCredits = new Rect(0,714,480f,66);
		btnBawahCredits = new GContainer();
		btnBawahCredits.SetBounding(posBtnBawahCredits);
						
		btnFb = new NewButton(string.Empty,guiskin.GetStyle("btnFB"));
		btnTwit = new NewButton(string.Empty,guiskin.GetStyle("btnTwit"));
		btnOwn = new NewButton(string.Empty,guiskin.GetStyle("btnOwn"));
		
		// The three buttons are 80 wide and start 120 apart, at x 80, 200 and 320. All of them
		// call the same openLink handler.
		btnFb.SetBounding(new Rect(80,0,80f,66f));
		btnTwit.SetBounding(new Rect(200,0,80f,66f));
		btnOwn.SetBounding(new Rect(320,0,80f,66f));
		
		btnFb.SetOnPressed(openLink);
		btnTwit.SetOnPressed(openLink);
		btnOwn.SetOnPressed(openLink);
		
		btnBawahCredits.Add(btnFb);
		btnBawahCredits.Add(btnTwit);
		btnBawahCredits.Add(btnOwn);
		
		// The result screen's bottom row is the menu button at x 35, submit at 157 and retry at
		// 366, all at y 700. Submit is 167 wide, so its centre is near 240.
		posBtnRetry = new Rect(366.0f, 700.0f, 80f,66f);
		btnRetry = new NewButton(string.Empty,guiskin.GetStyle("BtnRetry")); 
		btnRetry.SetBounding(posBtnRetry);
		btnRetry.SetOnPressed(restartGame);
		
		btnSubmit = new NewButton(string.Empty,guiskin.GetStyle("btnSubmit")); 
		btnBackMenu = new NewButton(string.Empty,guiskin.GetStyle("btnMenu")); 
		
		btnBackMenu.SetBounding(new Rect(35f, 700.0f, 80f,66)); 
		btnSubmit.SetBounding(new Rect(157f, 700.0f, 167f,66));
		btnBackMenu.SetOnPressed(backToMenu);
		btnSubmit.SetOnPressed(doSubmitScore);
		// confiBox pairs a close button with a remove-ads button and starts hidden through
		// showConfiBox.
		confiBox = new GBox(string.Empty, guiskin.GetStyle("popUpBoxGambar"));
		confiBox.SetBounding(new Rect(40f, 197f,400,406));
		
		textConfiBox = new GLabel(string.Empty, guiskin.GetStyle("textTengah"));
		textConfiBox.SetBounding(new Rect(20f, 103f,360f,177f));
		confiBox.Add(textConfiBox);
		NewButton btnX = new NewButton(string.Empty,guiskin.GetStyle("btnX"));
		btnX.SetBounding(new Rect(40f,240f,80f,66f));
		btnX.SetOnPressed(closeAdRemoval);
		confiBox.Add(btnX);
		
		// btnX is reused for the second button; each button is added to confiBox before the
		// variable changes.
		btnX = new NewButton(string.Empty,guiskin.GetStyle("btnRemoveAds"));
		btnX.SetBounding(new Rect(197f,240f,167f,66f));
		btnX.SetOnPressed(removeAds);
		confiBox.Add(btnX);
		
		showConfiBox = false;
		
		// popUpBox shares confiBox's rect and text layout, so the two pop-ups cover the same area.
		popUpBox = new GBox(string.Empty, guiskin.GetStyle("popUpBoxGambar"));
		popUpBox.SetBounding(new Rect(40f, 197f,400,406));
		
		textPopUp = new GLabel(string.Empty, guiskin.GetStyle("textTengah"));
		textPopUp.SetBounding(new Rect(20f, 103f,360f,177f));
		popUpBox.Add(textPopUp);
			
		// btnOK takes two styles, btnOKN and btnOKA, unlike the single-style buttons elsewhere.
		NewButton btnOK = new NewButton(string.Empty,guiskin.GetStyle("btnOKN"),guiskin.GetStyle("btnOKA"));
		btnOK.SetBounding(new Rect(180f,280f,80f,66f));
		btnOK.SetOnPressed(popUpOK);
		
		popUpBox.Add(btnOK);
		
		showPopUp = false;
		
		/*
		 * Adding Labeled Text 3,2,1
		 */
		
		angkaDisplay = new GLabel(string.Empty ,guiskin.GetStyle("labelCounter"));
		// The counter label is 300 tall at y -300, so it starts just above the top edge.
		posLabelCounter = new Rect(0.0f, -300.0f, 480f,300f);
		angkaDisplay.SetBounding(posLabelCounter);
		
		/*
		 * Adding IAP
		 */
		halamanIAP = new GContainer();
		// Purchase items are laid out below the textIAP header inside this 1080-tall page.
		posHalamanIAP = new Rect(50f,250f, 440f,1080f);
		halamanIAP.SetBounding(posHalamanIAP);
		
		lHargaSack = new GLabel(string.Empty, guiskin.GetStyle("textKiri"));
		lHargaBag = new GLabel(string.Empty, guiskin.GetStyle("textKiri"));
		lHargaChest = new GLabel(string.Empty, guiskin.GetStyle("textKiri"));
		
		textIAP = createLabel(string.Empty, new Rect(0f,0f,440f,200f), guiskin.GetStyle("textTengah"));
		halamanIAP.Add(textIAP);
		
		// lHargaRef holds the same three price labels as the fields, so setting bounds through the
		// array places the fields.
		GLabel[] lHargaRef = new GLabel[3];
		
		lHargaRef[0] = lHargaSack;
		lHargaRef[1] = lHargaBag;
		lHargaRef[2] = lHargaChest;
		
		// sItem, sJumlah, sIsi, arrBuyFunction and lHargaRef share index positions, one per item.
		string[] sItem = new string[3] {"sack","box","chest"};
		string[] sJumlah = new string[3] {"Sack of Coins","Bag of Coins","Chest of coins"};
		string[] sIsi = new string[3] {"Get 10000 coins! You can get Tarra or Jasteen!","Get 25000 coins! Unlock Tarra, Towa, and Jasteen now!", "Get 50000 coins! You are RICH!!"};
		
		NewButton.OnButtonPressed [] arrBuyFunction =
		new NewButton.OnButtonPressed [] {btnBuyIAP1,btnBuyIAP2,btnBuyIAP3};
		
		
		// Each item takes a 300-unit band after the 200-unit textIAP header. For i = 2, the name
		// sits at y 800, the image at 860, and the buy button and price at 1000, ending at 1066
		// inside the 1080 page.
		for(int i=0; i<3; i++)
		{
			Texture texChest = (Texture)Resources.Load("IAP/"+sItem[i]);
			GImage iChest = new GImage(texChest);
			GLabel textItemName = new GLabel(sJumlah[i],guiskin.GetStyle("label"));
			textItemName.SetBounding(new Rect(0f, i*300+200,440f, 40.0f));
			iChest.SetBounding(new Rect(40f,i*300+260,125f,125f));
			GLabel textIsi1 = new GLabel(sIsi[i],guiskin.GetStyle("textKiri"));
			textIsi1.SetBounding(new Rect(190f,i*300+260,240f,125f));
					
			NewButton btnBuyChest = new NewButton(string.Empty,guiskin.GetStyle("btnBuy"));
			btnBuyChest.SetOnPressed(arrBuyFunction[i]);
			btnBuyChest.SetBounding(new Rect(250f,i*300+400,167f,66f));
			// Each price label shares its buy button's y, on the left at x 40. It is created with
			// empty text.
			lHargaRef[i].SetBounding(new Rect(40f,i*300+400,200f,40f));
		
			halamanIAP.Add(iChest);
			halamanIAP.Add(textItemName);
			halamanIAP.Add(textIsi1);
			halamanIAP.Add(btnBuyChest);
			halamanIAP.Add(lHargaRef[i]);	
		}
			
			
			
		showIAP = false;
		
		
		
		// popUpSubmit has the same size and text layout as the other pop-ups and starts hidden
		// through showPopUpSubmit.
		popUpSubmit = new GBox(string.Empty, guiskin.GetStyle("popUpBoxGambar"));
		popUpSubmit.SetBounding(new Rect(40f, 197f,400,406));
		
		popUpSubmitText = new GLabel(string.Empty, guiskin.GetStyle("textTengah"));
		popUpSubmitText.SetBounding(new Rect(20f, 103f,360f,177f));
		popUpSubmit.Add(popUpSubmitText);
			
		NewButton btnOKSubmit = new NewButton(string.Empty,guiskin.GetStyle("btnOKN"),guiskin.GetStyle("btnOKA"));
		btnOKSubmit.SetBounding(new Rect(100f,280f,80f,66f));
		btnOKSubmit.SetOnPressed(popUpOKSubmit);
		popUpSubmit.Add(btnOKSubmit);
		
		// This button reuses the main menu's btnLeaderboardClick, so both open the same view.
		NewButton btnListSubmit = new NewButton(string.Empty,guiskin.GetStyle("btnLeaderboard"));
		btnListSubmit.SetBounding(new Rect(220f,280f,80f,66f));
		btnListSubmit.SetOnPressed(btnLeaderboardClick);
		popUpSubmit.Add(btnListSubmit);
		
		showPopUpSubmit = false;
		
		
		// Adding feris wheel
		posWheelItem = new Rect[4];
		
		// All four wheel rects centre on x 240 and y 300. For example, item 3 gives 78 plus 323/2,
		// about 240, and 116 plus 368/2, which is 300; items 0 to 2 give 106 plus 134 and 166 plus
		// 134.
		posWheelItem[0] = new Rect(106f,166f,268f,268);
		posWheelItem[1] = new Rect(106f,166f,268f,268);
		posWheelItem[2] = new Rect(106f,166f,268f,268);
		posWheelItem[3] = new Rect(78f,116f,323f,368);
		
		wheelItem = new GImage[4];
		
		wheelItem[0] = createImage("feris wheel/efek item feris wheel/coin +5", posWheelItem[0]);
		wheelItem[1] = createImage("feris wheel/efek item feris wheel/coin +10", posWheelItem[1]);
		wheelItem[2] = createImage("feris wheel/efek item feris wheel/coin x2", posWheelItem[2]);
		wheelItem[3] = createImage("feris wheel/efek item feris wheel/princess 1", posWheelItem[3]);
		
		popUpWheelItem = new GBox(string.Empty, guiskin.GetStyle("pwof"));
		posPopWheel = new Rect(40f, 500f, 400f, 247f);
		popUpWheelItem.SetBounding(posPopWheel);
		
		// Both images cover the full 480 by 800 area.
		transisiPutih = createImage("layarputih",new Rect(0f, 0f, 480f, 800f));
		itemGUI = createImage("layarhitam",new Rect(0f, 0f, 480f, 800f));

	}
}
