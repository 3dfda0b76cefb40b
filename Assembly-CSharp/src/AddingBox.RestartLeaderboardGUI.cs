/*
 * Resets a round, draws the menu, game-over and page GUI, and runs the Facebook login, leaderboard
 * and score requests for the AddingBox component. doRestart puts the camera, background, boxes and
 * Tako back to their start values and enters state 7. restartGame calls doRestart directly or
 * takes the ad path instead. Each Facebook coroutine sets IsRequesting, starts a call, and polls
 * once per frame until a callback clears the flag, then reads Leaderboard or IsSuccess. OnGUI
 * picks what to draw each frame from state, showIAP and the overlay flags, while setCam scrolls
 * the camera and recycles clouds and decorations that fall 3 units below it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Random = UnityEngine.Random;

public partial class AddingBox : MonoBehaviour {

	/// <summary>
	/// Only sets fields and moves objects; nothing here is destroyed or created, so the same boxes,
	/// clouds and decorations are reused every round.
	/// </summary>
	private void doRestart () {
		// initialisasi game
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
		// OnGUI's state 6 branch fades the dark shade in from this value, so clearing it restarts
		// that fade from fully transparent.
		transparentShade = 0f;

		counterJump = 0;
		nCoin = 0;
		posBoxBay = 0.45f;
		opacity = 0.5f;
		// setCam adds every camera step to plusCam, so it restarts from this base; for example
		// ortoSize 5 and cameraGap 1 give 7.
		plusCam = ortoSize + 3 - cameraGap;
		ctPembuat = 0;


		// Game speed returns to 1, and the music pitch is matched to it before any sound plays.
		timeGame = 1f;
		counterMusic = 0;

		GetComponent<SoundManager>().changePitch(timeGame);

		Vector3 tempSat = Camera.main.GetComponent<Transform>().position;
		tempSat.y = 2f;
		Camera.main.GetComponent<Transform>().position = tempSat;

		// setCam moves back layer i by only i/3 of each camera step, so the layers drift apart
		// during play and must each be put back to the same height.
		for (var a = 0;a < 3;a++) {
			tempSat = bgAwanBlkg[a].GetComponent<Transform>().position;
			tempSat.y = -0.55f;
			bgAwanBlkg[a].GetComponent<Transform>().position = tempSat;
		}

		tempSat = tanah.GetComponent<Transform>().position;
		tempSat.y = -5;
		tanah.GetComponent<Transform>().position = tempSat;

		gamestarted = false;
		// In OnGUI, state 7 draws the dark shade with the notes panel (and the high-score badge
		// when isHighScore is set).
		state = 7;

		soundPlayer.stopBGM();
		soundPlayer.playSFX(6);

		// The left and right bounds are set symmetrically at x = -3.5 and 3.5, both at y = 5.
		tempSat = batasKiri.GetComponent<Transform>().position;
		tempSat.x = -3.5f;
		tempSat.y = 5;
		batasKiri.GetComponent<Transform>().position = tempSat;
		tempSat = batasKanan.GetComponent<Transform>().position;
		tempSat.x = 3.5f;
		tempSat.y = 5;
		batasKanan.GetComponent<Transform>().position = tempSat;

		// Tako's start position (current x, y 0.7) is taken here but written back only after every
		// box has been parked off screen.
		tempSat = takoGameplay.GetComponent<Transform>().position;
		tempSat.y = 0.7f;

		// Every box in the 4 by 6 grid is parked at (-8, -10). Its Transform is cached on the
		// first restart, and its "Bawah" child's CollisionBawah is refreshed each time.
		Vector3 offScreen = new Vector3(-8f, -10f);
		for (var a = 0;a < 4;a++) {
			for (var b = 0;b < 6;b++) {
				if (tGameObjects[a,b] == null) {
					tGameObjects[a,b] = gameObjects[a,b].GetComponent<Transform>();
				}
				tGameObjects[a,b].position = offScreen;
				tGameObjects[a,b].Find("Bawah").gameObject.GetComponent<CollisionBawah>().refresh();
			}
		}

		boxKosong.GetComponent<Transform>().position = offScreen;
		boxKosong2.GetComponent<Transform>().position = offScreen;
		boxKosong3.GetComponent<Transform>().position = offScreen;
		gameboy.transform.position = offScreen;

		takoGameplay.GetComponent<Transform>().position = tempSat;
		takoGameplay.GetComponent<Tako>().revive();
		// Character 6 also gets its second chance restored after revive.
		if (takoActive == 6) {
			takoGameplay.GetComponent<Tako>().setBackSecondChance();
		}

		rowsCycled = false;
		notCreated = true;
		opacity = 0.3f;

		zoomOutLose = false;
		zoomOut = false;
		zoomIn = false;
		zoomInLose = false;
		// With all four zoom flags cleared, the camera size is set straight back to ortoSize
		// rather than eased.
		Camera.main.orthographicSize = ortoSize;

		// Clouds are laid out upward from a random start: each one steps x by 1 to 2 and y by 1.5
		// to 2.5, and x wraps by 6 once past 3. For example lastX 2.5 plus 1.2 gives 3.7, which
		// wraps to -2.3.
		lastX = Random.Range(-3f, 3f);
		lastY = Random.Range(3f, 6f);
		for (var a = 0;a < awan2.Length;a++) {
			// Random.Range(0,3) yields 0 to 2; on a repeat of the previous sprite the index moves
			// on by 1 or 2 modulo 3, e.g. previous 2 with offset 2 gives 1, so neighbours never
			// share a sprite.
			tempA = Random.Range(0,3);
			if (tempA == tempB) {
				tempA = (tempB+Random.Range(0,2)+1)%3;
			}
			awan2[a].GetComponent<SpriteRenderer>().sprite = gambarAwan[tempA];
			tempB = tempA;
			Vector3 tempDua = awan2[a].GetComponent<Transform>().position;
			lastX += Random.Range(1f,2f);
			lastY += Random.Range(1.5f,2.5f);
			if (lastX > 3) {
				lastX -= 6f;
			}
			tempDua.x = lastX;
			tempDua.y = lastY;
			awan2[a].GetComponent<Transform>().position = tempDua;
		}

		// Decorations use the same upward layout as the clouds, with wider steps: x by 2 to 5 and
		// y by 2 to 3.5.
		lastXBgLaen = Random.Range(-3f, 3f);
		lastYBgLaen = Random.Range(3f, 6f);
		for (var a = 0;a < bgLaen.Length;a++) {
			tempTipeBgLaen = Random.Range(0, gambarBgLaen.Length);
			if (tempTipeBgLaen == lastTipeBgLaen) {
				// On a repeat, the index is offset by 1..4 modulo the number of sprites. For
				// example, with last 1 and 5 sprites, an offset of 3 gives 4.
				tempTipeBgLaen = (lastTipeBgLaen+Random.Range(1,5))%gambarBgLaen.Length;
			}
			lastTipeBgLaen = tempTipeBgLaen;
			bgLaen[a].GetComponent<SpriteRenderer>().sprite = gambarBgLaen[tempTipeBgLaen];
			Vector3 tempDua = bgLaen[a].GetComponent<Transform>().position;
			lastXBgLaen += Random.Range(2f,5f);
			lastYBgLaen += Random.Range(2f,3.5f);
			if (lastXBgLaen > 3) {
				lastXBgLaen -= 6f;
			}
			tempDua.x = lastXBgLaen;
			tempDua.y = lastYBgLaen;
			bgLaen[a].GetComponent<Transform>().position = tempDua;
		}

		tempSat = matahari.GetComponent<Transform>().position;
		tempSat.y = 5.5f;
		matahari.GetComponent<Transform>().position = tempSat;
	}

	/// <summary>
	/// Any evolved form is reverted first, so the restart always begins with the normal character.
	/// When buyRA is set the round restarts at once; otherwise time is frozen, loading and the ad
	/// flags are raised, and vservAdFinished2 takes over.
	/// </summary>
	private void restartGame (NewButton b) {

		if (evolved) {
			changeToNormal();
		}
		if (saveData.buyRA) {
			doRestart ();
		}
		else {
			Time.timeScale = 0f;
			loading = true;
			displayingAds = true;
			soundPlayer.resetVolume();
			isRestart = true;
			vservAdFinished2();
		}
	}

	/// <summary>
	/// Loads the "kotak menu" prefab from Resources and places it 0.5 left of takoPose at height 6.
	/// menuBox is overwritten, so it only refers to the newest menu box.
	/// </summary>
	public void addBoxMenu() {
		GameObject kotakMenuStatusnya 
		= (GameObject) Instantiate(Resources.Load("kotak menu"));
		Vector3 temp = takoPose.GetComponent<Transform>().position;
		temp.x -= 0.5f;
		temp.y = 6f;
		kotakMenuStatusnya.GetComponent<Transform>().position = temp;
		menuBox = kotakMenuStatusnya;
	}

	/// <summary>
	/// Swaps the two references so takoGameplay becomes the ranger, which takes over the old
	/// object's position and lastY and starts landed. Setting stateChangeToRanger to 2 ends the
	/// white flash that OnGUI draws while it is 0.
	/// </summary>
	public void switchToRanger () {
		GameObject temp = takoGameplay;
		takoGameplay = rangerObject;
		rangerObject = temp;
		takoGameplay.SetActive(true);
		takoGameplay.transform.position = temp.transform.position;
		takoGameplay.GetComponent<Tako>().setLastY(
				temp.GetComponent<Tako>().getLastY());
		takoGameplay.GetComponent<Tako>().setMendarat();
		stateChangeToRanger = 2;
		temp.SetActive(false);
	}
	/// <summary>
	/// The mirror of switchToRanger: turnBack is called on the ranger before the swap. After the
	/// swap, rangerObject holds the ranger again and is deactivated.
	/// </summary>
	public void changeToNormal () {
		rangerObject.SetActive (true);
		takoGameplay.GetComponent<Tako>().turnBack();
		GameObject temp = takoGameplay;
		takoGameplay = rangerObject;
		rangerObject = temp;
		takoGameplay.transform.position = temp.transform.position;

		evolved = false;
		rangerObject.SetActive (false);
	}
	/// <summary>
	/// Starts the switch. stateChangeToRanger 0 makes OnGUI draw transisiPutih with alpha
	/// putihAlpha, which starts at 0 here.
	/// </summary>
	public void prepareSwitch () {
		takoGameplay.GetComponent<Tako>().setJump();
		evolved = true;
		putihAlpha = 0f;
		stateChangeToRanger = 0;
	}

	/// <summary>
	/// Starts play in state 1 and calls setReady(6) on every title text.
	/// </summary>
	private void btnPlayClick (NewButton b) {
		soundPlayer.stopBGM();
		gamestarted = true;
		state = 1;
		foreach (GameObject text in textJudul) {
			text.GetComponent<EngineJump>().setReady(6);
		}
	}
	private void btnTakoSelectionClick (NewButton b) {
		startShowPage();
		first = true;
		vyGeser = 0f;
		state = -2;
	}
	/// <summary>
	/// stateChecker 0 leaves the leaderboard page with no request in progress yet.
	/// </summary>
	private void btnLeaderboardClick (NewButton b) {
		startShowPage();
		first = true;
		vyGeser = 0f;
		state = -1;
		stateChecker = 0;
	}
	#region Facebook
	/// <summary>
	/// Only ends the wait; RequestLogin reads the outcome from FB.IsLoggedIn, not from the result.
	/// </summary>
	private void LoginCallback (FBResult result) {
		IsRequesting = false;
	}
	/// <summary>
	/// Shows loading while waiting. On success it sets udahLogin; on failure it sets stateChecker
	/// -1 and shows a pop-up with the status text.
	/// </summary>
	private IEnumerator RequestLogin () {
		status = "Login...";
		stateChecker = 1;
		loading = true;
		IsRequesting = true;
		FB.Login("email,user_games_activity,friends_games_activity,publish_actions", LoginCallback);
		
		while (IsRequesting) {
			yield return null;
		}
		loading = false;
		
		if (FB.IsLoggedIn) {
			status = "Login Success";
			udahLogin = true;
		} else {
			status = "Login Failed";
			stateChecker = -1;
			showPopUp = true;
			textPopUp.Text = status;
		}
	}
	/// <summary>
	/// Ranks are assigned 1, 2, 3… in the order the scores arrive, and rank keeps the position of
	/// the entry whose id matches FB.UserId, or 0 if none does. For example, if the user is the
	/// second of three entries, rank is 2. IsRequesting is cleared on both the error and the
	/// success path.
	/// </summary>
	private void OnRequestLeaderboardFinish (FBResult result) {
		if (result.Error != null) {
			Leaderboard = null;
		} else {
			List<FBLeaderboard.User> users = new List<FBLeaderboard.User>();
			int myRank = 0;
			int rank = myRank;
			
			var scores = Util.DeserializeScores(result.Text);
			foreach (IDictionary<string, object> obj in scores) {
				var user_obj = (IDictionary<string, object>) obj["user"];
				var id = (string) user_obj["id"];
				users.Add(new FBLeaderboard.User(
					++myRank,
					user_obj["name"].ToString(),
					int.Parse(obj["score"].ToString()),
					Util.GetPictureURL(id, 100, 100)
					));
				if (string.Equals(id, FB.UserId)) {
					rank = myRank;
				}
			}
			Leaderboard = new FBLeaderboard(rank, users);
		}
		IsRequesting = false;
	}
	/// <summary>
	/// A quieter version of RequestLeaderboard: it doesn't raise loading and builds no list, and
	/// only stores myScoreOnFB. It waits one extra frame before polling.
	/// </summary>
	private IEnumerator GetMyScore () {
		status = "Request Leaderboard...";
		stateChecker = 2;
		
		IsRequesting = true;
		FB.API ("/app/scores", HttpMethod.GET, OnRequestLeaderboardFinish);
		
		yield return null;
		while (IsRequesting) {
			yield return null;
		}
		var leaderboard = Leaderboard;
		if (leaderboard != null) {
			status = "Request Leaderboard Success | Rank: " + leaderboard.MyRank;
			var scoreList = leaderboard.Scores;
			// MyRank is 1-based, so subtracting 1 gives the list index. A user with no entry yet
			// (MyRank 0) has no score on Facebook.
			myScoreOnFB = leaderboard.MyRank > 0 ? scoreList[leaderboard.MyRank-1].Score : 0;
		} else {
			// If the player is still logged in, the request itself failed and a network pop-up is
			// shown; otherwise the player is treated as signed out.
			if (FB.IsLoggedIn) {
				status = "Request Leaderboard Failed";
				stateChecker = -2;
				showPopUp = true;
				textPopUp.Text = "NETWORK ERROR";
			} else {
				status = "You have to Log In first";
				stateChecker = 0;
				udahLogin = false;
			}
		}
	}
	/// <summary>
	/// Rebuilds listScoreboard from scratch: a header, up to three top rows, a divider, then a
	/// window of up to ten rows around the player's rank. Rows are 100 units apart, and the text
	/// columns start at x 170 to leave room for the pictures added later.
	/// </summary>
	private IEnumerator RequestLeaderboard () {
		status = "Request Leaderboard...";
		stateChecker = 2;
		loading = true;
		IsRequesting = true;
		FB.API ("/app/scores", HttpMethod.GET, OnRequestLeaderboardFinish);
		
		while (IsRequesting) {
			yield return null;
		}
		
		var leaderboard = Leaderboard;
		if (leaderboard != null) {
			status = "Request Leaderboard Success | Rank: " + leaderboard.MyRank;
			
			var scoreList = leaderboard.Scores;
			int length = scoreList.Count;
			
			listScoreboard = new GContainer();
			listScoreboard.SetBounding(posListScoreboard);
			listScoreboard.Add(createLabel("TOP RANK!", 
					new Rect(0f, 0f, 480f, 50f), guiskin.GetStyle("label")));
			int lastYL = 70;
			for (int i = 0; i < (length < 3 ? length : 3); i++) {
				listScoreboard.Add(createLabel(""+scoreList[i].Name, new Rect(170f, lastYL+25, 200f, 50f), 
						guiskin.GetStyle("labelNamaL")));
				listScoreboard.Add(createLabel(""+scoreList[i].Score, new Rect(170f, 25+lastYL, 240f, 50f), 
						guiskin.GetStyle("labelScoreL")));
				listScoreboard.Add(createLabel((i+1)+".",
						new Rect(0f, lastYL+25, 60f, 50f), guiskin.GetStyle("labelScoreL")));
				lastYL +=100;
			}
			
			listScoreboard.Add(createImage("garis",
					new Rect(57f, lastYL, 366f, 31f)));
			lastYL +=40;
			
			// The window is MyRank ± 5, with any part cut off at one end added to the other. With
			// 20 entries and MyRank 2: start -3 becomes 0 with sisaS 3, and end 7 becomes 10, so
			// ranks 1 to 10 are shown. With MyRank 18: end 23 becomes 20 with sisaE 3, and start
			// 13 becomes 10.
			int myPos = leaderboard.MyRank;
			int sisaS = 0, sisaE = 0;
			int start = myPos-5;
			int end = myPos+5;
			if (start < 0) {
				sisaS = start * -1;
				start = 0;
			}
			if (end > (length-1)) {
				sisaE = end - length;
				end = length;
			}
			if (sisaE > 0 && sisaS == 0) {
				start -= sisaE;
				if (start < 0) {
					start = 0;
				}
			} else if (sisaS > 0 && sisaE == 0) {
				end += sisaS;
				if (end > length-1) {
					end = length;
				}
			}
			
			// Pictures download in a separate coroutine over the same range, so text rows appear
			// at once and images are added as each download finishes.
			StartCoroutine(LoadProfilePictures(scoreList, start, end));
			
			for (int i = start; i < end; i++) {
				listScoreboard.Add(createLabel(""+scoreList[i].Name, new Rect(170f, lastYL+25, 200f, 50f), 
						guiskin.GetStyle("labelNamaL")));
				listScoreboard.Add(createLabel(""+scoreList[i].Score, new Rect(170f, 25+lastYL, 240f, 50f), 
						guiskin.GetStyle("labelScoreL")));
				listScoreboard.Add(createLabel((i+1)+".",
						new Rect(0f, lastYL+25, 60f, 50f), guiskin.GetStyle("labelScoreL")));
				lastYL +=100;
			}
			
			// The bounding height becomes the content height; for three top rows and a full window
			// of ten it is 70 + 300 + 40 + 1000 = 1410.
			posListScoreboard.height = lastYL;
			
			stateChecker = 3;
			loading = false;
		} else {
			if (FB.IsLoggedIn) {
				status = "Request Leaderboard Failed";
				stateChecker = -2;
				showPopUp = true;
				textPopUp.Text = status;
				loading = false;
			} else {
				status = "You have to Log In first";
				stateChecker = 0;
				// The page signs in again, and RequestLogin clears loading.
				udahLogin = false;
			}
		}
	}
	/// <summary>
	/// Mirrors RequestLeaderboard's layout (start 70, 100 per row, 40 for the divider) so each
	/// picture and its randomly chosen frame line up with its row. Downloads run one after another.
	/// </summary>
	IEnumerator LoadProfilePictures (List<FBLeaderboard.User> scoreList, int start, int end) {
		int lastYPP = 70;
		
		// A fresh array per call; window rows that overlap the top three reuse the textures
		// already fetched, so each picture is downloaded once per call.
		profTextures = new Texture[scoreList.Count];
		for (int i = 0; i < (profTextures.Length < 3 ? profTextures.Length : 3); i++) {
			WWW www = new WWW(scoreList[i].ProfilePictureURL);
			yield return www;
			profTextures[i] = www.texture;
			listScoreboard.Add(createImage(profTextures[i], 
					new Rect(85f, lastYPP+5, 70f, 70f)));
			listScoreboard.Add(createImage(gambarBingkai[ Random.Range(0,gambarBingkai.Length) ].texture, 
					new Rect(80f, lastYPP, 80f, 80f)));
			lastYPP += 100;
		}
		
		lastYPP += 40;
		
		for (int i = start; i < end; i++) {
			if (profTextures[i] == null) {
				WWW www = new WWW (scoreList[i].ProfilePictureURL);
				yield return www;
				profTextures[i] = www.texture;
			}
			Texture tex = profTextures[i];
			listScoreboard.Add(createImage(tex, 
					new Rect(85f, lastYPP+5, 70f, 70f)));
			listScoreboard.Add(createImage(gambarBingkai[ Random.Range(0,gambarBingkai.Length) ].texture, 
					new Rect(80f, lastYPP, 80f, 80f)));
			lastYPP += 100;
		}
	}
	/// <summary>
	/// Posts the score as text in the "score" field. When signed out, it ends the wait itself
	/// instead.
	/// </summary>
	private void doSubmitScore (int score) {
		if (FB.IsLoggedIn) {
			Dictionary<string, string> query = new Dictionary<string, string>();
			query["score"] = ""+score;
			FB.API ("/me/scores", HttpMethod.POST, OnRequestSubmitFinish, query);
		} else {
			// Signed out: nothing is sent, and the submit fails at once.
			IsSuccess = false;
			IsRequesting = false;
		}
	}
	private void OnRequestSubmitFinish (FBResult result) {
		// Records whether the post succeeded; RequestSubmitScore reads it once IsRequesting clears.
		IsSuccess = result.Error == null;
		IsRequesting = false;
	}
	/// <summary>
	/// IsRequesting is set before doSubmitScore, so a signed-out submit ends at once and skips the
	/// polling loop. A failure shows the submit button again so the player can retry, and loading
	/// is cleared on every path, including a non-numeric input that sends nothing.
	/// </summary>
	private IEnumerator RequestSubmitScore (string submitScore) {
		loading = true;
		status = "Submitting score...";
		
		int score;
		if (int.TryParse(submitScore, out score)) {
			IsRequesting = true;
			doSubmitScore(score);
			
			while (IsRequesting) {
				yield return null;
			}
			
			if (IsSuccess) {
				status = "Submit score success";
			} else {
				status = "Submit score failed";
				btnSubmit.Visible = true;
				showPopUp = true;
				textPopUp.Text = "NETWORK ERROR";
			}
		} else {
			status = "ERROR: Score is not a number!";
		}
		loading = false;
	}
	#endregion

	void startConfiBox (string text) {
		showConfiBox = true;
		textConfiBox.Text = text;
	}
			
	/// <summary>
	/// Skin and scale matrix are set on every call; the full-screen rects below are laid out in a
	/// 480 by 800 space.
	/// </summary>
	void OnGUI () {
		GUI.skin = guiskin;
		GUI.matrix = mScale;

		// Covers states 1 and 0 down to -6. Here the five menu buttons are only positioned; only
		// btn2Menu is drawn.
		if((state < 2 && state >= 0) || state == -6 || (state <= -1 && state >= -5)) {
			for(int i = 0; i < 5; i++) {
				btnMenu[i].SetBounding(posMenuBtn[i]);
			}
			btn2Menu.SetBounding(posBtnMenu);
			btn2Menu.Draw();
		}
		// The coins page replaces every state-specific page while it is open.
		if(showIAP) {
			halamanIAP.SetBounding(posHalamanIAP);
			GUI.Label(new Rect(10f, 0f,460f, 800f),"",guiskin.GetStyle("HalamanNote"));
			GUI.BeginScrollView(new Rect (0f, 73f, 480f, 727f), new Vector2 (0f, 0f), new Rect (40f, 73f, 400f, 727f));
			halamanIAP.Draw();
			GUI.EndScrollView();
			atasNotes.Text = "GET COINS";
			atasNotes.SetBounding(new Rect(10f, 0f,460f, 225f));
			atasNotes.Draw();

		} else if(state > -8) {
			if(state == 7) {
				shadeHitam.Draw();
				notes.SetBounding(posNotes);
				notes.Draw();
				if(isHighScore) {
					iHighScore.Draw();
				}
			} else if(state == 6) {
				
				// Below 0.5 only the fading shade is drawn, and the three result counters are
				// reset to "0". From 0.5 up, the notes also appear, and the retry, menu and submit
				// buttons are drawn only once a jump text is visible.
				if(transparentShade < 0.5f) {
					Color tempColor;
					tempColor = GUI.backgroundColor;
					tempColor.a = transparentShade;
					GUI.backgroundColor = tempColor;
					shadeHitam.Draw();
					tempColor.a = 1f;
					GUI.backgroundColor = tempColor;
					angkaJump.Text = "0";
					angkaCoins.Text = "0";
					angkaScore.Text = "0";
				} else {
					if(transparentShade < 1f) {
						Color tempColor = GUI.backgroundColor;
						tempColor.a = transparentShade;
						GUI.backgroundColor = tempColor;
						shadeHitam.Draw();
						tempColor.a = 1f;
						GUI.backgroundColor = tempColor;
					} else {
						shadeHitam.Draw();
					}
					if(jump.Visible || jump2.Visible) {
						btnRetry.Draw();
						btnBackMenu.Draw();
						btnSubmit.Draw();
					}
					notes.SetBounding(posNotes);
					notes.Draw();
					if(isHighScore) {
						iHighScore.Draw();
					}
				}
			} else if(state == -5) {
				// Scroll positions are passed as zero and the returned value is ignored, so what
				// is shown inside each view is set only by the bounding rect given to the page
				// each frame.
				GUI.Label(posShowPage,"",guiskin.GetStyle("HalamanNote"));
				GUI.BeginScrollView(new Rect (40f, 73f, 440f, 610f), new Vector2 (0f, 0f), new Rect (40f, 73f, 400f, 610f));
				aboutPage.SetBounding(posCreditsPage);
				aboutPage.Draw();
				GUI.EndScrollView();
				atasNotes.SetBounding(posAtasPage);
				atasNotes.Text = "Credits";
				atasNotes.Draw();
				btnBawahCredits.SetBounding(posBtnBawahCredits);
				btnBawahCredits.Draw();
			} else if(state == -4) {
				GUI.Label(posShowPage,"",guiskin.GetStyle("HalamanNote"));
				atasNotes.SetBounding(posAtasPage);
				atasNotes.Text = "SETTINGS";
				atasNotes.Draw();
				if(soundPlayer.isMute) {
					labelBGM.Text = "BGM: Off";
				} else {
					labelBGM.Text = "BGM: On";
				}
				if(soundPlayer.isMuteSFX) {
					labelSFX.Text = "SFX: Off";
				} else {
					labelSFX.Text = "SFX: On";
				}
				settingsPage.SetBounding(posSettingsPage);
				settingsPage.Draw();
			} else if(state == -3) {
				GUI.Label(posShowPage,"",guiskin.GetStyle("HalamanNote"));
				atasNotes.SetBounding(posAtasPage);
				atasNotes.Text = "Box Collections";
				GUI.BeginScrollView(new Rect (0f, 73f, 480f, 727f), new Vector2 (0f, 0f), new Rect (40f, 73f, 400f, 727f));
				boxGalleryPage.SetBounding(posBoxGalleryPage);
				boxGalleryPage.Draw();
				GUI.EndScrollView();
				atasNotes.Draw();
				
			} else if(state == -2) {
				GUI.Label(posShowPage,"",guiskin.GetStyle("HalamanNote"));
				atasNotes.SetBounding(posAtasPage);
				atasNotes.Text = "Select Character";
				GUI.BeginScrollView(new Rect (0f, 73f, 480f, 727f), new Vector2 (0f, 0f), new Rect (40f, 73f, 400f, 727f));
				halamanGantiTako.SetBounding(posHalamanGantiTako);
				halamanGantiTako.Draw();
				GUI.EndScrollView();
				atasNotes.Draw();
			} else if(state == -1) {
				GUI.Label(posShowPage,"",guiskin.GetStyle("HalamanNote"));
				atasNotes.SetBounding(posAtasPage);
				atasNotes.Text = "Leaderboard";
				GUI.BeginScrollView(new Rect (0f, 73f, 480f, 727f), new Vector2 (0f, 0f), new Rect (0f, 73f, 480f, 727f));
				listScoreboard.SetBounding(posListScoreboard);
				listScoreboard.Draw();
				GUI.EndScrollView();
				atasNotes.Draw();
			} else if(state == 17) {
				if(transisiState < 6) { // cuma buat jaga kalo udah berubah stateny, dan memunculkan opsi box baru
					wheelItem[itemToShow].SetBounding(posWheelItem[itemToShow]);
					wheelItem[itemToShow].Draw();
					popUpWheelItem.SetBounding(posPopWheel);
					popUpWheelItem.Draw();
				}
			}
		}
		// In-play HUD for states 1, 2, 16 and 17. The blue bar fades in over the first 20 jumps
		// with alpha counterJump × 0.05, e.g. 0.5 at 10 jumps.
		if(state > 0 && state < 3 || state >= 16 && state <= 17) {
			Color tempColor;
			tempColor = GUI.backgroundColor;
			boxBawahIjo.SetBounding(posBoxBawah);
			boxBawahIjo.Draw();
			if(counterJump < 20) {
				tempColor.a = counterJump * 0.05f;
			} else {
				tempColor.a = 1f;
			}
			GUI.backgroundColor = tempColor;
			boxBawahBiru.SetBounding(posBoxBawah);
			boxBawahBiru.Draw();
			tempColor.a = 1;
			GUI.backgroundColor = tempColor;
			GUI.Label(posLabelJump, ""+counterJump,guiskin.GetStyle("label"));
			GUI.Label(posLabelCoin, ""+nCoin,guiskin.GetStyle("label"));
			// While counterGamePlay isn't -1, a shade at alpha transShadeCounter and the counter
			// display are drawn over the game.
			if(gamestarted && counterGamePlay != -1) {
				tempColor = GUI.backgroundColor;
				tempColor.a = transShadeCounter;
					GUI.backgroundColor = tempColor;
					shadeHitam.Draw();
					tempColor.a = 1f;
					GUI.backgroundColor = tempColor;
				angkaDisplay.SetBounding(posLabelCounter);
				angkaDisplay.Draw();
			}
			// Tutorial step 1 has no text. Step 5 fades the last message with transparentText and
			// then restores full alpha for the rest of the GUI.
			if(state == 2 && showTutorial) {
				switch (stateTutorGame){
					case 0:
					GUI.Label(new Rect (0f,100f,480f,500f),"Drag your finger to control Tako",guiskin.GetStyle("textTutorial"));
					break;
					case 2:
					GUI.Label(new Rect (0f,100f,480f,500f),"Don't get hit by the box!",guiskin.GetStyle("textTutorial"));
					break;
					case 3:
					GUI.Label(new Rect (0f,100f,480f,500f),"Once again!",guiskin.GetStyle("textTutorial"));
					break;
					case 4:
					GUI.Label(new Rect (0f,100f,480f,500f),"You're good to go!",guiskin.GetStyle("textTutorial"));
					break;
					case 5:
						tempColor = GUI.color;
						tempColor.a = transparentText;
						GUI.color = tempColor;
						GUI.Label(new Rect (0f,100f,480f,500f),"You're good to go!",guiskin.GetStyle("textTutorial"));
						tempColor.a = 1f;
						GUI.color = tempColor;
					break;
				}
			}
			// The white flash covers both the box-reward transition in state 17 and the ranger
			// switch while stateChangeToRanger is 0.
			if((state == 17 && (transisiState == 5 || transisiState == 6))
				|| stateChangeToRanger == 0) {
				tempColor = GUI.color;
				tempColor.a = putihAlpha;
				GUI.color = tempColor;
				transisiPutih.Draw();
				tempColor.a = 1f;
				GUI.color = tempColor;
			}
		}
		// Coins and best jump are drawn in every state.
		lCoin.Text = ""+saveData.coins;
		lCoin.SetBounding(posLCoin);
		lCoin.Draw();
		lHighest.Text = ""+saveData.highestJump;
		lHighest.SetBounding(posLHighest);
		lHighest.Draw();
		// Only one modal is drawn at a time, in this priority order, and the submit pop-up is
		// hidden on the leaderboard page. Pause and loading are drawn afterwards, so they sit on
		// top.
		if(showPopUp) {
			shadeHitam.Draw();
			popUpBox.Draw();
		} else if(showConfiBox) {
			shadeHitam.Draw();
			confiBox.Draw();
		} else if(showPopUpSubmit && state != -1) {
			shadeHitam.Draw();
			popUpSubmit.Draw();
		}
		if(gamePaused) {
			screenPause.Draw();
			shadeHitam.Draw();
			GUI.Label(new Rect(0f,0,480f,800f),textPaused,guiskin.GetStyle("LabelTextPutih"));
		}
		if(loading) {
			shadeHitam.Draw();
			GUI.Label(new Rect(0f,0,480f,800f),"LOADING",guiskin.GetStyle("LabelTextPutih"));
		}
	}

	/// <summary>
	/// Runs only once per loss, until doRestart clears zoomInLose. Time is frozen, and the title
	/// text or the hit text is restarted depending on whether the gameplay character is active.
	/// </summary>
	public void doZoomInLose() {
		if(!zoomInLose) {
			soundPlayer.stopBGM();
			Time.timeScale = 0f;
			zoomInLose = true;
			zoomOutLose = false;
			if(takoGameplay.activeInHierarchy == false) {
				textJudul[2].GetComponent<EngineJump>().reset();
				textJudul[2].GetComponent<EngineJump>().setReady(0);
				zoomOut = false;
				zoomIn = false;
			} else {
				dzighText.GetComponent<EngineJump>().reset();
				dzighText.GetComponent<EngineJump>().setReady(0);
			}

			ctTimeLose = 0f;
			transparentShade = 0f;

			// The camera height at the moment of loss is kept in yCamLast.
			yCamLast = Camera.main.GetComponent<Transform>().position.y;
		}
	}

	/// <summary>
	/// Both camera counters accumulate every step. The sun moves by the full step, so it holds its
	/// place on screen.
	/// </summary>
	public void setCam(float vy) {
		perubahanCam += vy;
		plusCam += vy;
		// awan + matahari pindah coba.
		Vector3 posCam = Camera.main.gameObject.GetComponent<Transform>().position;
		posCam.y += vy;
		Camera.main.gameObject.GetComponent<Transform>().position = posCam;
		foreach (GameObject awanObj in awan2) {
			Vector3 pos = awanObj.GetComponent<Transform>().position;
			if(pos.y - posCam.y <= -3.0f) {
				tempA = Random.Range(0,3);
				if (tempA == tempB) {
					tempA = (tempB+Random.Range(0,2)+1)%3;
				}
				awanObj.GetComponent<SpriteRenderer>().sprite = gambarAwan[tempA];
				tempB = tempA;
				lastX += Random.Range(1f,2f);
				lastY += Random.Range(1.5f,2.5f);
				if (lastX > 3) {
					lastX -= 6f;
				}
				pos.x = lastX;
				pos.y = lastY;
				awanObj.GetComponent<Transform>().position = pos;
			}
		}
		Vector3 posMatahari = matahari.GetComponent<Transform>().position;
		posMatahari.y += vy;
		matahari.GetComponent<Transform>().position = posMatahari;
		// Parallax: layer i moves vy × i / 3, so with vy 0.3 layer 0 stays put, layer 1 moves 0.1
		// and layer 2 moves 0.2.
		for(int i = 0; i < 3; i++) {
			Vector3 posLayer = bgAwanBlkg[i].GetComponent<Transform>().position;
			posLayer.y += vy * i/3;
			bgAwanBlkg[i].GetComponent<Transform>().position = posLayer;
		}
		foreach (GameObject awanObj in awan2) {
			Vector3 pos = awanObj.GetComponent<Transform>().position;
			if(pos.y - posCam.y <= -3.0f) {
				tempA = Random.Range(0,3);
				if (tempA == tempB) {
					tempA = (tempB+Random.Range(0,2)+1)%3;
				}
				awanObj.GetComponent<SpriteRenderer>().sprite = gambarAwan[tempA];
				tempB = tempA;
				lastX += Random.Range(1f,2f);
				lastY += Random.Range(1.5f,2.5f);
				if (lastX > 3) {
					lastX -= 6f;
				}
				pos.x = lastX;
				pos.y = lastY;
				awanObj.GetComponent<Transform>().position = pos;
			}
		}
		// Decorations that fall 3 units below the camera are moved above the last one placed. Here
		// the sprite index is drawn from 0 to 4, and the repeat offset is taken modulo 5.
		foreach (GameObject bgLaenObj in bgLaen) {
			Vector3 pos = bgLaenObj.GetComponent<Transform>().position;
			if(pos.y - posCam.y <= -3.0f) {
				tempTipeBgLaen = Random.Range(0,5);
				if (tempTipeBgLaen == lastTipeBgLaen) {
					tempTipeBgLaen = (lastTipeBgLaen+Random.Range(1,5))%5;
				}
				lastTipeBgLaen = tempTipeBgLaen;
				bgLaenObj.GetComponent<SpriteRenderer>().sprite = gambarBgLaen[tempTipeBgLaen];
				lastXBgLaen += Random.Range(2f,5f);
				lastYBgLaen += Random.Range(2f,3.5f);
				if (lastXBgLaen > 3) {
					lastXBgLaen -= 6f;
				}
				pos.x = lastXBgLaen;
				pos.y = lastYBgLaen;
				bgLaenObj.GetComponent<Transform>().position = pos;
			}
		}
	}
}
