/*
 * Handles button presses and resets for a partial MonoBehaviour. The handlers toggle settings,
 * unlock boxes and characters with jump records or coins, submit scores in a coroutine and put the
 * scene back to the menu. Most of them take the pressed NewButton and change shared fields such as
 * state, showPopUp, loading and Time.timeScale, which the rest of the class reads to draw pages
 * and pop-ups. A paused game has Time.timeScale 0. The pop-up, ad and next handlers resume it
 * through nextToDo, which restarts or returns to the menu based on isRestart, and then set the
 * scale back to 1. Settings and unlocks are written into saveData and then stored with
 * saveEngine.SaveData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AddingBox : MonoBehaviour
{
	// On Pressed Nightmode checkBox
	private void checkBoxMethod(NewButton b)
	{
		// The setting only takes effect after a restart, so this just swaps which checkbox is
		// visible, sets the pop-up text and stores nightMode. A button that is neither checkbox
		// still saves the current value unchanged.
		if (b == checkBox)
		{
			checkBox.Visible = false;
			checkBoxChecked.Visible = true;
			textPopUp.Text = "NightMode will be turn on, after you restart the game.";
			showPopUp = true;
			nightMode = true;
		}
		else if (b == checkBoxChecked)
		{
			checkBoxChecked.Visible = false;
			checkBox.Visible = true;
			textPopUp.Text = "NightMode will be turn off, after you restart the game.";
			showPopUp = true;
			nightMode = false;
		}
		saveData.nightMode = nightMode;
		saveEngine.SaveData(saveData);
	}

	private void popUpOKSubmit(NewButton b)
	{
		// Only hides the submit-result pop-up. showPopUp is a separate flag for the general
		// pop-up.
		showPopUpSubmit = false;
	}

	private void resetUI()
	{
		// Hides the result labels and zeroes labelShown. The loop covers rows 0 to 2 of
		// labelHasil, both columns, so that array needs at least three rows.
		labelAngka0.Visible = false;
		textX2.Visible = false;
		scoreX2.Visible = false;
		labelShown = 0;
		for (int i = 0; i < 3; i++)
		{
			labelHasil[i, 0].Visible = false;
			labelHasil[i, 1].Visible = false;
		}
	}

	// On Pressed Submit Score Button
	private void doSubmitScore(NewButton b)
	{
		// Hiding the button first stops repeat presses while the coroutine runs. trySubmitScore
		// shows it again only on failure and later reads its visibility to decide whether to
		// report success. stateChecker starts at 0 so the coroutine sees a fresh result.
		b.Visible = false;
		stateChecker = 0;
		StartCoroutine(trySubmitScore());
	}

	// Process
	private IEnumerator trySubmitScore()
	{
		loading = true;
		// When not logged in, this waits for RequestLogin to finish and then reads the
		// stateChecker it leaves, where -1 means failure. A player who is already logged in goes
		// straight to state 1.
		if (!udahLogin)
		{
			yield return StartCoroutine(RequestLogin());
		}
		else
		{
			stateChecker = 1;
		}
		// A failed login or score fetch shows the submit button again and ends the submit.
		if (stateChecker == -1)
		{
			btnSubmit.Visible = true;
			loading = false;
			yield break;
		}
		// After the stored score is fetched, stateChecker -2 ends the submit the same way a failed
		// login does.
		yield return StartCoroutine(GetMyScore());
		if (stateChecker == -2)
		{
			btnSubmit.Visible = true;
			loading = false;
			yield break;
		}
		// The score is jumps plus coins and is sent only if it beats the stored one. With a stored
		// 40, 25 jumps and 20 coins give 45, which is submitted; a stored 50 skips the request.
		// The feed post below runs either way.
		if (myScoreOnFB < counterJump + nCoin)
		{
			yield return StartCoroutine(RequestSubmitScore("" + (counterJump + nCoin)));
		}
		FB.Feed(
			"",
			"http://www.studio.example/jumpjumpdzigh.php",
			"I have jump and get DZIGH-ed at " + (counterJump + nCoin) + " POINTS! Can you DZIGH better?!",
			"Jump Jump Dzigh!",
			"Let's play Jump Jump Dzigh!",
			"http://www.studio.example/images/JumpJumpDzigh/icon.png",
			"",
			"", "", "");
		// btnSubmit stays hidden on this path, so the success pop-up is shown. loading is cleared
		// on every exit path.
		if (!btnSubmit.Visible)
		{
			showPopUpSubmit = true;
			popUpSubmitText.Text = "Submit Success";
		}
		loading = false;
	}

	// On Pressed Link Button (Facebook, Twitter, website)
	private void openLink(NewButton b)
	{
		// Open Facebook page
		if (b == btnFb)
		{
			Application.OpenURL("http://www.facebook.com/examplestudio");
		}

		// Open Twitter page
		else if (b == btnTwit)
		{
			Application.OpenURL("https://www.twitter.com/examplestudio");
		}
		
		// Open website
		else if (b == btnOwn)
		{
			Application.OpenURL("http://www.studio.example/");
		}
	}

	// On Pressed Close Button in AdRemoval Box
	private void closeAdRemoval(NewButton b)
	{
		// Resumes the paused game: nextToDo runs while timeScale is still 0, and then time is set
		// back to 1.
		showConfiBox = false;
		nextToDo();
		Time.timeScale = 1f;
	}

	// On Pressed Close Button in Shop
	private void closeIAP()
	{
		// Re-enables the gallery buttons that the buy and unlock handlers disabled. Entries are
		// null for boxes without a button, such as unlocked boxes or the buy slot of box 11 and
		// later.
		foreach (NewButton x in btnUnlockGalleryPage)
		{
			if (x != null)
			{
				x.Enabled = true;
			}
		}
		foreach (NewButton y in btnBuyGalleryPage)
		{
			if (y != null)
			{
				y.Enabled = true;
			}
		}
	}

	// When Pop-up Close
	private void closePopUp()
	{
		first = true;
		// State -3 is the box page set by btnBoxClick, whose buttons were disabled when the pop-up
		// opened.
		if (state == -3)
		{
			foreach (NewButton x in btnUnlockGalleryPage)
			{
				if (x != null)
				{
					x.Enabled = true;
				}
			}
			foreach (NewButton y in btnBuyGalleryPage)
			{
				if (y != null)
				{
					y.Enabled = true;
				}
			}
		}
		// A zero timeScale means play was paused behind the pop-up, so the game resumes through
		// nextToDo before time restarts.
		if (Time.timeScale == 0)
		{
			nextToDo();
			Time.timeScale = 1f;
		}
		showPopUp = false;
	}

	// On Pressed OK Button in Pop-up
	private void popUpOK(NewButton b)
	{
		closePopUp();
		if (textPopUp.Text == "PURCHASE SUCCESS")
		{
			if (Time.timeScale == 0)
			{
				showConfiBox = false;
				nextToDo();
				Time.timeScale = 1f;
			}
		}
		else if (textPopUp.Text == "PURCHASE FAILED")
		{
			if (Time.timeScale == 0)
			{
				showConfiBox = false;
				nextToDo();
				Time.timeScale = 1f;
			}
		}
		// What follows depends on the page state: 5 and 16 pick a transition, 16 also makes the
		// roulette available again, and -1 closes the current page.
		if (state == 5)
		{
			transisiState = 2;
		}
		else if (state == 16)
		{
			transisiState = 1;
			roulette.available = true;
		}
		if (state == -1)
		{
			closePage();
		}
	}

	// To go back to Main Menu
	private void doBackToMenu()
	{
		// Restores the menu in place without reloading the scene. It hides the result images,
		// zeroes the counters, puts the camera, ground, side walls and characters back, moves the
		// level objects aside, rerolls the clouds and background decor, and finally sets state -6.
		soundPlayer.resetVolume();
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

		
		posNotes.y = -632f;

		transparentShade = 1f;
		counterJump = 0;
		nCoin = 0;
		posBoxBay = -0.55f;
		opacity = 0.5f;
		// plusCam is ortoSize plus 3 minus cameraGap; for example, 5 + 3 - 2 = 6.
		plusCam = ortoSize + 3f - cameraGap;
		
		ctPembuat = 0;
		timeGame = 1f;
		counterMusic = 0;
		notCreated = true;
		rowsCycled = false;
		// timeGame was just reset to 1, so the music pitch is set from that value.
		GetComponent<SoundManager>().changePitch(timeGame);
		
		Vector3 vektorTemp = Camera.main.gameObject.GetComponent<Transform>().position;
		vektorTemp.y = cameraGap;
		Camera.main.gameObject.GetComponent<Transform>().position = vektorTemp;
		for (int j = 0; j < 3; j++)
		{
			vektorTemp = bgAwanBlkg[j].GetComponent<Transform>().position;
			vektorTemp.y = -0.55f;
			bgAwanBlkg[j].GetComponent<Transform>().position = vektorTemp;
		}
		vektorTemp = tanah.GetComponent<Transform>().position;
		vektorTemp.y = -5f;
		tanah.GetComponent<Transform>().position = vektorTemp;
		gamestarted = false;
		
		vektorTemp = batasKiri.GetComponent<Transform>().position;
		vektorTemp.x = -3.5f;
		vektorTemp.y = 5f;
		batasKiri.GetComponent<Transform>().position = vektorTemp;
		vektorTemp = batasKanan.GetComponent<Transform>().position;
		vektorTemp.x = 3.5f;
		vektorTemp.y = 5f;
		batasKanan.GetComponent<Transform>().position = vektorTemp;
		
		vektorTemp = takoGameplay.GetComponent<Transform>().position;
		vektorTemp.y = 0.7f;
		Debug.Log("1");
		takoGameplay.GetComponent<Transform>().position = vektorTemp;
		// The gameplay character is revived, and type 6 also gets its second chance restored. It
		// is then deactivated until the next game starts.
		takoGameplay.GetComponent<Tako>().revive();
		if (takoActive == 6)
		{
			takoGameplay.GetComponent<Tako>().setBackSecondChance();
		}
		takoGameplay.SetActive(false);
		Debug.Log("2");
		// (-8, -10) is one position shared by every pooled object in the 4 by 6 grid, the empty
		// boxes and the gameboy. tGameObjects caches transforms and is filled lazily. Each object
		// needs a child named Bawah, whose CollisionBawah is refreshed.
		Vector3 posGameObject = new Vector3(-8f, -10f);
		for (int j = 0; j < 4; j++)
		{
			for (int i = 0; i < 6; i++)
			{
				if (gameObjects[j, i] != null)
				{
					if (tGameObjects[j, i] == null)
					{
						tGameObjects[j, i] = gameObjects[j, i].GetComponent<Transform>();
					}
					tGameObjects[j, i].position = posGameObject;
					tGameObjects[j, i].Find("Bawah").gameObject.GetComponent<CollisionBawah>().refresh();
				}
			}
		}
		Debug.Log("2a");
		boxKosong.GetComponent<Transform>().position = posGameObject;
		boxKosong2.GetComponent<Transform>().position = posGameObject;
		boxKosong3.GetComponent<Transform>().position = posGameObject;
		gameboy.transform.position = posGameObject;
		
		takoPose.SetActive(true);
		// vektorTemp still holds the gameplay character's reset position from above, with y at
		// 0.7, so the menu pose is placed there.
		takoPose.GetComponent<Transform>().position = vektorTemp;
		takoPose.GetComponent<AnimasiTakoMainMenu>().revive();
		
		// This overrides the 0.5 set earlier. posBoxBay becomes -0.55 + 1 = 0.45.
		opacity = 0.3f;
		posBoxBay++;
		zoomOutLose = false;
		zoomOut = false;
		zoomIn = false;
		zoomInLose = false;
		Camera.main.orthographicSize = ortoSize;
		
		// Clouds are laid out upward from a random start: each step moves x right by 1 to 2 and y
		// up by 1.5 to 2.5. An x past 3 wraps back by 6, so 2.5 + 1.2 = 3.7 becomes -2.3. tempB
		// keeps the previous sprite index, and a shift of 1 or 2 modulo 3 gives neighbouring
		// clouds different sprites.
		lastX = UnityEngine.Random.Range(-3f, 3f);
		lastY = UnityEngine.Random.Range(3f, 6f);
		for (int j = 0; j < awan2.Length; j++)
		{
			tempA = UnityEngine.Random.Range(0, 3);
			if (tempA == tempB)
			{
				tempA = (tempB + UnityEngine.Random.Range(0, 2) + 1) % 3;
			}
			awan2[j].GetComponent<SpriteRenderer>().sprite = gambarAwan[tempA];
			tempB = tempA;
			vektorTemp = awan2[j].GetComponent<Transform>().position;
			lastX += UnityEngine.Random.Range(1f, 2f);
			lastY += UnityEngine.Random.Range(1.5f, 2.5f);
			if (lastX > 3f)
			{
				lastX -= 6f;
			}
			vektorTemp.x = lastX;
			vektorTemp.y = lastY;
			awan2[j].GetComponent<Transform>().position = vektorTemp;
		}
		// Background decor uses the same upward layout with wider steps, x by 2 to 5 and y by 2 to
		// 3.5, and wraps x past 3 back by 6.
		lastXBgLaen = UnityEngine.Random.Range(-3f, 3f);
		lastYBgLaen = UnityEngine.Random.Range(3f, 6f);
		for (int j = 0; j < bgLaen.Length; j++)
		{
			tempTipeBgLaen = UnityEngine.Random.Range(0, gambarBgLaen.Length);
			if (tempTipeBgLaen == lastTipeBgLaen)
			{
				// The shifted index can still equal the previous one when gambarBgLaen has fewer
				// than five sprites, since the shift is 1 to 4.
				tempTipeBgLaen = (lastTipeBgLaen + UnityEngine.Random.Range(1, 5)) % gambarBgLaen.Length;
			}
			lastTipeBgLaen = tempTipeBgLaen;
			bgLaen[j].GetComponent<SpriteRenderer>().sprite = gambarBgLaen[tempTipeBgLaen];
			vektorTemp = bgLaen[j].GetComponent<Transform>().position;
			lastXBgLaen += UnityEngine.Random.Range(2f, 5f);
			lastYBgLaen += UnityEngine.Random.Range(2f, 3.5f);
			if (lastXBgLaen > 3f)
			{
				lastXBgLaen -= 6f;
			}
			vektorTemp.x = lastXBgLaen;
			vektorTemp.y = lastYBgLaen;
			bgLaen[j].GetComponent<Transform>().position = vektorTemp;
		}
		
		Debug.Log("3");
		
		// The bottom box and the coin and jump labels move to y 800. State -6 then hands control
		// to the menu state.
		posBoxBawah.y = 800f;
		posLabelCoin.y = 800f;
		posLabelJump.y = 800f;
		state = -6;
		vektorTemp = textJudul[0].GetComponent<Transform>().position;
		vektorTemp.x = 0.15f;
		vektorTemp.y = 2f;
		textJudul[0].GetComponent<Transform>().position = vektorTemp;
		vektorTemp = textJudul[1].GetComponent<Transform>().position;
		vektorTemp.x = -0.15f;
		vektorTemp.y = 1.7f;
		textJudul[1].GetComponent<Transform>().position = vektorTemp;
		vektorTemp = textJudul[2].GetComponent<Transform>().position;
		vektorTemp.x = -0.05f;
		vektorTemp.y = -0.41f;
		textJudul[2].GetComponent<Transform>().position = vektorTemp;
		vektorTemp = matahari.GetComponent<Transform>().position;
		vektorTemp.y = 5.5f;
		matahari.GetComponent<Transform>().position = vektorTemp;
	}

	// Action when Go Back to Main Menu or Restart
	private void nextToDo()
	{
		Debug.Log("Masuk NextToDo()");
		// isRestart picks the reset. backToMenu clears it before its ad path, so that path returns
		// to the menu.
		if (isRestart)
		{
			doRestart();
		}
		else
		{
			doBackToMenu();
		}
		Debug.Log("Beres NextToDo()");
	}

	// On Pressed Home Button
	private void backToMenu(NewButton b)
	{
		// An evolved character is turned back to normal first. With ad removal bought, the game
		// goes straight to the menu. Otherwise play pauses with loading and displayingAds set
		// while vservAdFinished2 runs.
		if (evolved)
		{
			changeToNormal();
		}
		if (saveData.buyRA)
		{
			doBackToMenu();
		}
		else
		{
			Time.timeScale = 0f;
			loading = true;
			displayingAds = true;
			soundPlayer.resetVolume();
			isRestart = false;
			vservAdFinished2();
			Debug.Log("beres panggil display ad");
		}
	}

	// On Pressed About Link Button
	private void btnAboutClick(NewButton b)
	{
		// The about page is state -5. Here startShowPage runs before the state is set, while
		// btnSettingClick sets state -4 first.
		first = true;
		startShowPage();
		state = -5;
	}

	/// <summary>
	/// Wraps a texture in a GImage with the given bounds. The string overload loads the texture
	/// through Resources.Load, so its path is relative to a Resources folder.
	/// </summary>
	private GImage createImage(Texture t, Rect pos)
	{
		GImage g = new GImage(t);
		g.SetBounding(pos);
		return g;
	}

	private GImage createImage(string source, Rect pos)
	{
		GImage g = new GImage(Resources.Load<Texture>(source));
		g.SetBounding(pos);
		return g;
	}

	private GLabel createLabel(string text, Rect pos, GUIStyle style)
	{
		GLabel g = new GLabel(text, style);
		g.SetBounding(pos);
		return g;
	}

	// To set labels, images and unlock/buy buttons in Box page
	private void updateIsiBoxPage()
	{
		// Rebuilds the whole gallery container on each call and keeps the scroll offset from the
		// previous one. Unlocked boxes are listed first, then locked ones with their buttons, and
		// the final y becomes the container height.
		string[] boxNames = new string[]{"alphabet","number","shape","fruit","clothes","kitchen","flower","electronic","sports","animal","space","vehicles","Rangers\' Bot","Own Rangers"};
		float scrollY = 250f;
		// Each entry's index is the box index used by unlockBox, gambarBox, syaratBox, buyBox and
		// the gallery button arrays, so order and length must match them.
		if (boxGalleryPage != null)
		{
			scrollY = posBoxGalleryPage.y;
		}
		// The height of 1500 is provisional and is replaced by the measured y at the end.
		posBoxGalleryPage = new Rect(20f, 250f, 440f, 1500f);
		boxGalleryPage = new GContainer();
		boxGalleryPage.SetBounding(posBoxGalleryPage);
		btnUnlockGalleryPage = new NewButton[boxNames.Length];
		btnBuyGalleryPage = new NewButton[boxNames.Length];
		
		int y = 0;
		
		for (int j = 0; j < boxNames.Length; j++)
		{
			if (unlockBox[j])
			{
				GLabel nameLabel = new GLabel(boxNames[j], guiskin.GetStyle("label"));
				nameLabel.SetBounding(new Rect(20f, y, 400f, 50f));
				boxGalleryPage.Add(nameLabel);
				y += 50;
				// Pictures are laid out five per row, 80 wide, from x 20, and each new row adds 80
				// to y. Picture 7, for example, sits in column 2 of the second row at x 180.
				for (int i = 0; i < gambarBox[j].Length; i++)
				{
					if (i % 5 == 0 && i != 0)
					{
						y += 80;
					}
					GImage g = null;
					// In this loop every box is unlocked, so every picture is shown. In the second
					// loop only picture 0 is shown and the rest use gambarTanya.
					if (unlockBox[j] || i == 0)
					{
						g = new GImage(gambarBox[j][i].texture);
					}
					else
					{
						g = new GImage(gambarTanya);
					}
					g.SetBounding(new Rect(20 + i % 5 * 80, y, 80f, 80f));
					boxGalleryPage.Add(g);
					// A randomly chosen frame is drawn over each picture in the same rect.
					g = new GImage(gambarBingkai[UnityEngine.Random.Range(0, gambarBingkai.Length)].texture);
					g.SetBounding(new Rect(20 + i % 5 * 80, y, 80f, 80f));
					boxGalleryPage.Add(g);
				}
				// One unlocked box with 6 pictures adds 50 + 80 + 130 = 260 to y.
				y += 130;
			}
		}
		
		for (int j = 0; j < boxNames.Length; j++)
		{
			if (!unlockBox[j])
			{
				GLabel nameLabel = new GLabel(boxNames[j], guiskin.GetStyle("label"));
				nameLabel.SetBounding(new Rect(20f, y, 400f, 50f));
				boxGalleryPage.Add(nameLabel);
				y += 50;
				for (int i = 0; i < gambarBox[j].Length; i++)
				{
					if (i % 5 == 0 && i != 0)
					{
						y += 80;
					}
					GImage g = null;
					if (unlockBox[j] || i == 0)
					{
						g = new GImage(gambarBox[j][i].texture);
					}
					else
					{
						g = new GImage(gambarTanya);
					}
					g.SetBounding(new Rect(20 + i % 5 * 80, y, 80f, 80f));
					boxGalleryPage.Add(g);
					g = new GImage(gambarBingkai[UnityEngine.Random.Range(0, gambarBingkai.Length)].texture);
					g.SetBounding(new Rect(20 + i % 5 * 80, y, 80f, 80f));
					boxGalleryPage.Add(g);
				}
				y += 100;
				GLabel priceLabel;
				// Boxes 0 to 10 get an unlock button and a coin buy button side by side, each with
				// a price label 66 below. Later boxes get only the unlock button, centred at x 137
				// in the 440-wide container.
				if (j < 11)
				{
					btnUnlockGalleryPage[j] = new NewButton("", guiskin.GetStyle("btnUnlock"), null);
					btnUnlockGalleryPage[j].SetOnPressed(btnUnlockBoxClick);
					btnUnlockGalleryPage[j].SetBounding(new Rect(40f, y, 167f, 66f));
					boxGalleryPage.Add(btnUnlockGalleryPage[j]);
					btnBuyGalleryPage[j] = new NewButton("", guiskin.GetStyle("btnBuy"), null);
					btnBuyGalleryPage[j].SetOnPressed(btnBuyBoxClick);
					btnBuyGalleryPage[j].SetBounding(new Rect(233f, y, 167f, 66f));
					boxGalleryPage.Add(btnBuyGalleryPage[j]);
					priceLabel = new GLabel("" + syaratBox[j] + " jumps", guiskin.GetStyle("textTengah"));
					priceLabel.SetBounding(new Rect(40f, y + 66, 167f, 40f));
					boxGalleryPage.Add(priceLabel);
					priceLabel = new GLabel("" + buyBox[j] + " coins", guiskin.GetStyle("textTengah"));
					priceLabel.SetBounding(new Rect(233f, y + 66, 167f, 40f));
					boxGalleryPage.Add(priceLabel);
				}
				else
				{
					btnUnlockGalleryPage[j] = new NewButton("", guiskin.GetStyle("btnUnlock"), null);
					btnUnlockGalleryPage[j].SetOnPressed(btnUnlockBoxClick);
					btnUnlockGalleryPage[j].SetBounding(new Rect(137f, y, 167f, 66f));
					boxGalleryPage.Add(btnUnlockGalleryPage[j]);
					priceLabel = new GLabel("" + syaratBox[j] + " jumps", guiskin.GetStyle("textTengah"));
					priceLabel.SetBounding(new Rect(137f, y + 66, 167f, 40f));
					boxGalleryPage.Add(priceLabel);
				}
				// Each locked entry ends with 146 of space: 66 for the buttons, 40 for the labels
				// and a 40 gap.
				y += 146;
			}
		}
		
		posBoxGalleryPage.height = y;
		posBoxGalleryPage.y = scrollY;
	}


	// On Pressed BGM (Background Music) Button
	private void btnBGMClick(NewButton b)
	{
		// Flips the music mute state, records the new choice in saveData and saves it.
		if (soundPlayer.isMute)
		{
			soundPlayer.unMuteBGM();
			saveData.playBGM = true;
		}
		else
		{
			soundPlayer.muteBGM();
			saveData.playBGM = false;
		}
		saveEngine.SaveData(saveData);
	}

	// On Pressed SFX (Sound Effect) Button
	private void btnSFXClick(NewButton b)
	{
		if (soundPlayer.isMuteSFX)
		{
			soundPlayer.unMuteSFX();
			saveData.playSFX = true;
		}
		else
		{
			soundPlayer.muteSFX();
			saveData.playSFX = false;
		}
		saveEngine.SaveData(saveData);
	}

	// On Pressed Setting Link in Menu
	private void btnSettingClick(NewButton b)
	{
		state = -4;
		startShowPage();
	}

	// On Pressed Button Buy in Box page
	private void btnBuyBoxClick(NewButton b)
	{
		// The box index comes from matching the pressed button in btnBuyGalleryPage, which follows
		// the boxNames order.
		int i = 0;
		for (int j = 0; j < btnBuyGalleryPage.Length; j++)
		{
			if (b == btnBuyGalleryPage[j])
			{
				i = j;
				break;
			}
		}
		if (!unlockBox[i])
		{
			// Coins pay for the box at once; 300 coins and a price of 200 leave 100. The gallery
			// is then rebuilt so the box moves to the unlocked list. Without enough coins the shop
			// opens and every gallery button is disabled until closeIAP or closePopUp enables them
			// again.
			if (saveData.coins >= buyBox[i])
			{
				unlockBox[i] = true;
				saveData.coins -= buyBox[i];
				saveData.unlockBox = unlockBox;
				saveEngine.SaveData(saveData);
				updateIsiBoxPage();
			}
			else
			{
				textIAP.Text = "You don't have enough coins to unlock " + getBoxName(i) + ".\nBut don't worry you can get extra coins by purchasing these items:";
				startIAP();
				foreach (NewButton x in btnUnlockGalleryPage)
				{
					if (x != null)
					{
						x.Enabled = false;
					}
				}
				foreach (NewButton y in btnBuyGalleryPage)
				{
					if (y != null)
					{
						y.Enabled = false;
					}
				}
			}
		}
	}

	// Returns tako character name in string
	private string getTakoName(int tipe)
	{
		// Indexes 0 to 7 match the character types used by tryChange and the setTipeTako handlers.
		switch (tipe)
		{
		case 0:
			return "Tako";
		case 1:
			return "PINAT";
		case 2:
			return "SERI";
		case 3:
			return "JUSTIN";
		case 4:
			return "TOWA";
		case 5:
			return "BOREDOM";
		case 6:
			return "RANGER";
		case 7:
			return "OVO";
		default:
			return "";
		}
	}

	// Returns box name in string
	private string getBoxName(int tipe)
	{
		switch (tipe)
		{
		case 0:
			return "alphabet box";
		case 1:
			return "number box";
		case 2:
			return "shape box";
		case 3:
			return "fruit box";
		case 4:
			return "clothes box";
		case 5:
			return "kitchen box";
		case 6:
			return "flower box";
		case 7:
			return "electronic box";
		case 8:
			return "sports box";
		case 9:
			return "animal box";
		case 10:
			return "space box";
		case 11:
			return "vehicles box";
		default:
			return "";
		}
	}

	// Start fetching IAP item
	private void startIAP()
	{
		// loading stays true while inAppManager fetches product listings; this method does not
		// clear it.
		loading = true;
		inAppManager.RequestProductListings();
	}

	// On Pressed Button Unlock in Box page
	private void btnUnlockBoxClick(NewButton b)
	{
		int i = 0;
		for (int j = 0; j < btnUnlockGalleryPage.Length; j++)
		{
			if (b == btnUnlockGalleryPage[j])
			{
				i = j;
				break;
			}
		}
		// An unlock by jumps needs saveData.highestJump of at least syaratBox[i], so a record of
		// 120 unlocks a box that asks for 100. Otherwise a pop-up states the requirement and the
		// gallery buttons stay disabled until that pop-up closes on the box page.
		if (!unlockBox[i])
		{
			if (saveData.highestJump >= syaratBox[i])
			{
				unlockBox[i] = true;
				saveData.unlockBox = unlockBox;
				saveEngine.SaveData(saveData);
				updateIsiBoxPage();
			}
			else
			{
				showPopUp = true;
				textPopUp.Text = "You need " + syaratBox[i] + " jump to unlock";
				foreach (NewButton x in btnUnlockGalleryPage)
				{
					if (x != null)
					{
						x.Enabled = false;
					}
				}
				foreach (NewButton y in btnBuyGalleryPage)
				{
					if (y != null)
					{
						y.Enabled = false;
					}
				}
			}
		}
	}

	// On Go to BoxPage
	private void btnBoxClick(NewButton b)
	{
		// vyGeser resets to 0 when the box page opens. State -3 is the value closePopUp checks
		// before it enables the gallery buttons again.
		startShowPage();
		first = true;
		vyGeser = 0f;
		state = -3;
	}

	// To change Tako (called by the methods below)
	private void tryChange(int tipe)
	{
		// Picking the active character does nothing. For an owned character, new menu and gameplay
		// objects are spawned at the old objects' positions, and a ranger object is made only for
		// types 0 to 4. The choice is saved, and only then are the old objects destroyed, so their
		// positions are still readable while the new ones are placed.
		if (takoActive != tipe)
		{
			if (unlockTako[tipe])
			{
				textSelected[takoActive].Visible = false;
				btnSelectTako[takoActive].Visible = true;
				GameObject takoPose1 = takoPose;
				GameObject takoGameplay1 = takoGameplay;
				GameObject ranger1 = rangerObject;
				takoPose = (GameObject)Instantiate(Resources.Load(takoMenus[tipe]));
				takoPose.GetComponent<Transform>().position = takoPose1.GetComponent<Transform>().position;
				takoPose.GetComponent<AnimasiTakoMainMenu>().revive();
				takoGameplay = (GameObject)Instantiate(Resources.Load(takoGameplays[tipe]));
				takoGameplay.GetComponent<Transform>().position = takoGameplay1.GetComponent<Transform>().position;
				if (tipe >= 0 && tipe <= 4)
				{
					rangerObject = (GameObject)Instantiate(Resources.Load(takoRanger[tipe]));
					rangerObject.SetActive(false);
					gameboy.GetComponent<SpriteRenderer>().sprite = gambarGameboy[tipe];
					
				}
				else
				{
					rangerObject = null;
				}
				takoGameplay.SetActive(false);
				takoActive = tipe;
				textSelected[takoActive].Visible = true;
				btnSelectTako[takoActive].Visible = false;
				saveData.takoActive = takoActive;
				saveEngine.SaveData(saveData);
				Destroy(takoPose1);
				Destroy(takoGameplay1);
				if (ranger1 != null)
				{
					Destroy(ranger1);
				}
			}
			else if (tipe == 1)
			{
				Application.OpenURL("market://details?id=com.JumpJumpDzigh");
				StartCoroutine(changeWhileRating(1));
			}
			else if (tipe == 5)
			{
				Application.OpenURL("http://www.facebook.com/examplestudio");
				StartCoroutine(changeWhileRating(5));
			}
			else if (saveData.coins >= buyTako[tipe])
			{
				saveData.coins -= buyTako[tipe];
				unlockTako[tipe] = true;
				textSelected[takoActive].Visible = false;
				btnSelectTako[takoActive].Visible = true;
				GameObject takoPose1 = takoPose;
				GameObject takoGameplay1 = takoGameplay;
				GameObject ranger1 = rangerObject;
				takoPose = (GameObject)Instantiate(Resources.Load(takoMenus[tipe]));
				takoPose.GetComponent<Transform>().position = takoPose1.GetComponent<Transform>().position;
				takoPose.GetComponent<AnimasiTakoMainMenu>().revive();
				takoGameplay = (GameObject)Instantiate(Resources.Load(takoGameplays[tipe]));
				takoGameplay.GetComponent<Transform>().position = takoGameplay1.GetComponent<Transform>().position;
				if (tipe >= 0 && tipe <= 4)
				{
					rangerObject = (GameObject)Instantiate(Resources.Load(takoRanger[tipe]));
					rangerObject.SetActive(false);
					gameboy.GetComponent<SpriteRenderer>().sprite = gambarGameboy[tipe];
				}
				else
				{
					rangerObject = null;
				}
				takoGameplay.SetActive(false);
				takoActive = tipe;
				textSelected[takoActive].Visible = true;
				btnSelectTako[takoActive].Visible = false;
				btnTakoSelection[takoActive].Visible = false;
				ketUnlockTako[takoActive].Visible = false;
				saveData.takoActive = takoActive;
				saveData.unlockTako = unlockTako;
				saveEngine.SaveData(saveData);
				Destroy(takoPose1);
				Destroy(takoGameplay1);
				if (ranger1 != null)
				{
					Destroy(ranger1);
				}
				showPopUp = true;
				textPopUp.Text = "Unlock Success";
			}
			else
			{
				// With too few coins the shop opens. Unlike the box page, no buttons are disabled
				// here.
				textIAP.Text = "You don't have enough coins to unlock " + getTakoName(tipe) + ".\nBut don't worry you can get extra coins by purchasing these items.";
				startIAP();
			}
		}
	}

	// Unlocks and changes Tako shortly after opening the rating or Facebook page
	private IEnumerator changeWhileRating(int tipe)
	{
		// WaitForSeconds uses scaled time, so this stalls while timeScale is 0. After the wait it
		// grants the character with no further check and switches to it the same way tryChange
		// does.
		yield return new WaitForSeconds(0.5f);
		unlockTako[tipe] = true;
		saveData.unlockTako = unlockTako;
		textSelected[takoActive].Visible = false;
		btnSelectTako[takoActive].Visible = true;
		GameObject takoPose1 = takoPose;
		GameObject takoGameplay1 = takoGameplay;
		GameObject ranger1 = rangerObject;
		takoPose = (GameObject)Instantiate(Resources.Load(takoMenus[tipe]));
		takoPose.GetComponent<Transform>().position = takoPose1.GetComponent<Transform>().position;
		takoPose.GetComponent<AnimasiTakoMainMenu>().revive();
		takoGameplay = (GameObject)Instantiate(Resources.Load(takoGameplays[tipe]));
		takoGameplay.GetComponent<Transform>().position = takoGameplay1.GetComponent<Transform>().position;
		takoGameplay.SetActive(false);
		if (tipe >= 0 && tipe <= 4)
		{
			rangerObject = (GameObject)Instantiate(Resources.Load(takoRanger[tipe]));
			rangerObject.SetActive(false);
			gameboy.GetComponent<SpriteRenderer>().sprite = gambarGameboy[tipe];
		}
		else
		{
			rangerObject = null;
		}
		takoActive = tipe;
		textSelected[takoActive].Visible = true;
		btnSelectTako[takoActive].Visible = false;
		btnTakoSelection[takoActive].Visible = false;
		ketUnlockTako[takoActive].Visible = false;
		saveData.takoActive = takoActive;
		saveEngine.SaveData(saveData);
		Destroy(takoPose1);
		Destroy(takoGameplay1);
		if (ranger1 != null)
		{
			Destroy(ranger1);
		}
		showPopUp = true;
		textPopUp.Text = "Unlock Success";
	}

	
	/// <summary>
	/// There is one handler per character button, because each handler receives only the pressed
	/// button. Each one passes its fixed type to tryChange.
	/// </summary>
	private void setTipeTako0(NewButton b)
	{
		tryChange(0);
	}

	private void setTipeTako1(NewButton b)
	{
		tryChange(1);
	}
	
	private void setTipeTako2(NewButton b)
	{
		tryChange(2);
	}
	
	private void setTipeTako3(NewButton b)
	{
		tryChange(3);
	}

	private void setTipeTako4(NewButton b)
	{
		tryChange(4);
	}

	private void setTipeTako5(NewButton b)
	{
		tryChange(5);
	}

	private void setTipeTako6(NewButton b)
	{
		tryChange(6);
	}

	private void setTipeTako7(NewButton b)
	{
		tryChange(7);
	}

	// On pressed next
	private void doNext()
	{
		// Unlike closePopUp, this resumes without checking timeScale first.
		Debug.Log("Masuk doNext");
		nextToDo();
		Time.timeScale = 1f;
		Debug.Log("beres donext");
	}

	// On pressed purchase on IAP
	private void btnBuyIAP1(NewButton b)
	{
		// productId entries 0 to 2 back the three purchase buttons, and entry 3 is used by
		// removeAds.
		inAppManager.PurchaseProduct(productId[0]);
	}

	// On pressed purchase on IAP
	private void btnBuyIAP2(NewButton b)
	{
		inAppManager.PurchaseProduct(productId[1]);
	}

	// On pressed purchase on IAP
	private void btnBuyIAP3(NewButton b)
	{
		inAppManager.PurchaseProduct(productId[2]);
	}

	// On pressed remove ads
	private void removeAds(NewButton b)
	{
		// Unlike the three other purchase buttons, this sets loading before the request.
		loading = true;
		inAppManager.PurchaseProduct(productId[3]);
	}
}
