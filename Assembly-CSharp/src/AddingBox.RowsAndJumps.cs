using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AddingBox : MonoBehaviour
{
	/// <summary>
	/// Parks boxKosong at x = -8 and, if the gameboy object was placed, moves it to the same spot
	/// and clears posGameBoy. It then refills every slot of the current row ctPembuat that sits
	/// left of the grid. Each refilled box gets its column position, the row's height, zero
	/// velocity and fresh random sprites.
	/// </summary>
	public void replaceBox()
	{
		// The BGM switch runs once, because mustPlayBGM is cleared here and later calls skip it.
		if (udahShowWOF && mustPlayBGM)
		{
			mustPlayBGM = false;
			soundPlayer.playBGM(SoundManager.GAME);
		}
		Vector3 v = boxKosong.GetComponent<Transform>().position;
		v.x = -8f;
		boxKosong.GetComponent<Transform>().position = v;
		if (posGameBoy != -1)
		{
			posGameBoy = -1;
			gameboy.transform.position = v;
		}
		// yPake is the height of the first box still on the grid, scanning from column 0; if all
		// six are off the grid it stays 0.
		float yPake = 0f;
		for (int i = 0; i < 6; i++)
		{
			// The leftmost column sits at x = -3, so anything below -3.05 counts as parked off the
			// grid, such as the x = -8 spot.
			if (tGameObjects [ctPembuat, i].position.x >= -3.05)
			{
				yPake = tGameObjects [ctPembuat, i].position.y;
				break;
			}
		}
		for (int l = 0; l < 6; l++)
		{
			if (tGameObjects[ctPembuat, l].position.x < -3.05)
			{
				Vector3 posR = tGameObjects [ctPembuat, l].position;
				posR.y = yPake;
				// Column l maps to x = l - 3, so columns 0 to 5 span -3 to 2; for example, l = 5
				// gives x = 2.
				posR.x = l - 3;
				tGameObjects[ctPembuat, l].position = posR;
				gameObjects[ctPembuat, l]
					.GetComponent<Rigidbody2D>()
					.velocity = Vector3.zero;

				// jenisBox is drawn from avaBox and indexes sprIsiBox; both the frame from bingkai
				// and the fill sprite are chosen at random.
				int jenisBox = avaBox [UnityEngine.Random.Range (0, avaBox.Count)];

				gameObjects[ctPembuat, l]
					.GetComponent<EngineBox>()
					.setSprite(
						bingkai[UnityEngine.Random.Range(0, bingkai.Length)],
						sprIsiBox[jenisBox][UnityEngine.Random.Range(0, sprIsiBox[jenisBox].Length)]);
			}
		}
	}

	/// <summary>
	/// Rebuilds the next row at height plusCam, leaving gap columns filled by the boxKosong
	/// windows, and may place the gameboy object. It then fades the boxBantuan markers, moves the
	/// ground and borders by perubahanCam, and speeds up time.
	/// </summary>
	public void hapusSatuBaris()
	{
		// ctPembuat cycles through rows 0 to 3; after the first wrap rowsCycled stays true, so
		// boundaries move with the camera only once every row has been placed at least once.
		bool cekBaris = false;
		if (ctPembuat == 3)
		{
			ctPembuat = 0;
			rowsCycled = true;
		}
		else
		{
			ctPembuat++;
		}

		if (rowsCycled)
			cekBaris = true;
		
		if (takoActive == 5) {
			// make 1 - 3 empty room
			idxEmptyBox.Clear ();
			isiRandom.Clear ();
			for (int m = 0; m < 6; m++)
				isiRandom.Add (m);
			// jenisWindow ends as the number of gaps. For example, counterJump 8 with roll 60
			// gives 3; counterJump 12 with roll 30 gives 1; from counterJump 15 on, only a roll
			// above 95 gives 2.
			int jenisWindow = UnityEngine.Random.Range (0, 100);
			if (counterJump < 10) {
				if (jenisWindow < 75)
					jenisWindow = 3;
				else
					jenisWindow = 2;
			} else if (counterJump < 13) {
				if (jenisWindow > 50)
					jenisWindow = 3;
				else if (jenisWindow < 25)
					jenisWindow = 2;
				else
					jenisWindow = 1;
			} else if (counterJump < 15) {
				if (jenisWindow > 80)
					jenisWindow = 3;
				else if (jenisWindow > 40)
					jenisWindow = 2;
				else
					jenisWindow = 1;
			} else {
				if (jenisWindow > 95)
					jenisWindow = 2;
				else
					jenisWindow = 1;
			}

			// Drawing an index and removing it from isiRandom keeps the chosen gap columns
			// distinct.
			int idx = UnityEngine.Random.Range (0, isiRandom.Count);
			idxEmptyBox.Add (isiRandom [idx]);
			isiRandom.RemoveAt (idx);
			if (jenisWindow > 1) {
				idx = UnityEngine.Random.Range (0, isiRandom.Count);
				idxEmptyBox.Add (isiRandom [idx]);
				isiRandom.RemoveAt (idx);
			}
			if (jenisWindow > 2) {
				idx = UnityEngine.Random.Range (0, isiRandom.Count);
				idxEmptyBox.Add (isiRandom [idx]);
				isiRandom.RemoveAt (idx);
			}
			// idx now counts windows placed, in ascending column order. The first gap column gets
			// boxKosong, the second boxKosong2 and the third boxKosong3. At most three are needed,
			// since jenisWindow is at most 3.
			idx = 0;

			// cek satu per satu
			for (int j = 0; j < 6; j++) {
				if (idxEmptyBox.Contains (j)) {
					GameObject selectedWindow = null;
					switch (idx) {
					case 0:
						selectedWindow = boxKosong;
						break;
					case 1:
						selectedWindow = boxKosong2;
						break;
					case 2:
						selectedWindow = boxKosong3;
						break;
					}
					idx++;

					// posisiin
					Vector3 posW = selectedWindow.transform.position;
					posW.x = (j - 3) * 1;
					posW.y = plusCam + 0.5f;
					selectedWindow.transform.position = posW;
					selectedWindow.rigidbody2D.velocity = Vector3.zero;

					// Moving the row's box at the gap column to x = -8 puts it past the -3.05 mark
					// that replaceBox treats as off the grid.
					Vector3 posR = tGameObjects [ctPembuat, j].position;
					posR.x = -8f;
					tGameObjects [ctPembuat, j].position = posR;

					// Gravity follows takoActive: 0.75 in mode 1, 0.6 in mode 7, otherwise 1. The
					// same rule is applied to every falling object this method places.
					if (takoActive == 1)
						selectedWindow.GetComponent<Rigidbody2D>().gravityScale = 0.75f;
					else if (takoActive == 7)
						selectedWindow.GetComponent<Rigidbody2D>().gravityScale = 0.6f;
					else
						selectedWindow.GetComponent<Rigidbody2D>().gravityScale = 1f;
				} else {
					Vector3 posR = tGameObjects [ctPembuat, j].position;
					posR.x = j - 3;
					posR.y = plusCam;
					tGameObjects [ctPembuat, j].position = posR;
	                
					gameObjects [ctPembuat, j]
					.GetComponent<Rigidbody2D> ()
					.velocity = Vector3.zero;
	                
					// reset lantai pembuka
					int jenisBox = avaBox [UnityEngine.Random.Range (0, avaBox.Count)];
					gameObjects [ctPembuat, j]
					.GetComponent<EngineBox> ()
					.setSprite (
						bingkai [UnityEngine.Random.Range (0, bingkai.Length)],
						sprIsiBox [jenisBox] [UnityEngine.Random.Range (0, sprIsiBox [jenisBox].Length)]);
					// The boxBantuan marker for this column lines up under it at height posBoxBay
					// and takes the current opacity.
					Vector3 posBoxB = (boxBantuan [j].GetComponent<Transform> ().position);
					posBoxB.x = posR.x;
					posBoxB.y = posBoxBay;
					boxBantuan [j].GetComponent<Transform> ().position = posBoxB;
					boxBantuan [j].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, opacity);

					if (takoActive == 1)
						gameObjects [ctPembuat, j].GetComponent<Rigidbody2D> ().gravityScale = 0.75f;
					else if (takoActive == 7)
						gameObjects [ctPembuat, j].GetComponent<Rigidbody2D> ().gravityScale = 0.6f;
					else
						gameObjects [ctPembuat, j].GetComponent<Rigidbody2D> ().gravityScale = 1f;
				}

			}
			
		} else {
			// biasa
			if (doRandom) {
				// In mode 3 a new gap column is drawn and doRandom is cleared, so the next row
				// reuses it and sets doRandom again; the gap therefore moves every other row.
				lokasiDibuat = UnityEngine.Random.Range (0, 6);
				if (takoActive == 3)
					doRandom = false;
			} else {
				doRandom = true;
			}

			posGameBoy = -1;
			if (takoActive >= 0 && takoActive <= 4 && !evolved) {
				int gbAppear = UnityEngine.Random.Range (0, 100);
				// The roll in 0 to 99 must reach syaratGameBoy(). For example, counterJump 25
				// gives 92, so 8 rolls in 100 place the object.
				if (gbAppear >= syaratGameBoy ()) {
					posGameBoy = UnityEngine.Random.Range (0, 6);
					if (takoActive == 4) {
						// In mode 4 the gap spans lokasiDibuat and its left neighbour, so the
						// collectible is shifted off both; for example, gap at 4 and pick 4 moves
						// it to 2.
						if (lokasiDibuat == posGameBoy || lokasiDibuat - 1 == posGameBoy) {
							if (lokasiDibuat >= 4) {
								posGameBoy = lokasiDibuat - 2;
							} else {
								posGameBoy += 2;
							}
						}
					} else if (lokasiDibuat == posGameBoy)
						if (lokasiDibuat == 5)
							posGameBoy--;
						else
							posGameBoy++;
				}

				if (posGameBoy != -1) {
					// The object sits 0.15 right of its column's left edge and 0.3 below the row
					// height.
					gameboy.transform.position = new Vector3 (posGameBoy - 3 + 0.15f, plusCam - 0.3f, 0f);
					gameboy.rigidbody2D.velocity = Vector2.zero;
					if (takoActive == 1)
						gameboy.rigidbody2D.gravityScale = 0.75f;
					else if (takoActive == 7)
						gameboy.rigidbody2D.gravityScale = 0.6f;
					else
						gameboy.rigidbody2D.gravityScale = 1f;
				}
			}

			for (int l = 0; l < 6; l++) {
				if (posGameBoy != -1 && l == posGameBoy) {
					// The box in the gameboy's column is parked at (-8, -10, 1), leaving that
					// column to the collectible.
					tGameObjects [ctPembuat, l].position = new Vector3 (-8f, -10, 1);
				} else if (l == lokasiDibuat) {
					Vector3 posW = boxKosong.GetComponent<Transform> ().position;
					posW.x = (l - 3) * 1;
					posW.y = plusCam + 0.5f;
					boxKosong.GetComponent<Transform> ().position = posW;
					boxKosong.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;

					Vector3 posR = tGameObjects [ctPembuat, l].position;
					posR.x = -8f;
					tGameObjects [ctPembuat, l].position = posR;

					// Mode 4 adds a second gap to the left, using boxKosong2 at x = l - 4. At
					// column 0 there is no left neighbour, so lokasiDibuat is bumped to 1. The
					// next loop pass then takes column 1 as the gap and parks column 0, so the gap
					// ends up spanning columns 0 and 1.
					if (takoActive == 4) {
						Vector3 offScreen = new Vector3 (-8f, -10, 1);
						if (l == 0) {
							lokasiDibuat++;
						} else {
							// Column l - 1 was already filled on the previous pass; this overrides
							// it.
							tGameObjects [ctPembuat, l - 1].position = offScreen;
							posW = boxKosong2.GetComponent<Transform> ().position;
							posW.x = (l - 4) * 1;
							posW.y = plusCam + 0.5f;
							boxKosong2.GetComponent<Transform> ().position = posW;
							boxKosong2.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
						
							Vector3 posBoxB = (boxBantuan [l - 1].GetComponent<Transform> ().position);
							// The marker for the left gap column is pushed 10 units right of that
							// column instead of sitting under it.
							posBoxB.x = posW.x + 10;
							posBoxB.y = posBoxBay;
							boxBantuan [l - 1].GetComponent<Transform> ().position = posBoxB;
							boxBantuan [l - 1].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, opacity);
						}
					}


					if (takoActive == 1)
						boxKosong.GetComponent<Rigidbody2D> ().gravityScale = 0.75f;
					else if (takoActive == 7)
						boxKosong.GetComponent<Rigidbody2D> ().gravityScale = 0.6f;
					else
						boxKosong.GetComponent<Rigidbody2D> ().gravityScale = 1f;
				} else {
					Vector3 posR = tGameObjects [ctPembuat, l].position;
					posR.x = l - 3;
					posR.y = plusCam;
					tGameObjects [ctPembuat, l].position = posR;
	                
					gameObjects [ctPembuat, l]
					.GetComponent<Rigidbody2D> ()
					.velocity = Vector3.zero;
	                
					// reset lantai pembuka
					int jenisBox = avaBox [UnityEngine.Random.Range (0, avaBox.Count)];
					gameObjects [ctPembuat, l]
					.GetComponent<EngineBox> ()
					.setSprite (
						bingkai [UnityEngine.Random.Range (0, bingkai.Length)],
						sprIsiBox [jenisBox] [UnityEngine.Random.Range (0, sprIsiBox [jenisBox].Length)]);
					Vector3 posBoxB = (boxBantuan [l].GetComponent<Transform> ().position);
					posBoxB.x = posR.x;
					posBoxB.y = posBoxBay;
					boxBantuan [l].GetComponent<Transform> ().position = posBoxB;
					boxBantuan [l].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, opacity);

					if (takoActive == 1)
						gameObjects [ctPembuat, l].GetComponent<Rigidbody2D> ().gravityScale = 0.75f;
					else if (takoActive == 7)
						gameObjects [ctPembuat, l].GetComponent<Rigidbody2D> ().gravityScale = 0.6f;
					else
						gameObjects [ctPembuat, l].GetComponent<Rigidbody2D> ().gravityScale = 1f;
				}
			}
		}

		// Each row lowers opacity by 0.2 and lifts posBoxBay by 1, clamping at 0. From 1, the
		// markers vanish after five rows.
		if (opacity > 0) {
			opacity -= 0.2f;
			posBoxBay += 1;
			if (opacity < 0)
				opacity = 0;
		}

		// perubahanCam is zeroed on every call, so any shift gathered before rowsCycled is true is
		// dropped, not applied later.
		if (cekBaris) {
			Vector3 posCam = tanah.gameObject.GetComponent<Transform>().position;
			posCam.y += perubahanCam;
			tanah.gameObject.GetComponent<Transform>().position = posCam;
	        
			posCam = batasKiri.gameObject.GetComponent<Transform>().position;
			posCam.y += perubahanCam;
			batasKiri.gameObject.GetComponent<Transform>().position = posCam;
	        
			posCam = batasKanan.gameObject.GetComponent<Transform>().position;
			posCam.y += perubahanCam;
			batasKanan.gameObject.GetComponent<Transform>().position = posCam;
		}
		perubahanCam = 0;
		
		// counterMusic counts 0 to 5, so every sixth row adds 0.05 to timeGame and applies it to
		// both timeScale and pitch. The increase stops once timeGame reaches 2; from 1.0 that is
		// about 20 steps, or 120 rows.
		if (timeGame < 2f) {
			if (counterMusic == 5) {
				timeGame += .05f;

                // Pitch
                GetComponent<SoundManager>().changePitch(timeGame);
                Time.timeScale = timeGame;
				counterMusic = 0;
			} else
				counterMusic++;
		}

		// The tutorial stage moves forward one step per row, up to 5.
		if (showTutorial && stateTutorGame < 5) {
			stateTutorGame++;
		}
	} // Force create box (spawnBox)

	/// <summary>
	/// Gives the minimum roll for the gameboy object to appear, falling as counterJump grows. A
	/// result of 101 can never be met by a roll of 0 to 99, so there is no spawn for the first five
	/// jumps.
	/// </summary>
	private int syaratGameBoy()
	{
		if (counterJump > 30)
		{
			return 84;
		}
		if (counterJump > 20)
		{
			return 92;
		}
		if (counterJump > 10)
		{
			return 96;
		}
		if (counterJump > 5)
		{
			return 98;
		}
		return 101;
	}

	/// <summary>
	/// Parks all six boxBantuan markers at (-8, -10), but only while takoGameplay is active in the
	/// hierarchy.
	/// </summary>
	public void buangBayangan()
	{
		if (takoGameplay.activeInHierarchy)
		{
			Vector3 posBoxB = new Vector3(-8f, -10f);
			int i = 0;
			while (i < 6)
			{
				boxBantuan[i].GetComponent<Transform>().position = posBoxB;
				i++;
			}
		}
	}

	/// <summary>
	/// Outside state 2 this returns the origin. In state 2 it returns where the current row's slot
	/// at lokasiDibuat now is.
	/// </summary>
	public Vector3 getBoxPosition()
	{
		if (state == 2)
			return tGameObjects [ctPembuat, lokasiDibuat].position;
		else
			return new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// Runs only while zoomed in. It starts the first jump text, choosing the textJudul set when
	/// takoGameplay is inactive and the jumpText set otherwise.
	/// </summary>
	public void tryShowJump()
	{
		if (zoomIn)
		{
			GetComponent<SoundManager>().playSFX(1);
			showJump = true;
			if (!takoGameplay.activeInHierarchy)
			{
				textJudul[0].GetComponent<EngineJump>().setReady(0);
			}
			else
			{
				jumpText[0].GetComponent<EngineJump>().setReady(0);
			}
		}
	}

	private void playEffect(GameObject x)
	{
		foreach (Transform t in x.GetComponent<Transform>())
		{
			t.gameObject.GetComponent<ParticleHandler>().play();
		}
	}

	/// <summary>
	/// Called once per jump; it adds coins and returns true when this jump starts a slow-motion
	/// zoom. Coins are 1 base plus a mode bonus. For example, mode 2 on jump 16 gives 3.
	/// </summary>
	public bool tryZoomIn()
	{
		counterJump++;

		if (takoActive == 0) {
			if (counterJump > 10)
				nCoin++;
		} else if (takoActive == 2) {
			if (counterJump > 15)
				nCoin += 2;
		} else if (takoActive == 7) {
			nCoin += 2;
		}else if (takoActive == 6) {
			nCoin += 1;
		}
		nCoin++;

		GetComponent<SoundManager>().playSFX(0);
		totalJump--;

		// totalJump counts down to the next zoom; state 17 forces a zoom on every jump.
		if (totalJump == 0 || state == 17)
		{
			playEffect(efekTakoLoncat);
			zoomIn = true;
			Time.timeScale = 0.5f;
            GetComponent<SoundManager>().changePitch(0.5f);
			if (totalJump == 0)
			{
				if (syaratJump2 < syaratBox.Length)
				{
					// The refill is the gap between consecutive syaratBox entries, so syaratJump2
					// must be at least 1. For example, entries 5 and 12 with syaratJump2 at 1 give
					// 7 jumps. Past the end of the array the refill is a flat 10.
					totalJump = syaratBox[syaratJump2] - syaratBox[syaratJump2 - 1];
					syaratJump2++;
				}
				else
				{
					totalJump = 10;
				}
			}
			tryShowJump();

			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Undoes tryZoomIn: it restores timeGame to both timeScale and pitch and resets both jump
	/// texts, but only while zoomed in.
	/// </summary>
	public void tryZoomOut()
	{
		if (zoomIn)
		{
            Time.timeScale = timeGame;
            GetComponent<SoundManager>().changePitch(timeGame);
            zoomIn = false;
			zoomOut = true;
			showJump = false;
			jumpText[0].GetComponent<EngineJump>().reset();
			jumpText[1].GetComponent<EngineJump>().reset();
		}
	}

	public void playSFX (int idx) {
		GetComponent<SoundManager> ().playSFX (idx);
	}

	/// <summary>
	/// During tutorial stages 2 to 4 in state 2, boxes are held with stopBox every physics step.
	/// While zoomed, the two jump texts follow takoPose or takoGameplay. Their EngineJump states
	/// are chained so that the second text starts once the first reaches state 1.
	/// </summary>
	private void FixedUpdate()
	{
		if (state == 2 && showTutorial) {
			if (stateTutorGame == 2 || stateTutorGame == 3 || stateTutorGame == 4)
				stopBox ();
		}

		if (zoomIn && showJump) {
			Vector3 posW;
			if (!takoGameplay.activeInHierarchy) {
				posW = takoPose.GetComponent<Transform>().position;
				posW.x -= 0.1f;
				posW.y -= 0.4f;
				textJudul[1].GetComponent<Transform>().position = posW;

				posW = takoPose.GetComponent<Transform>().position;
				posW.x += 0.2f;
				posW.y -= 0.1f;
				textJudul[0].GetComponent<Transform>().position = posW;

				if (textJudul[1].GetComponent<EngineJump>().getState() == -1 && textJudul[0].GetComponent<EngineJump>().getState() == 1) {
					textJudul[1].GetComponent<EngineJump>().setReady(0);
				}
			}
			else {
				posW = takoGameplay.GetComponent<Transform>().position;
				posW.x -= 0.2f;
				posW.y -= 0.4f;
				jumpText[1].GetComponent<Transform>().position = posW;

				posW = takoGameplay.GetComponent<Transform>().position;
				posW.x += 0.4f;
				posW.y -= 0.1f;
				jumpText[0].GetComponent<Transform>().position = posW;

				if (jumpText[1].GetComponent<EngineJump>().getState() == -1 && jumpText[0].GetComponent<EngineJump>().getState() == 1) {
					jumpText[1].GetComponent<EngineJump>().setReady(0);
				}
				else if (jumpText[1].GetComponent<EngineJump>().getState() == 1 && jumpText[0].GetComponent<EngineJump>().getState() == 1) {
					jumpText[0].GetComponent<EngineJump>().setReady(-2);
				}
				else if (jumpText[1].GetComponent<EngineJump>().getState() == 1 && jumpText[0].GetComponent<EngineJump>().getState() == -1) {
					jumpText[1].GetComponent<EngineJump>().setReady(-2);
				}
			}
		}
	}

	/// <summary>
	/// Returns true if any of three x points, posTako.x and posTako.x ± 0.32, lies strictly between
	/// a box's x and x + 1. Gap columns are skipped, and so is the left neighbour in mode 4. For
	/// example, a box at 0 and posTako.x = -0.2 give -0.2 + 0.32 = 0.12, so the result is true. A
	/// point exactly on an edge does not count.
	/// </summary>
	public bool bakalKejeduk(Vector3 posTako)
	{
		if (notCreated)
		{
			return false;
		}

		for (int i = 0; i < 6; i++)
		{
			if (takoActive == 4)
			{
				if (i != lokasiDibuat && i != lokasiDibuat - 1)
				{
					Vector3 posR = tGameObjects[ctPembuat, i].position;
	                
					if (posTako.x - 0.32f > posR.x && posTako.x - 0.32f < posR.x + 1)
					{
						return true;
					}
					else if (posTako.x + 0.32f > posR.x && posTako.x + 0.32f < posR.x + 1)
					{
						return true;
					}
					else if (posTako.x > posR.x && posTako.x < posR.x + 1)
					{
						return true;
					}
				}
			}
			else
			{
				if (i != lokasiDibuat)
				{
					Vector3 posR = tGameObjects[ctPembuat, i].position;
	                
					if (posTako.x - 0.32f > posR.x && posTako.x - 0.32f < posR.x + 1)
					{
						return true;
					}
					else if (posTako.x + 0.32f > posR.x && posTako.x + 0.32f < posR.x + 1)
					{
						return true;
					}
					else if (posTako.x > posR.x && posTako.x < posR.x + 1)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// The first call returns 0 and clears any coasting speed. The keyboard wins over touch, giving
	/// a fixed -5 or 5.
	/// </summary>
	private float getDeltaYTouch()
	{
		if (first)
		{
			first = false;
			vyGeser = 0;
			return 0;
		}
        
		float deltaY = 0;
        
		// Check Keyboard
		float deltaKb = Input.GetAxis("Vertical");
		if (deltaKb < 0)
		{
			return -5;
		}
        
		else if (deltaKb > 0)
		{
			return 5;
		}
        
		// Check Touch
		if (Input.touchCount > 0)
		{
			Touch currentTouch = Input.GetTouch(0);
			switch (currentTouch.phase)
			{
				case TouchPhase.Began:
					startY = currentTouch.position.y;
					break;
				case TouchPhase.Canceled:
					// On Ended or Canceled the last drag delta becomes vyGeser, and this frame
					// returns 0; that speed is then fed back while no finger is down.
					vyGeser = startY - currentTouch.position.y;
					startY = currentTouch.position.y;
					break;
				case TouchPhase.Ended:
					vyGeser = startY - currentTouch.position.y;
					startY = currentTouch.position.y;
					break;
				case TouchPhase.Moved:
					// A start minus current position means an upward drag yields a negative delta.
					deltaY = startY - currentTouch.position.y;
					startY = currentTouch.position.y;
					break;
				case TouchPhase.Stationary:
					startY = currentTouch.position.y;
					// A tiny non-zero value, not 0, is returned while the finger is held still.
					deltaY = 0.0001f;
					break;
			}
		}
		else
		{
			// The stored speed is returned before it decays. With vyGeser at 10 and deltaTime at
			// 0.02, the next value is 10 × 0.94 = 9.4, and it snaps to 0 inside ±0.1.
			deltaY = vyGeser;
            
			vyGeser = Mathf.Lerp(vyGeser, 0, Time.deltaTime * 3);
			if (vyGeser < 0.1f && vyGeser > -0.1f)
				vyGeser = 0;
            
		}
        
		return deltaY;
	}

	/// <summary>
	/// In statePage 0 both page positions slide toward x = 11, then statePage becomes 1. In
	/// statePage 2 they slide toward 801, and once x passes 800 any state from -1 to -5 is resolved
	/// and statePage becomes -1. Other statePage values do nothing.
	/// </summary>
	private void updatePage()
	{
		switch (statePage)
		{
			case 0:
				{
					// A lerp toward 11 gets closer but never reaches it in float steps; the check
					// ends as soon as x is within 0.01 of 11.
					if (posShowPage.x < 11 - 0.01f)
					{
						posShowPage.x = Mathf.Lerp(posShowPage.x, 11, Time.deltaTime * 20);
						posAtasPage.x = Mathf.Lerp(posAtasPage.x, 11, Time.deltaTime * 20);
					}
					else
					{
						statePage = 1;
					}

					break;
				}
			case 2:
				{
					if (posShowPage.x >= 800)
					{
						if (state <= -1 && state >= -5)
						{
							if (state == -1) // Submit
							{
								if (showPopUpSubmit)
								{
									state = 6;
									showPopUpSubmit = false;
								}
								else
								{
									state = 0;
								}

							}
							else
							{
								state = 0;
							}
						}
						statePage = -1;
					}

					if (posShowPage.x < 801)
					{
						// Aiming at 801 while checking for 800 lets the lerp cross the threshold
						// in a finite number of frames.
						posShowPage.x = Mathf.Lerp(posShowPage.x, 801, Time.deltaTime * 20);
						posAtasPage.x = Mathf.Lerp(posAtasPage.x, 801, Time.deltaTime * 20);
					}
					break;

				}
		}

	}

	/// <summary>
	/// Plays menu music at volume 0.2. Unless saveData.buyRA is set it shows the banner, and it
	/// starts the close ad only once realtime passes timeAds and noAds is false.
	/// </summary>
	private void playSoundOnResult()
	{
		soundPlayer.playBGM (SoundManager.MENU);
		soundPlayer.changeVolume (0.2f);
		if (!saveData.buyRA) {
			bannerView.Show ();
			if (timeAds < Time.realtimeSinceStartup && !noAds) {
				StartCoroutine (showCloseAd ());
			}
		}

		
	}

	/// <summary>
	/// Deals reward sprites onto eight wheel slices in random order: three slices of reward 0, two
	/// of reward 1, and one each of rewards 2, 3 and 4. slots holds indices 0 to 7 and one is drawn
	/// per entry, so gambarJuring is expected to have eight entries.
	/// </summary>
	private void setGambarWheel()
	{
		ArrayList slots = new ArrayList ();

		for (int i = 0; i < 8; i++)
			slots.Add (i);

		for (int i = 0; i < gambarJuring.Length; i++) {
			int pick = UnityEngine.Random.Range (0, slots.Count);
			int pos = (int)slots [pick];
			slots.RemoveAt (pick);
			if (i < 3)
				gambarJuring [pos].GetComponent<SpriteRenderer>().sprite = gambarReward[0];
			else if (i < 5)
				gambarJuring [pos].GetComponent<SpriteRenderer>().sprite = gambarReward[1];
			else if (i < 6)
				gambarJuring [pos].GetComponent<SpriteRenderer>().sprite = gambarReward[2];
			else if (i < 7)
				gambarJuring [pos].GetComponent<SpriteRenderer>().sprite = gambarReward[3];
			else if (i < 8)
				gambarJuring [pos].GetComponent<SpriteRenderer>().sprite = gambarReward[4];
			
		}
	}

	/// <summary>
	/// Coroutine that waits for sound idxSound to finish before it plays the light particles and
	/// shows the wheel item. For sound 19 it also plays effect 21.
	/// </summary>
	IEnumerator ShowItem(int idxSound)
	{
		// This waits until isSFXFinish reports the sound has ended, then shows the item.
		while (!soundPlayer.isSFXFinish(idxSound))
			yield return null;

		particleCahaya.SetActive (true);
		foreach (Transform t in particleCahaya.transform)
		{
			t.gameObject.GetComponent<ParticleHandler>().play();
		}
		if (idxSound == 19)
			playSFX (21);
		
		posWheelItem[itemToShow].y = 966;
		posPopWheel.x = -400;
		// State 17 also makes tryZoomIn zoom on every jump regardless of totalJump.
		state = 17;
		Color shadeColor = shadeObject.GetComponent<SpriteRenderer>().color;
		// The shade starts fully transparent before it is activated, and transisiState and
		// transparentShade are reset so its fade starts from zero.
		shadeColor.a = 0;
		shadeObject.GetComponent<SpriteRenderer> ().color = shadeColor;
		shadeObject.SetActive (true);

		transisiState = 0;
		transparentShade = 0;
	}
}
