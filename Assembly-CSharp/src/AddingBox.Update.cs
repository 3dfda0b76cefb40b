/*
 * Runs AddingBox's per-frame logic as a state machine keyed on the integer field state. Sub-steps
 * are kept in transisiState, stateChecker, stateTutorGame and stateChangeToRanger, and progress in
 * shared fields such as putihAlpha, seconds, timeCounter and ctTimeLose. Each frame first advances
 * the intro-skip fade, then calls updatePage, then runs exactly one branch of a long if/else chain
 * chosen by showIAP and state, and finally reads the Escape key. The chain covers the intro (-10
 * to -6), the menu pages (-5 to -1), the results tally (6) and the wheel prize flow (5, 16, 17,
 * 18). Every other state falls to the final else, which drives tutorial arrows, white flashes,
 * zooms, the camera and the pre-run countdown.
 */
using UnityEngine;

public partial class AddingBox : MonoBehaviour
{
	private void Update()
    {
        // Skipping the intro is a two-phase fade. goToFinish raises putihAlpha by 0.1 per frame
        // until it reaches 1, then backToFinish lowers it by 0.1 per frame, so each phase takes
        // about ten frames. While either phase runs, the skip input further down is not read.
        if (goToFinish)
        {
            putihAlpha += 0.1f;

            if (putihAlpha >= 1f)
            {
                goToFinish = false;
                backToFinish = true;
                // At full putihAlpha the switch happens behind the white cover: menu music starts
                // and the fade reverses.
                soundPlayer.playBGM(SoundManager.MENU);
            }
        }
        else if (backToFinish)
        {
            putihAlpha -= 0.1f;

            if (putihAlpha <= 0f)
            {
                backToFinish = false;

                // Once the fade is gone, the menu is put straight into its resting layout: state
                // 0, the five menu buttons at 230, the coin and highest labels at x 0 and the menu
                // button at 480. These are the same values state -6 eases them toward.
                state = 0;
                for (int i = 0; i < 5; i++)
                {
                    posMenuBtn[i].y = 230f;
                }
                posLCoin.x = 0;
                posLHighest.x = 0;
                posBtnMenu.y = 480f;

                // The walls are instantiated here when the skip came before state -9 created them.
                if (batasKiri == null)
                {
                    batasKiri = (GameObject)GameObject.Instantiate(Resources.Load("BatasKiri"));
                    batasKanan = (GameObject)GameObject.Instantiate(Resources.Load("BatasKanan"));
                }

                Vector3 newPos		= batasKiri.GetComponent<Transform>().position;
                // Each wall sits half a unit outside the visible width, whose half-size is
                // ortoSize * resLayar. With ortoSize 5 and resLayar 0.6, the left wall goes to x
                // -3.5 and the right to 3.5.
                newPos.x			= ortoSize * resLayar * -1.0f - 0.5f;
                newPos.y			= 5.0f;
                batasKiri.GetComponent<Transform>().position = newPos;
                newPos				= batasKanan.GetComponent<Transform>().position;
                newPos.x			= ortoSize * resLayar + 0.5f;
                newPos.y			= 5.0f;
                batasKanan.GetComponent<Transform>().position = newPos;

                // setFinish moves the three title texts and the menu pose to the end of their
                // animations, and the titles are then set to fixed menu positions.
                textJudul[0].GetComponent<EngineJump>().setFinish();
                textJudul[1].GetComponent<EngineJump>().setFinish();
                textJudul[2].GetComponent<EngineJump>().setFinish();
                takoPose.GetComponent<AnimasiTakoMainMenu>().setFinish();

                newPos				= textJudul[0].GetComponent<Transform>().position;
                newPos.x			= 0.15f;
                newPos.y			= 2f;
                newPos.z			= 0;
                textJudul[0].GetComponent<Transform>().position = newPos;
                newPos				= textJudul[1].GetComponent<Transform>().position;
                newPos.x			= -0.15f;
                newPos.y			= 1.7f;
                newPos.z			= 0;
                textJudul[1].GetComponent<Transform>().position = newPos;
                newPos				= textJudul[2].GetComponent<Transform>().position;
                newPos.x			= -0.05f;
                newPos.y			= -0.41f;
                newPos.z			= 0;
                textJudul[2].GetComponent<Transform>().position = newPos;

                // The transition screen is made transparent and deactivated rather than destroyed,
                // unlike the state -7 path, and the splash screen is hidden.
                Color newColor = transitionScreen.GetComponent<SpriteRenderer>().color;
                newColor.a = 0;
                transitionScreen.GetComponent<SpriteRenderer>().color = newColor;
                transitionScreen.SetActive(false);
                splashScreen.SetActive(false);

                // The intro zoom is cancelled and the camera snapped to full size at x 0, so the
                // zoomIn and zoomOut branches below have nothing left to do.
                zoomIn = false;

                Camera.main.orthographicSize = ortoSize;
                zoomOut = false;
                Vector3 newPosition = Camera.main.transform.position;
                newPosition.x = 0f;
                Camera.main.GetComponent<Transform>().position = newPosition;

                if (menuBox != null) { Destroy(menuBox); }
            }
        }
        else
        {
            // The intro can be skipped only in states -9 and -8, by any touch or by holding the A
            // key; the fade then starts from 0.
            if (state >= -9 && state <= -8)
            {
                if (Input.touchCount > 0 || Input.GetKey(KeyCode.A))
                {
                    putihAlpha = 0f;
                    goToFinish = true;
                }
            }
        }
        // updatePage runs on every frame, before the state chain and whatever the state.
        updatePage();
		// The purchase page overrides every state: while showIAP is set, a touch drag scrolls it
		// and no branch of the chain runs. Its y is held between -(height - 727) and 250, so a
		// page 1200 high can scroll up to -473.
		if (showIAP)
		{
			posHalamanIAP.y += getDeltaYTouch();
			if (posHalamanIAP.y < (posHalamanIAP.height - 727) * -1)
			{
				posHalamanIAP.y = (posHalamanIAP.height - 727) * -1;
			}
			else if (posHalamanIAP.y > 750 - 500)
			{
				posHalamanIAP.y = 750 - 500;
			}
		}
		else if (state == -10)
		{
			// State -10 waits until the sound player reports finished, then shows the menu pose
			// and fades transitionScreen in over one second of Time.deltaTime. seconds is clamped
			// to 1, so alpha never passes 1.
			if (soundPlayer.isFinish())
			{
				takoPose.SetActive(true);

				Color newColor = transitionScreen.GetComponent<SpriteRenderer>().color;
				seconds += Time.deltaTime;
				if (seconds > 1f) { seconds = 1f; }
				newColor.a = seconds;
				transitionScreen.GetComponent<SpriteRenderer>().color = newColor;
				// A fully opaque screen moves to -9, starts the pose animation at step 0 and
				// resets seconds for the fade in state -7.
				if (newColor.a >= 1f) { state = -9; takoPose.GetComponent<AnimasiTakoMainMenu>().setState(0); seconds = 0f; }
			}
		}
		else if (state == -9)
		{
			// State -9 waits for the pose animation to report step 10. It then creates the side
			// walls at ±3.5, plays the jump effect and starts the intro zoom in state -8.
			if (takoPose.GetComponent<AnimasiTakoMainMenu>().getStateChar() == 10)
			{
				batasKiri = (GameObject)GameObject.Instantiate(Resources.Load("BatasKiri"));
				batasKanan = (GameObject)GameObject.Instantiate(Resources.Load("BatasKanan"));

				Vector3 newPos		= batasKiri.GetComponent<Transform>().position;
				newPos.x			= -3.5f;
				newPos.y			= 5.0f;
				batasKiri.GetComponent<Transform>().position = newPos;
				newPos				= batasKanan.GetComponent<Transform>().position;
				newPos.x			= 3.5f;
				newPos.y			= 5.0f;
				batasKanan.GetComponent<Transform>().position = newPos;

				state = -8;
				playEffect(efekTakoLoncat);
				zoomIn = true;

				tryShowJump();
			}			
		}
		else if (state == -7)
		{
			// State -7 fades transitionScreen out over one second (alpha is 1 - seconds), then
			// destroys it, revives the menu pose and moves to -6.
			Color newColor = transitionScreen.GetComponent<SpriteRenderer>().color;
			seconds += Time.deltaTime;
			if (seconds > 1f) { seconds = 1f; }
			newColor.a = 1-seconds;
			transitionScreen.GetComponent<SpriteRenderer>().color = newColor;
			if (newColor.a <= 0f)
			{
				Destroy(transitionScreen);
				state = -6;
				takoPose.GetComponent<AnimasiTakoMainMenu>().revive();
				seconds = 0f;
			}
		}
		else if (state == -6)
		{
			// State -6 eases the menu back into place. The coin and highest labels slide to x 0
			// and the menu button drops toward 480. Only once that button is within 5 of 480 do
			// the five menu buttons move, and then one at a time: the loop stops at the first
			// button still more than 5 above 230, so button i+1 starts only after button i is
			// close.
			posLCoin.x = Mathf.Lerp(posLCoin.x, 0, Time.deltaTime * 5f);
			posLHighest.x = Mathf.Lerp(posLHighest.x, 0, Time.deltaTime * 5f);
			posBtnMenu.y = Mathf.Lerp(posBtnMenu.y, 480f, Time.deltaTime * 20f);
			if (posBtnMenu.y <= 480f + 5f)
			{
				for (int i = 0; i < 5; i++)
				{
					posMenuBtn[i].y = Mathf.Lerp(posMenuBtn[i].y, 230f, Time.deltaTime * 20f);
					if (posMenuBtn[i].y > 230f + 5f) { break; }

				}
			}
			// The state ends on posLCoin alone, snapping it and the menu button to their final
			// values; the five buttons keep their last eased y.
			if (posLCoin.x <= 0.1)
			{
				posLCoin.x = 0;
				posBtnMenu.y = 480f;
				state = 0;
			}
		}
		else if (state == 7)
		{
			// State 7 slides the notes panel toward 800. At 798 the panel is reset below, and the
			// three-count countdown restarts with gamestarted set and state 2.
			posNotes.y = Mathf.Lerp(posNotes.y, 800f, Time.deltaTime * 20f);
			if (posNotes.y >= 798f)
			{
				gamestarted = true;
				posNotes.y = -632f;
				state = 2;
				counterGamePlay = 3;
				posLabelCounter.y = -300f;
				angkaDisplay.Text = "" + counterGamePlay;
				transShadeCounter = 1f;
				nextShadeCounter = 1f;
				soundPlayer.playSFX(7);
			}
		}
		else if (state == 6)
		{
			// State 6 is the results screen. The shade fades in at one unit per second, and once
			// it is half opaque the notes panel rises at 800 units per second toward y 49.
			if (transparentShade < 1f) { transparentShade += Time.deltaTime * 1f; }
			if (transparentShade >= 0.5f)
			{
				if (posNotes.y < 49f)
				{
					float newY = posNotes.y;
					newY += Time.deltaTime * 800f;
					// The panel is held at 48 while the first row appears. Its caption shows at
					// once with sound 12 and its number 0.35 s later. Only then is y set to 49,
					// labelShown to 1 and counterResult to 0, which starts the tally.
					if (newY > 49f)
					{
						newY = 48f;
						if (!labelHasil[0, 0].Visible)
						{
							labelHasil[0, 0].Visible = true;
                            soundPlayer.playSFX(12);
							timeCounter = Time.realtimeSinceStartup + 0.35f;
						}
						else if (timeCounter < Time.realtimeSinceStartup)
						{
							labelHasil[0, 1].Visible = true;
							labelShown = 1;
							counterResult = 0;
							timeCounter = Time.realtimeSinceStartup + 0.5f;
							newY = 49f;
							skip = false;
						}
					}
					posNotes.y = newY;
				}
				else
				{
					// A touch during the tally fills in every remaining row in one frame.
					// labelHasil rows are the jump, coin and total rows; column 0 is the caption
					// and column 1 the number, and row labelShown - 1 is the one being counted.
					// Once all three rows are shown (labelShown 3), a touch only moves timeCounter
					// back so the next award piece appears at once.
					if (Input.touchCount > 0)
					{
						if (labelShown != 3)
						{
							// labelShown is forced to 1 so the three blocks below run in order in
							// the same frame, each raising labelShown for the next one.
							labelShown = 1;
							if (labelShown == 1)
							{
								counterResult = counterJump;
								labelHasil[labelShown - 1, 1].Text = "" + counterResult;
								if (counterResult != 0)
								{
                                    soundPlayer.playSFX(13);
								}
								labelHasil[labelShown, 0].Visible = true;
								labelHasil[labelShown, 1].Visible = true;
								labelShown++;
							}
							if (labelShown == 2)
							{
								if (nCoin != 0)
								{
									// With buyRA the coins are doubled once, as in the
									// step-by-step tally below.
									if (saveData.buyRA && !textX2.Visible)
									{
										nCoin *= 2;
										textX2.Visible = true;
										scoreX2.Visible = true;
										// The coin number moves to scoreX2 and the plain row-1
										// number is hidden. textX2.Visible marks the doubling as
										// done, so neither this path nor the timed one doubles
										// nCoin again.
										labelHasil[labelShown - 1, 1].Visible = false;
									}
									counterResult = nCoin;
                                    soundPlayer.playSFX(13);
									labelHasil[labelShown - 1, 1].Text = "" + counterResult;
									scoreX2.Text = "" + counterResult;
								}
								labelHasil[labelShown, 0].Visible = true;
								// When jumps and coins are both 0, the total row shows labelAngka0
								// instead of its number label.
								if (counterJump + nCoin == 0) { labelAngka0.Visible = true; }
								else { labelHasil[labelShown, 1].Visible = true; }
								labelShown++;
							}
							if (labelShown == 3)
							{
								counterResult = counterJump+nCoin;
								labelHasil[labelShown - 1, 1].Text = "" + counterResult;
								if (counterResult != 0)
								{
                                    soundPlayer.playSFX(13);
								}

								// The award depends only on counterJump. 0 jumps shows haveYou and
								// jump2, below 10 shows balon and cheerful, below 20 candy and
								// sweet, below 30 flower and beautiful, below 40 mcd and full, and
								// 40 or more takoTrophy and awesome. Every tier above 0 also shows
								// jump, so 25 jumps lands in the flower tier. Sound 14 also plays
								// from 10 jumps up.
								if (counterJump >= 10)
								{
                                    soundPlayer.playSFX(14);
								}

								if (counterJump == 0)
								{
									soundPlayer.playSFX(12);
                                    haveYou.Visible = true;
                                    jump2.Visible = true;
								}
								else if (counterJump < 10)
								{
                                    balon.Visible = true;
                                    cheerful.Visible = true;
                                    soundPlayer.playSFX(12);
                                    jump.Visible = true;
                                    
								}
								else if (counterJump < 20)
								{
                                    candy.Visible = true;
                                    sweet.Visible = true;
                                    soundPlayer.playSFX(12);
                                    jump.Visible = true;
                                    
								}
								else if (counterJump < 30)
								{
                                    flower.Visible = true;
                                    beautiful.Visible = true;
                                    soundPlayer.playSFX(12);
                                    jump.Visible = true;
                                    
								}
								else if (counterJump < 40)
								{
                                    mcd.Visible = true;
                                    full.Visible = true;
                                    soundPlayer.playSFX(12);
                                    jump.Visible = true;
                                    
								}
								else
								{
                                    takoTrophy.Visible = true;
                                    awesome.Visible = true;
                                    soundPlayer.playSFX(12);
                                    jump.Visible = true;                                    
								}

								if (isHighScore)
								{
                                    iHighScore.Visible = true;
								}
							}
							playSoundOnResult();
						}
						else
						{
							timeCounter = Time.realtimeSinceStartup - 0.5f;
						}
					}
					// This is the timed tally for the first two rows. Every 0.06 s counterResult
					// rises by 1 with sound 10 and is written to the row being counted; reaching
					// the target plays sound 13 and waits 0.5 s. Then the next row's caption
					// appears with sound 12, its number 0.35 s later, and counterResult restarts
					// at 0. Counting 12 jumps takes about 0.72 s before the pause.
					if (labelShown < 3)
					{
						switch (labelShown)
						{
							case 1:
								if (counterResult == counterJump)
								{
									// A zero target needs no counting, so sound 9 is requested
									// instead while the next caption is still hidden.
									if (counterResult == 0 && !labelHasil[labelShown, 0].Visible) { soundPlayer.playSFX(9); }
									if (timeCounter < Time.realtimeSinceStartup)
									{
										if (!labelHasil[labelShown, 0].Visible)
										{
                                            soundPlayer.playSFX(12);
											labelHasil[labelShown, 0].Visible = true;
											timeCounter = Time.realtimeSinceStartup + 0.35f;
										}
										else if (timeCounter < Time.realtimeSinceStartup)
										{
											labelHasil[labelShown, 1].Visible = true;
											labelShown++;
											counterResult = 0;
											timeCounter = Time.realtimeSinceStartup + 0.5f;
										}
									}
								}
								else
								{
									if (timeCounter < Time.realtimeSinceStartup)
									{
                                        soundPlayer.playSFX(10);
										counterResult++;
										labelHasil[labelShown - 1, 1].Text = "" + counterResult;
										timeCounter = Time.realtimeSinceStartup + 0.06f;
										if (counterResult == counterJump)
										{
                                            soundPlayer.playSFX(13);
											timeCounter = Time.realtimeSinceStartup + 0.5f;
										}
									}
								}
								break;
							case 2:
								// On the coin row, the buyRA doubling happens only after the count
								// reaches the undoubled nCoin, so counting then resumes past it.
								// With 7 coins it counts 0 to 7, nCoin becomes 14, textX2 and
								// scoreX2 appear, and the ticks carry on to 14 in scoreX2.
								if (counterResult == nCoin)
								{
									if (counterResult == 0 && !labelHasil[labelShown, 0].Visible) { soundPlayer.playSFX(9); }
									if (timeCounter < Time.realtimeSinceStartup)
									{
										if (saveData.buyRA && !textX2.Visible && nCoin != 0)
										{
											nCoin *= 2;
											textX2.Visible = true;
											scoreX2.Visible = true;
											labelHasil[labelShown - 1, 1].Visible = false;
										}
										else if (!labelHasil[labelShown, 0].Visible)
										{
                                            soundPlayer.playSFX(12);
											labelHasil[labelShown, 0].Visible = true;
											timeCounter = Time.realtimeSinceStartup + 0.35f;
										}
										else if (timeCounter < Time.realtimeSinceStartup)
										{
											if (counterJump + nCoin == 0) { labelAngka0.Visible = true; }
											else { labelHasil[labelShown, 1].Visible = true; }
											labelShown++;
											counterResult = 0;
											timeCounter = Time.realtimeSinceStartup + 0.5f;
										}
									}
								}
								else
								{
									if (timeCounter < Time.realtimeSinceStartup)
									{
                                        soundPlayer.playSFX(10);
										counterResult++;
										labelHasil[labelShown - 1, 1].Text = "" + counterResult;
										scoreX2.Text = "" + counterResult;
										timeCounter = Time.realtimeSinceStartup + 0.06f;
										if (counterResult == nCoin)
										{
                                            soundPlayer.playSFX(13);
											timeCounter = Time.realtimeSinceStartup + 0.5f;
										}
									}
								}
								break;
						}
					}
					else
					{
						// The total row counts to counterJump + nCoin. The award for the jump tier
						// is then revealed one piece per 0.5 s: picture, word, the jump label
						// (with playSoundOnResult), and finally the high score badge with sound 14
						// if isHighScore. The zero tier shows haveYou and jump2 and has no badge
						// step.
						if (counterResult == counterJump + nCoin)
						{
							if (counterResult == 0 && !haveYou.Visible) { soundPlayer.playSFX(9); }
							if (timeCounter < Time.realtimeSinceStartup)
							{
								if (counterJump == 0)
								{
                                    if (!haveYou.Visible)
                                    {
                                        haveYou.Visible = true;
                                        soundPlayer.playSFX(12);
                                    }
                                    else if (!jump2.Visible)
									{
										soundPlayer.playSFX(12);
                                        jump2.Visible = true;
										playSoundOnResult();
									}
									timeCounter = Time.realtimeSinceStartup + 0.5f;
								}
								else if (counterJump < 10)
								{
									if (!balon.Visible)
                                    {
                                        soundPlayer.playSFX(12);
                                        balon.Visible = true;
                                    }
                                    else if (!cheerful.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        cheerful.Visible = true;
                                    }
                                    else if (!jump.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        jump.Visible = true;
										playSoundOnResult();
									}
									else if (isHighScore && !iHighScore.Visible)
									{
										iHighScore.Visible = true;
                                        soundPlayer.playSFX(14);
                                    }
									timeCounter = Time.realtimeSinceStartup + 0.5f;
								}
								else if (counterJump < 20)
								{
									if (!candy.Visible)
                                    {
                                        soundPlayer.playSFX(12);
                                        candy.Visible = true;
                                    }
                                    else if (!sweet.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        sweet.Visible = true;
                                    }
                                    else if (!jump.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        jump.Visible = true;
										playSoundOnResult();
									}
                                    else if (isHighScore && !iHighScore.Visible)
									{
										iHighScore.Visible = true;
                                        soundPlayer.playSFX(14);
                                    }
									timeCounter = Time.realtimeSinceStartup + 0.5f;
								}
								else if (counterJump < 30)
								{
									if (!flower.Visible)
                                    {
                                        soundPlayer.playSFX(12);
                                        flower.Visible = true;
                                    }
                                    else if (!beautiful.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        beautiful.Visible = true;
                                    }
                                    else if (!jump.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        jump.Visible = true;
										playSoundOnResult();
									}
                                    else if (isHighScore && !iHighScore.Visible)
									{
										iHighScore.Visible = true;
                                        soundPlayer.playSFX(14);
                                    }
									timeCounter = Time.realtimeSinceStartup + 0.5f;
								}
								else if (counterJump < 40)
								{
									if (!mcd.Visible)
                                    {
                                        soundPlayer.playSFX(12);
                                        mcd.Visible = true;
                                    }
                                    else if (!full.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        full.Visible = true;
                                    }
                                    else if (!jump.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        jump.Visible = true;
										playSoundOnResult();
									}
                                    else if (isHighScore && !iHighScore.Visible)
									{
										iHighScore.Visible = true;
                                        soundPlayer.playSFX(14);
                                    }
									timeCounter = Time.realtimeSinceStartup + 0.5f;
								}
								else
								{
									if (!takoTrophy.Visible)
                                    {
                                        soundPlayer.playSFX(12);
                                        takoTrophy.Visible = true;
                                    }
                                    else if (!awesome.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        awesome.Visible = true;
                                    }
                                    else if (!jump.Visible)
									{
                                        soundPlayer.playSFX(12);
                                        jump.Visible = true;
										playSoundOnResult();
									}
                                    else if (isHighScore && !iHighScore.Visible)
									{
										iHighScore.Visible = true;
                                        soundPlayer.playSFX(14);
                                    }
									timeCounter = Time.realtimeSinceStartup + 0.5f;
								}
							}
						}
						else
						{
							if (timeCounter < Time.realtimeSinceStartup)
							{
                                soundPlayer.playSFX(10);
								counterResult++;
								labelHasil[labelShown - 1, 1].Text = "" + counterResult;
								timeCounter = Time.realtimeSinceStartup + 0.06f;
								// On the last tick of the total, sound 14 marks 10 or more jumps
								// when there is no new high score; with a high score, sound 14
								// comes with the badge instead.
								if (counterResult == counterJump + nCoin)
								{
                                    soundPlayer.playSFX(13);
								    timeCounter = Time.realtimeSinceStartup + 0.5f;
								    if (!isHighScore && counterJump >= 10) { soundPlayer.playSFX(14); }
								}
							}
						}
					}
				}
			}
		}
		else if (state == 16)
		{ 
			// State 16 eases the wheel toward half a unit below the camera's y and its title
			// toward 3.15 above it. The title comes from above (9 above the camera, set in state
			// 5), so it counts as arrived once it is at or below 3.2.
			Vector3 newPos		= wheel.GetComponent<Transform>().position;
			float focusPoint	= Camera.main.transform.position.y;
			newPos.y			= Mathf.Lerp(newPos.y, focusPoint - 0.5f, Time.deltaTime * 5f);
			wheel.GetComponent<Transform>().position = newPos;

			newPos				= judulWOF.GetComponent<Transform>().position;
			newPos.y			= Mathf.Lerp(newPos.y, focusPoint + 3.15f, Time.deltaTime * 5f);
			judulWOF.GetComponent<Transform>().position = newPos;

			switch (transisiState)
			{
				case 0:
					// On the first showing (saveData.showWOF false), a pop-up explains the wheel
					// instead of enabling it. showWOF is saved as true and ctShowWOF set to 3,
					// which stops the state 5 hint pop-ups while it stays at 3, and transisiState
					// 2 leaves this switch idle. Later showings enable the roulette and go to step
					// 1.
					if (newPos.y <= focusPoint + 3.2f)
					{
						if (!saveData.showWOF)
						{
							transisiState = 2;
							showPopUp = true;
							textPopUp.Text = "Congratulations you get\nWheel of Fortune!\nGet Wheel of Fortune every time you jump 10 times or more!";
							saveData.showWOF = true;
							saveData.ctShowWOF = 3;
							saveEngine.SaveData(saveData);
						}
						else
						{
							Debug.Log("Masuk A: "+newPos.y);
							transisiState = 1;
							roulette.available = true;
						}
					}
					break;
				case 1:
					// Once the roulette reports a selected slice, that slice's sprite is compared
					// by reference with gambarReward. The index of the first match decides the
					// prize, and break ends the search. If no sprite matches, the state stays at
					// step 1 and checks again next frame.
					if (roulette.getSelected() != -1)
					{
						Sprite selectedReward = gambarJuring[roulette.getSelected()].GetComponent<SpriteRenderer>().sprite;
						for (int i = 0; i < gambarReward.Length; i++)
						{
							if (selectedReward == gambarReward[i])
							{
								// Index 3 plays sound 18 and goes to state 18, which takes the
								// wheel away and moves on to the results.
								if (i == 3)
								{
									playSFX(18);
									state = 18;
									transisiState = 0;
								}
								else
								{
									playSFX(19);
									transisiState = 2;
									// For a prize, the shade is centred on the camera and the
									// light particle is placed 10 units below its target
									// posParCah, which is 1.4 above the camera, so state 17 can
									// raise it into place.
									Vector3 shadePos = Camera.main.gameObject.transform.position;
									shadePos.z = 0f;
									shadeObject.transform.position = shadePos;
									shadePos.y += 1.4f;
									posParCah = shadePos;
									shadePos.y -= 10f;
									particleCahaya.transform.position = shadePos;
									// Coin prizes are added to saveData.coins and saved at once.
									// amountToAdd is only what the on-screen counter later adds to
									// nCoin. Index 4 (second chance) adds nothing here and sets
									// itemToShow 3, which state 17 treats as a revive.
									switch (i)
									{
										case 0:
											popUpWheelItem.Text = "You got 5 coins!";
											amountToAdd = 5;
											saveData.coins += 5;
											saveEngine.SaveData(saveData);
											itemToShow = 0;
											break;
										case 1:
											popUpWheelItem.Text = "You got 10 coins!";
											amountToAdd = 10;
											saveData.coins += 10;
											saveEngine.SaveData(saveData);
											itemToShow = 1;
											break;
										case 2:
											popUpWheelItem.Text = "You got double coin!";
											amountToAdd = nCoin;
											// The run's coins were banked at death, so double
											// coin credits them once more right away, as the
											// on-screen counter adds amountToAdd, nCoin, to them.
											saveData.coins += nCoin;
											saveEngine.SaveData(saveData);
											itemToShow = 2;
											break;
										case 4:
											popUpWheelItem.Text = "You got second chance!";
											itemToShow = 3;
											break;
									}

									StartCoroutine(ShowItem(19));
								}
								break;
							}
						}
					}
					break;
			}
		}
		else if (state == 18)
		{
			switch (transisiState)
			{
				case 0:
					// State 18 drops the wheel toward 10 below the camera and lifts the title
					// toward 6.5 above it. When the title passes 6.4, both are hidden, the
					// roulette is disabled, the result labels reset to 0, and state 6 starts the
					// results screen with sound 5.
					float focusPoint	= Camera.main.transform.position.y;
					Vector3 newPos		= wheel.GetComponent<Transform>().position;
					newPos.y			= Mathf.Lerp(newPos.y, focusPoint - 10f, Time.deltaTime * 5f);
					wheel.GetComponent<Transform>().position = newPos;

					newPos				= judulWOF.GetComponent<Transform>().position;
					newPos.y			= Mathf.Lerp(newPos.y, focusPoint + 6.5f, Time.deltaTime * 5f);
					judulWOF.GetComponent<Transform>().position = newPos;

					if (newPos.y >= focusPoint + 6.4f)
					{
						wheel.SetActive(false);
						judulWOF.SetActive(false);
						roulette.available = false;
						resetUI();
						angkaJump.Text = "0";
						angkaCoins.Text = "0";
						angkaScore.Text = "0";
						state = 6;
						showTutorial = false;
						soundPlayer.playSFX(5);
					}
					break;
				case 1:
					break;
			}
		}
		else if (state == 17)
		{
			switch (transisiState)
			{
				case 0:
					// State 17 shows a won prize in steps kept in transisiState. Step 0 raises the
					// item picture to 166 and the particle to posParCah while the shade fades in,
					// and moves on only when both are near their targets. Step 1 slides the pop-up
					// in to x 40. Coin prizes then go to step 2; the revive prize (itemToShow 3)
					// goes to step 5.
					posWheelItem[itemToShow].y = Mathf.Lerp(posWheelItem[itemToShow].y, 166f, Time.deltaTime * 5f);
					Vector3 newPos = particleCahaya.transform.position;
					newPos.y = Mathf.Lerp(newPos.y, posParCah.y, Time.deltaTime * 5f);
					particleCahaya.transform.position = newPos;

					Color newColor = shadeObject.GetComponent<SpriteRenderer>().color;
					newColor.a = Mathf.Lerp(newColor.a, 1f, Time.deltaTime * 5f);
					shadeObject.GetComponent<SpriteRenderer>().color = newColor;

					if (posWheelItem[itemToShow].y <= 166f+2f && newColor.a >= 0.95f)
					{
						transparentShade = 1f;
						transisiState = 1;
					}
					break;
				case 1:
					posPopWheel.x = Mathf.Lerp(posPopWheel.x, 40f, Time.deltaTime * 5f);
					if (posPopWheel.x >= 40f-1f)
					{
						if (itemToShow != 3)
						{
							transisiState = 2;
							timeCounter = Time.realtimeSinceStartup;
						}
						else
						{
							transisiState = 5;
							putihAlpha = 0f;
						}
					}
					break;
				case 2:
						// Step 2 moves amountToAdd into nCoin one coin per 0.06 s with sound 10,
						// or all at once on a touch, and sound 13 marks the last coin. A 10-coin
						// prize takes about 0.6 s untouched. For double coin, amountToAdd equals
						// nCoin, so a run with 7 coins ends up showing 14.
						if (amountToAdd > 0)
						{
							if (Input.touchCount > 0)
							{
								nCoin += amountToAdd;
								amountToAdd = 0;
                                soundPlayer.playSFX(10);
								if (amountToAdd == 0) { soundPlayer.playSFX(13); }
								timeCounter = Time.realtimeSinceStartup + 0.06f;
							}
							else
							{
								if (timeCounter < Time.realtimeSinceStartup)
								{
									nCoin++;
									amountToAdd--;
                                    soundPlayer.playSFX(10);
									if (amountToAdd == 0) { soundPlayer.playSFX(13); }
									timeCounter = Time.realtimeSinceStartup + 0.06f;
								}
							}
						}
						else
						{
							transisiState = 3;
						}
					break;
				case 3:
					// Steps 3 and 4 slide the pop-up out to 501 and hide the particle, then lift
					// the item to 966. They hand over to the results screen in state 6 with the
					// same reset as state 18.
					posPopWheel.x = Mathf.Lerp(posPopWheel.x, 501f, Time.deltaTime * 5f);
					if (posPopWheel.x >= 501f - 1f)
					{
						particleCahaya.SetActive(false);
						transisiState = 4;
					}
					break;
				case 4:
					posWheelItem[itemToShow].y = Mathf.Lerp(posWheelItem[itemToShow].y, 966f, Time.deltaTime * 5f);
					if (posWheelItem[itemToShow].y >= 966f - 1f)
					{
						wheel.SetActive(false);
						judulWOF.SetActive(false);
						roulette.available = false;
                        transparentShade = 1f;
						shadeObject.SetActive(false);

						resetUI();
						angkaJump.Text = "0";
						angkaCoins.Text = "0";
						angkaScore.Text = "0";
						state = 6;
						showTutorial = false;
						soundPlayer.playSFX(5);
					}
					break;
				case 5:
					// Steps 5 and 6 cover the revive with a white flash. At 0.95 the wheel, shade
					// and particle are hidden. As the flash fades, the player is revived below 0.2
					// and music is flagged to restart, and below 0.05 the player jumps and play
					// resumes in state 2.
					putihAlpha = Mathf.Lerp(putihAlpha, 1f, Time.deltaTime * 5f);
					if (putihAlpha >= 0.95f)
					{
                        playSFX(20);
						particleCahaya.SetActive(false);
						shadeObject.SetActive(false);
						wheel.SetActive(false);
						roulette.available = false;
						judulWOF.SetActive(false);
						transisiState = 6;
					}
					break;
				case 6:
					putihAlpha = Mathf.Lerp(putihAlpha, 0f, Time.deltaTime * 5f);
					if (putihAlpha <= 0.2f)
					{
						takoGameplay.GetComponent<Tako>().revive();
						mustPlayBGM = true;
					}
					if (putihAlpha <= 0.05f)
					{
						takoGameplay.GetComponent<Tako>().setJump();
						state = 2;
					}
					break;
			}
		}
		else if (state == 5)
		{
			// State 5 waits until ctTimeLose, which is set 0.5 s after the death zoom ends. The
			// wheel is offered only when udahShowWOF is false and the run reached 10 jumps.
			// Otherwise the player goes to the results, first seeing a hint pop-up while ctShowWOF
			// is below 3.
			if (Time.realtimeSinceStartup > ctTimeLose)
			{
				if (udahShowWOF || counterJump < 10)
				{
					if (transisiState == 0)
					{
						if (saveData.ctShowWOF < 3)
						{
							showPopUp = true;
							// The hint names the jumps still missing: after 7 jumps it says 3.
							// Each hint raises and saves ctShowWOF. transisiState 1 then does
							// nothing here, and the results start only once transisiState is 2.
							textPopUp.Text = "You have to jump 10 times or more to get Wheel of Fortune!\nIt's only " + (10 - counterJump) + " jump higher!\nKeep Up!";
							saveData.ctShowWOF++;
							saveEngine.SaveData(saveData);
							transisiState = 1;
						}
						else
						{
							resetUI();
							state = 6;
							showTutorial = false;
							soundPlayer.playSFX(5);
						}
					}
					else if (transisiState == 2)
					{
						resetUI();
						state = 6;
						showTutorial = false;
						soundPlayer.playSFX(5);
					}
				}
				else
				{
					udahShowWOF = true;

					// The wheel is placed 8 units below the camera and its title 17 above the
					// wheel, which is 9 above the camera, so state 16 eases the two in from
					// opposite sides.
					Vector3 newPos = Camera.main.gameObject.transform.position;
					newPos.z = 0f;
					newPos.y -= 8f;
					wheel.transform.position = newPos;
					wheel.SetActive(true);

					newPos.y = wheel.GetComponent<Transform>().position.y;
					newPos.y += 17f;
					judulWOF.transform.position = newPos;
					judulWOF.SetActive(true);

					roulette.reset();
					setGambarWheel();
					state = 16;
					transisiState = 0;
				}
			}
		}
		else if (state == -5)
		{
			// State -5 scrolls the credits. A drag moves them, and with no drag y changes by
			// Time.deltaTime * -50 per frame. Passing 250 one way or -750 the other shifts y by
			// 1000, so the list wraps around.
			float deltaY = getDeltaYTouch();
			if (deltaY > 0f)
			{
				posCreditsPage.y += deltaY;
				if (posCreditsPage.y >= 250f)
				{
					posCreditsPage.y -= 1000f;
				}
			}
			else if (deltaY <= 0f)
			{
				if (deltaY == 0f) { deltaY = Time.deltaTime * -50f; }
				posCreditsPage.y += deltaY;
				if (posCreditsPage.y <= -750f)
				{
					posCreditsPage.y += 1000f;
				}
			}
			
			// The clamp then keeps y between -(height - 610) and 250. With height 1400 the lower
			// limit is -790, below the -750 wrap point, so a page that tall keeps wrapping; a
			// shorter page is stopped by the clamp first.
			if (posCreditsPage.y < (posCreditsPage.height - 730 + 120) * -1)
			{
				posCreditsPage.y = (posCreditsPage.height - 730 + 120) * -1;
			}
			else if (posCreditsPage.y > 750 - 500)
			{
				posCreditsPage.y = 750 - 500;
			}
			// Each page's x follows posShowPage.x plus a fixed offset, so whatever animates
			// posShowPage slides the page in and out.
			posCreditsPage.x = posShowPage.x + 10f;
			posBtnBawahCredits.x = posShowPage.x;
		}
		else if (state == -4)
		{
			posSettingsPage.x = posShowPage.x + 10f;
		}
		else if (state == -3)
		{
			// The gallery stops scrolling while a pop-up is open.
			if (!showPopUp)
			{			
				posBoxGalleryPage.y += getDeltaYTouch();
				if (posBoxGalleryPage.y < (posBoxGalleryPage.height - 727) * -1)
				{
					posBoxGalleryPage.y = (posBoxGalleryPage.height - 727) * -1;
				}
				else if (posBoxGalleryPage.y > 750 - 500)
				{
					posBoxGalleryPage.y = 750 - 500;
				}
				posBoxGalleryPage.x = posShowPage.x + 50f;
			}
		}
		else if (state == -2)
		{
			posHalamanGantiTako.y += getDeltaYTouch();
			if (posHalamanGantiTako.y < (posHalamanGantiTako.height - 727) * -1)
			{
				posHalamanGantiTako.y = (posHalamanGantiTako.height - 727) * -1;
			}
			else if (posHalamanGantiTako.y > 750 - 500)
			{
				posHalamanGantiTako.y = 750 - 500;
			}
			posHalamanGantiTako.x = posShowPage.x + 40f;
		}
		else if (state == -1)
		{
			// The leaderboard page logs in first. stateChecker 0 starts RequestLogin while
			// udahLogin is false and moves to 1 once it is true. stateChecker 1 starts
			// RequestLeaderboard with loading set, which also blocks the Escape handling at the
			// end. Only stateChecker 3 lets the list scroll.
			if (stateChecker == 0)
			{
				if (!udahLogin)
				{
					StartCoroutine(RequestLogin());
				}
				else { stateChecker = 1; }
			}
			else if (stateChecker == 1)
			{
				if(udahLogin)
				{
					status = "request leaderboard";
					loading = true;
					StartCoroutine(RequestLeaderboard());
				}
			}
			if (stateChecker == 3)
			{
				posListScoreboard.y += getDeltaYTouch();
				if (posListScoreboard.y < (posListScoreboard.height - 727) * -1)
				{
					posListScoreboard.y = (posListScoreboard.height - 727) * -1;
				}
				else if (posListScoreboard.y > 750 - 500)
				{
					posListScoreboard.y = 750 - 500;
				}
			}

			posListScoreboard.x = posShowPage.x;
		}
		else
		{
			// Every state not matched above lands here, including 0, 2 and 4. In state 2 with
			// showTutorial, arrows teach steering until the player has turned three times.
			if (state == 2 && showTutorial)
			{		
				switch (stateTutorGame)
				{
					case 0://game blm mulai
						Transform tranKanan = panahKanan.GetComponent<Transform>();
						Transform tranKiri = panahKiri.GetComponent<Transform>();
						Color colorKanan = panahKanan.GetComponent<SpriteRenderer>().color;
						Color colorKiri = panahKiri.GetComponent<SpriteRenderer>().color;

						Vector3 newPositionKa = tranKanan.position;
						Vector3 newPositionKi = tranKiri.position;

						// A turn is counted each time the Animator bool hadapKanan changes. Three
						// changes start the game through startGame and park the arrows at ±7.
						bool currentMovement = takoGameplay.GetComponent<Animator>().GetBool(Animator.StringToHash("hadapKanan"));
						if (lastTakoMovement != currentMovement)
						{
							lastTakoMovement = currentMovement;
							counterMoveTakoTutor++;
						}
						// stateTutorial loops the arrows. The right arrow eases to the centre
						// while fading in, then toward 5.5 while fading out, and jumps back to -7.
						// The left arrow then does the same mirrored, ending at 7, and the cycle
						// repeats.
						switch (stateTutorial)
						{
							case 0:
								newPositionKa.x = Mathf.Lerp(newPositionKa.x, 0f,Time.deltaTime * 3f);
								if (newPositionKa.x > -0.1f && newPositionKa.x < 0.1f)
								{
									stateTutorial = 1;
								}
								colorKanan.a = Mathf.Lerp(colorKanan.a, 1f, Time.deltaTime);
								break;
							case 1:
								newPositionKa.x = Mathf.Lerp(newPositionKa.x, 5.5f, Time.deltaTime * 3f);
								colorKanan.a = Mathf.Lerp(colorKanan.a, 0f, Time.deltaTime);
								if (newPositionKa.x > 5.4f)
								{
									stateTutorial = 2;
									newPositionKa.x = -7f;
								}
								break;

							case 2:
								newPositionKi.x = Mathf.Lerp(newPositionKi.x, 0f, Time.deltaTime * 3f);
								if (newPositionKi.x > -0.1f && newPositionKi.x < 0.1f)
								{
									stateTutorial = 3;
								}
								colorKiri.a = Mathf.Lerp(colorKiri.a, 1f, Time.deltaTime);
								break;
							case 3:
								newPositionKi.x = Mathf.Lerp(newPositionKi.x, -5.5f, Time.deltaTime * 3f);
								if (newPositionKi.x < -5.4f)
								{
									stateTutorial = 0;
									newPositionKi.x = 7f;
								}
								colorKiri.a = Mathf.Lerp(colorKiri.a, 0f, Time.deltaTime);
								break;
						}
						if (counterMoveTakoTutor >= 3)
						{
							stateTutorGame = 1;
							StartCoroutine(startGame());
							transparentText = 1f;
							newPositionKa.x = -7f;
							newPositionKi.x = 7f;
						}

						tranKanan.position = newPositionKa;
						tranKiri.position = newPositionKi;
						panahKanan.GetComponent<SpriteRenderer>().color = colorKanan;
						panahKiri.GetComponent<SpriteRenderer>().color = colorKiri;
					break;					
					// stateTutorGame 5 fades the tutorial text and turns the tutorial off once the
					// fade drops below 0.1.
					case 5://game udah mulai
					transparentText = Mathf.Lerp(transparentText,0f,Time.deltaTime * 3f);
					if (transparentText < 0.1f)
						{ showTutorial = false; }
					break;						
				}
			}

			// stateChangeToRanger drives a white flash. Step 0 fades putihAlpha up, snaps it to 1
			// at 0.95 and then stays at step 1. Step 2 fades it down, snaps it to 0 below 0.1 and
			// ends at -1.
			switch (stateChangeToRanger)
			{
				case 0:
					putihAlpha = Mathf.Lerp(putihAlpha,1f,Time.deltaTime * 5f);
					if (putihAlpha >= 0.95f)
					{
						putihAlpha = 1f;
						stateChangeToRanger = 1;
					}
					break;
				case 2:
					putihAlpha = Mathf.Lerp(putihAlpha,0f,Time.deltaTime * 5f);
					if (putihAlpha <= 0.1f)
					{
						putihAlpha = 0f;
						stateChangeToRanger = -1;
					}
					break;
			}
			// zoomInLose zooms onto the player after a death. If takoGameplay is inactive, the
			// menu pose is the target and the third title text follows 1.1 below it; otherwise
			// dzighText follows the player.
			if (zoomInLose)
			{
				if (!takoGameplay.activeSelf)
				{
					Vector3 newPosText = takoPose.GetComponent<Transform>().position;
					newPosText.y -= 1.1f;
					textJudul[2].GetComponent<Transform>().position = newPosText;

					if (textJudul[2].GetComponent<EngineJump>().getState() == 1)
					{
						// A ctTimeLose of 0 means no wait has started yet. When the text's
						// EngineJump state reaches 1, a 0.5 s wait starts on real time, which
						// Time.timeScale does not affect.
						if (ctTimeLose == 0) { ctTimeLose = Time.realtimeSinceStartup + 0.5f; }
						else if (Time.realtimeSinceStartup > ctTimeLose)
						{
							zoomInLose = false;
							zoomOutLose = true;
							Time.timeScale = 1f;
							state = 4;
							textJudul[0].GetComponent<EngineJump>().setReady(5);
							textJudul[1].GetComponent<EngineJump>().setReady(5);
						}
					}
				}
				else
				{
					dzighText.GetComponent<Transform>().position = takoGameplay.GetComponent<Transform>().position;

					if (dzighText.GetComponent<EngineJump>().getState() == 1)
					{
						if (ctTimeLose == 0) { ctTimeLose = Time.realtimeSinceStartup + 0.5f; }
						else if (Time.realtimeSinceStartup > ctTimeLose)
						{
							zoomInLose = false;
							zoomOutLose = true;
							dzighText.GetComponent<EngineJump>().setReady(2);
							// After the wait, a failed revive ends the run: coins are banked, the
							// highest jump and high score updated, the game counter raised and the
							// data saved, and gotoRes later sends state 5 to the results. A
							// successful revive restores timeGame and play continues.
							if (!takoGameplay.GetComponent<Tako>().tryToRevive())
							{
								saveData.coins += nCoin;
								saveData.showTutorial = false;
								isHighScore = false;
								if (counterJump > saveData.highestJump)
								{
									saveData.highestJump = counterJump;
								}
								
								counterGame++;
								if (saveData.buyRA)
								{
									// With buyRA the score counts the coins twice, matching the
									// doubled coins on the results screen: 12 jumps and 7 coins
									// score 26 instead of 19. The GA.API.Design events are sent
									// only on a new high score.
									if (counterJump + nCoin + nCoin > saveData.highestScore)
									{
										saveData.highestScore = counterJump + nCoin + nCoin;
										isHighScore = true;
										GA.API.Design.NewEvent("GAME_END:" + namaChar(takoActive), counterJump + nCoin + nCoin);
										GA.API.Design.NewEvent("GAME_END:KE", counterGame);
									}
								}
								else
								{
									if (counterJump + nCoin > saveData.highestScore)
									{
										saveData.highestScore = counterJump + nCoin;
										isHighScore = true;
										GA.API.Design.NewEvent("GAME_END:" + namaChar(takoActive), counterJump + nCoin);
										GA.API.Design.NewEvent("GAME_END:KE", counterGame);
									}
								}

								saveEngine.SaveData(saveData);
								gotoRes = true;
								
								state = 4;
								Time.timeScale = 1f;
							}
							else
							{
								gotoRes = false;
								state = 4;
								Time.timeScale = timeGame;
							}
						}
					}

				}

				// These lerps use a fixed 0.1 * smooth per frame instead of Time.deltaTime, so the
				// zoom does not slow with Time.timeScale, which this phase restores only when it
				// ends.
				Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, ortoSize * 0.6f, 0.1f * smooth);
				
				Vector3 newPos = Camera.main.GetComponent<Transform>().position;
				Vector3 tako;
				if (!takoGameplay.activeInHierarchy)
				{
					tako = takoPose.GetComponent<Transform>().position;
				}
				else
				{
					tako = takoGameplay.GetComponent<Transform>().position;
				}
				
				newPos.x = Mathf.Lerp(newPos.x, tako.x, 0.1f * smooth);
				newPos.y = Mathf.Lerp(newPos.y, tako.y, 0.1f * smooth);

				// The camera's x is clamped so its view never goes past the full-size view's edges
				// at ±ortoSize * resLayar. With ortoSize 5, resLayar 0.6 and a size of 3, the half
				// widths are 3 and 1.8, so x stays between -1.2 and 1.2.
				if (newPos.x - (Camera.main.orthographicSize * resLayar) < ortoSize * resLayar * -1)
				{
					newPos.x = (ortoSize * resLayar * -1) + (Camera.main.orthographicSize * resLayar);
				}
				else if (newPos.x + (Camera.main.orthographicSize * resLayar) > ortoSize * resLayar)
				{
					newPos.x = (ortoSize * resLayar) - (Camera.main.orthographicSize * resLayar);
				}
				
				Camera.main.GetComponent<Transform>().position = newPos;
			}
			else if (zoomOutLose)
			{
				// zoomOutLose eases back to full size and x 0, with y heading to cameraGap for the
				// menu pose or to yCamLast in play. Within 0.1 of full size it snaps and picks the
				// next state.
				Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, ortoSize, Time.deltaTime * smooth);

				Vector3 newPos = Camera.main.GetComponent<Transform>().position;
				newPos.x = Mathf.Lerp(newPos.x, 0f, Time.deltaTime * smooth);
				if (!takoGameplay.activeInHierarchy)
				{
					newPos.y = Mathf.Lerp(newPos.y, cameraGap, Time.deltaTime * smooth);
				}
				else
				{
					newPos.y = Mathf.Lerp(newPos.y, yCamLast, Time.deltaTime * smooth);
				}
				Camera.main.GetComponent<Transform>().position = newPos;

				if (Camera.main.orthographicSize >= ortoSize - 0.1f)
				{
					if (!takoGameplay.activeInHierarchy)
					{
						newPos.y = cameraGap;
					}
					Camera.main.orthographicSize = ortoSize;
					if (takoGameplay.activeInHierarchy)
					{
						// In play, gotoRes leads to state 5 after a 0.5 s real-time wait, with the
						// submit button shown; otherwise the revived run continues in state 2 with
						// game music. From the menu pose, it goes to the state -7 fade.
						if (gotoRes)
						{
							state = 5;
							transisiState = 0;
							ctTimeLose = Time.realtimeSinceStartup + 0.5f;
							btnSubmit.Visible = true;
						}
						else
						{
							state = 2;
							soundPlayer.playBGM(SoundManager.GAME);
						}
					}
					else
					{
						splashScreen.SetActive(false);
						state = -7;
						soundPlayer.playBGM(SoundManager.MENU);
					}
					zoomOutLose = false;

					// newPos, with y already snapped to cameraGap on the menu path, is written
					// back to the camera here after x is set to 0.
					newPos.x = 0f;
					Camera.main.GetComponent<Transform>().position = newPos;
				}
			}

			if (zoomIn)
			{
				if (takoGameplay.activeInHierarchy)
				{ efekTakoLoncat.GetComponent<Transform>().position = takoGameplay.GetComponent<Transform>().position; }
				else
				{
					efekTakoLoncat.GetComponent<Transform>().position = takoPose.GetComponent<Transform>().position;
				}
				// zoomIn is the intro zoom started in state -9. The jump effect follows whichever
				// character is shown while the camera eases to 0.6 of full size, clamped the same
				// way as the death zoom.
				Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, ortoSize * 0.6f, Time.deltaTime * smooth);

				Vector3 newPos = Camera.main.GetComponent<Transform>().position;
				Vector3 tako;
				if (!takoGameplay.activeInHierarchy)
				{
					tako = takoPose.GetComponent<Transform>().position;
				}
				else
				{
					tako = takoGameplay.GetComponent<Transform>().position;
				}

				newPos.x = Mathf.Lerp(newPos.x, tako.x, Time.deltaTime * smooth);

				if (newPos.x - (Camera.main.orthographicSize * resLayar) < ortoSize * -resLayar)
				{
					newPos.x = (ortoSize * resLayar * -1) + (Camera.main.orthographicSize * resLayar);
				}
				else if (newPos.x + (Camera.main.orthographicSize * resLayar) > ortoSize * resLayar)
				{
					newPos.x = (ortoSize * resLayar) - (Camera.main.orthographicSize * resLayar);
				}

				Camera.main.GetComponent<Transform>().position = newPos;
			}
			else if (zoomOut)
			{
				// zoomOut eases back to full size and x 0, and finishes by snapping both once
				// within 0.1.
				Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, ortoSize, Time.deltaTime * smooth);

				Vector3 newPos = Camera.main.GetComponent<Transform>().position;
				newPos.x = Mathf.Lerp(newPos.x, 0f, Time.deltaTime * smooth);
				Camera.main.GetComponent<Transform>().position = newPos;

				if (Camera.main.orthographicSize >= ortoSize - 0.1f)
				{
					Camera.main.orthographicSize = ortoSize;
					zoomOut = false;
					newPos.x = 0f;
					Camera.main.GetComponent<Transform>().position = newPos;
				}
			}

			// gamestarted runs the start of a run in two phases, split by a camera y of 2. Below
			// 2, the five menu buttons leave one at a time from the last, each coming within 5 of
			// 320 before the next moves. Only when all have done so (i reaches -1) does the menu
			// button leave and the camera rise toward 2.1; that target lies past 2, so the lerp
			// crosses 2 in finite time.
			if (gamestarted)
			{
				Vector3 newPos = Camera.main.GetComponent<Transform>().position;
				if (newPos.y < 2f)
				{
					int i = 4;
					for (; i >= 0; i--)
					{
						posMenuBtn[i].y = Mathf.Lerp(posMenuBtn[i].y, 320f, Time.deltaTime * 20f);
						if (posMenuBtn[i].y < 320f - 5f) { break; }
					}

					if (i == -1)
					{
						posBtnMenu.y = Mathf.Lerp(posBtnMenu.y, 800f, Time.deltaTime * 20f);
						newPos.y = Mathf.Lerp(newPos.y, 2.1f, Time.deltaTime * 5f);
					}
					posBoxBawah.y = Mathf.Lerp(posBoxBawah.y, 700f, Time.deltaTime * 10f);
					posLabelJump.y = Mathf.Lerp(posLabelJump.y, 745f, Time.deltaTime * 10f);
					posLabelCoin.y = Mathf.Lerp(posLabelCoin.y, 745f, Time.deltaTime * 10f);

					posLCoin.x = Mathf.Lerp(posLCoin.x, 220f, Time.deltaTime * 5f);
					posLHighest.x = Mathf.Lerp(posLHighest.x, -220f, Time.deltaTime * 5f);
					foreach (GameObject textJd in textJudul)
					{
						Vector3 newPosText = textJd.GetComponent<Transform>().position;
						newPosText.y += 0.2f;
						textJd.GetComponent<Transform>().position = newPosText;
					}						
					Camera.main.GetComponent<Transform>().position = newPos;
					// On crossing 2, the countdown starts at 3 and the menu pose is swapped for
					// takoGameplay at the same position.
					if (newPos.y >= 2f)
					{
						counterGamePlay = 3;
						posLabelCounter.y = -300f;
						angkaDisplay.Text = "" + counterGamePlay;
						transShadeCounter = 0f;
						nextShadeCounter = 1f;
						notCreated = true;
						takoGameplay.SetActive(true);
						takoGameplay.GetComponent<Transform>().position = takoPose.GetComponent<Transform>().position;
						takoPose.SetActive(false);
						soundPlayer.playSFX(7);
					}
				}
				else
				{
					// At or above 2, the title texts are parked at y -8 and the countdown runs.
					// Once counterGamePlay is -1, play starts in state 2, either through startGame
					// or, with showTutorial, by resetting the arrows and the tutorial counters.
					foreach (GameObject textJd in textJudul)
					{
						Vector3 newPosText = textJd.GetComponent<Transform>().position;
						newPosText.y =-8;
						textJd.GetComponent<Transform>().position = newPosText;
					}						
					if (counterGamePlay == -1)
					{
						gamestarted = false;
						state = 2;
						if (!showTutorial)
						{
							StartCoroutine(startGame());
						}
						else
						{
							stateTutorial = 0;
							Color arrowColor = panahKanan.GetComponent<SpriteRenderer>().color;
							arrowColor.a = 0;
							panahKanan.GetComponent<SpriteRenderer>().color = arrowColor;
							arrowColor = panahKiri.GetComponent<SpriteRenderer>().color;
							arrowColor.a = 0;
							panahKiri.GetComponent<SpriteRenderer>().color = arrowColor;
							stateTutorGame = 0;
							counterMoveTakoTutor = 0;
							lastTakoMovement = false;
						}
					}
					else
					{
						// Each count drops its label from -300 to exactly 250 and holds it there
						// for 0.3 s. The label is then nudged to 251 to leave the hold and eases
						// to 800, where it resets to -300 while the count falls and the shade
						// target drops by 0.2. The sequence shows 3, 2, 1, then GO! with sound 8;
						// at -1 the game music starts, and play begins on the next frame.
						transShadeCounter = Mathf.Lerp(transShadeCounter, nextShadeCounter, Time.deltaTime * 5f);
						if (posLabelCounter.y == 250)
						{
							if (Time.realtimeSinceStartup > timeCounter)
							{
								posLabelCounter.y = 251;
							}
						}
						else if (posLabelCounter.y < 250)
						{
							posLabelCounter.y = Mathf.Lerp(posLabelCounter.y, 250, Time.deltaTime * 30f);
							if (posLabelCounter.y >= 250-2)
							{
								posLabelCounter.y = 250;
								timeCounter = Time.realtimeSinceStartup + 0.3f;
							}
						}
						else
						{
							posLabelCounter.y = Mathf.Lerp(posLabelCounter.y, 800, Time.deltaTime * 30f);
							if (posLabelCounter.y > 800-2)
							{
								posLabelCounter.y = -300;
								counterGamePlay--;
								nextShadeCounter -= 0.2f;
								if (counterGamePlay == 0)
								{
									angkaDisplay.Text = "GO!";
									soundPlayer.playSFX(8);
								}
								else if (counterGamePlay != -1)
								{
									angkaDisplay.Text = "" + counterGamePlay;
									soundPlayer.playSFX(7);
								}
								else
								{
									soundPlayer.playBGM(SoundManager.GAME);
								}
							}
						}
					}
				}
			}
		}

		// Escape is ignored while loading. Otherwise only the first matching case acts, in this
		// order: the confirmation box (timeScale back to 1, then nextToDo), the purchase page, a
		// pop-up, the submit pop-up outside the leaderboard, quitting from the menu in state 0 or
		// -6, closing a page in states -5 to -1, leaving the results screen, and finally toggling
		// pause.
		if (!loading && Input.GetKeyUp (KeyCode.Escape)) {
			if(showConfiBox){
				showConfiBox = false;
				Time.timeScale = 1f;
                nextToDo();
			}
			else if(showIAP){
				showIAP = false;
				closeIAP();
			}
			else if (showPopUp)
			{
				closePopUp();
			}
			else if (showPopUpSubmit && state != -1)
			{
				showPopUpSubmit = false;
			}
			else if (state == 0 || state == -6) {
                Application.Quit();
            }
            else if (state <= -1 && state >= -5)
            {
				closePage();
			}
			else if(state == 6){
				// Leaving the results with buyRA goes straight back to the menu. Without it, time
				// is stopped, loading and displayingAds are set, and vservAdFinished2 is called
				// with isRestart false.
				if(saveData.buyRA){
					doBackToMenu();
				}
				else{
					Time.timeScale = 0f;
					loading = true;
					displayingAds = true;
					soundPlayer.resetVolume();
					isRestart = false;
					vservAdFinished2();
				}
			}
			else if(Time.timeScale == 0f)
			{
				gamePaused = false;
				Time.timeScale = timeGame;
			}
			else
			{
				Time.timeScale = 0f;
				gamePaused = true;
				textPaused = "PAUSED";
			}
		}
	}
}
