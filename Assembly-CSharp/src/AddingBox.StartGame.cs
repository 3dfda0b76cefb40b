/*
 * Lays out the opening row of boxes and, through stopBox, holds boxes in place while the
 * character's Animator bool "takut" is set. startGame is a coroutine. It waits half a second,
 * caches the Transforms of the 4×6 gameObjects grid and collects the unlocked box kinds into
 * avaBox. It then fills the six columns of row ctPembuat: three random columns take boxKosong
 * objects when takoActive is 5, otherwise one random column lokasiDibuat does. Every other column
 * gets a random sprite and a boxBantuan marker, and afterwards opacity, posBoxBay and notCreated
 * are updated. showCloseAd polls the interstitial once per frame until it is loaded, then shows
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Api;

public partial class AddingBox : MonoBehaviour
{
	/// <summary>
	/// Yields one frame per check and sets loading on every frame it waits, so the ad is shown on
	/// the first frame IsLoaded reports true.
	/// </summary>
	IEnumerator showCloseAd()
	{
		while (!interstitial.IsLoaded()) 
		{
			loading = true;
			yield return null;
		}
		
		interstitial.Show();
	}
	
	IEnumerator startGame(){
		// All of the layout below runs only after this half-second wait.
		yield return new WaitForSeconds(0.5f);
		
		udahShowWOF = false;
		
		// Fills only the empty slots of the Transform cache, so later calls reuse the references
		// already stored.
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 6; j++)
			{
				if (tGameObjects[i,j] == null)
				{
					tGameObjects[i,j] = gameObjects[i,j].GetComponent<Transform>();
				}
			}
		}
		
		// avaBox lists the indices of unlocked kinds and feeds the random pick below. If no entry
		// of unlockBox is true, Random.Range(0, 0) returns 0 and avaBox[0] throws on the empty
		// list.
		avaBox = new List<int>();
		
		for (int i = 0; i < unlockBox.Length; i++)
		{
			if (unlockBox[i])
			{
				avaBox.Add(i);
			}
		}
		
		// ctPembuat is reset to 0, so every placement below uses row 0 of the grid.
		syaratJump2 = 3;
		
		totalJump = 3;
		
		ctPembuat = 0;
		
		if (takoActive == 5)
		{
			idxEmptyBox.Clear();
			isiRandom.Clear();
			
				// Draws three distinct columns without replacement. Example: picking index 2 from
				// [0,1,2,3,4,5] stores 2 and leaves [0,1,3,4,5] for the next draw.
				for (int i = 0; i < 6; i++)
				{
					isiRandom.Add(i);
				}
				int idx = UnityEngine.Random.Range(0, isiRandom.Count);
				idxEmptyBox.Add(isiRandom[idx]);
				isiRandom.RemoveAt(idx);
				idx = UnityEngine.Random.Range(0, isiRandom.Count);
				idxEmptyBox.Add(isiRandom[idx]);
				isiRandom.RemoveAt(idx);
				idx = UnityEngine.Random.Range(0, isiRandom.Count);
				idxEmptyBox.Add(isiRandom[idx]);
				isiRandom.RemoveAt(idx);
			
			// emptyBoxCount hands the three gaps to boxKosong, boxKosong2 and boxKosong3 in column
			// order, so the leftmost gap always gets boxKosong.
			int emptyBoxCount = 0;
			for (int i = 0; i < 6; i++)
			{
				if (idxEmptyBox.Contains(i))
				{
					GameObject emptyBox = null;
					switch(emptyBoxCount)
					{
					case 0:
						emptyBox = boxKosong;
						break;
					case 1:
						emptyBox = boxKosong2;
						break;
					case 2:
						emptyBox = boxKosong3;
						break;
					}
					
					emptyBoxCount++;
					
					// The gap box starts half a unit above the row. x = i - 3 maps columns 0..5 to
					// -3..2.
					Vector3 pos = emptyBox.transform.position;
					pos.x = (i - 3) * 1;
					pos.y = plusCam + 0.5f;
					emptyBox.transform.position = pos;
					
					emptyBox.rigidbody2D.velocity = Vector3.zero;
					
					// The grid box in a gap column is parked at x = -8.
					pos = tGameObjects[ctPembuat,i].position;
					pos.x = -8f;
					tGameObjects[ctPembuat,i].position = pos;
					
					if (takoActive == 1)
					{
						emptyBox.GetComponent<Rigidbody2D>().gravityScale = 0.75f;
					}
					else if (takoActive == 7)
					{
						emptyBox.GetComponent<Rigidbody2D>().gravityScale = 0.6f;
					}
					else
					{
						emptyBox.GetComponent<Rigidbody2D>().gravityScale = 1f;
					}
				}
				else
				{
					Vector3 pos = tGameObjects[ctPembuat,i].position;
					pos.x = (i - 3) * 1;
					pos.y = plusCam;
					tGameObjects[ctPembuat,i].position = pos;
					gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
					
					// Picks a random unlocked kind, then a random frame from bingkai and a random
					// content sprite of that kind.
					int jenisBox = avaBox[UnityEngine.Random.Range(0, avaBox.Count)];
					gameObjects[ctPembuat,i].GetComponent<EngineBox>().setSprite(bingkai[UnityEngine.Random.Range(0, bingkai.Length)], sprIsiBox[jenisBox][UnityEngine.Random.Range(0, sprIsiBox[jenisBox].Length)]);
					
					// The marker in boxBantuan[i] takes the box's x, the current posBoxBay height
					// and the current opacity. Both of those values change once the row is placed.
					Vector3 posBox = boxBantuan[i].GetComponent<Transform>().position;
					posBox.x = pos.x;
					posBox.y = posBoxBay;
					boxBantuan[i].GetComponent<Transform>().position = posBox;
					boxBantuan[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, opacity);
					
					if (takoActive == 1)
					{
						gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().gravityScale = 0.75f;
					}
					else if (takoActive == 7)
					{
						gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().gravityScale = 0.6f;
					}
					else
					{
						gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().gravityScale = 1f;
					}
				}
			}
		}
		else
		{
			// The integer Range excludes the upper bound, so the gap column is 0 to 5.
			lokasiDibuat = UnityEngine.Random.Range(0, 6);
			
			if (takoActive == 3)
			{
				doRandom = false;
			}
			
			for (int i = 0; i < 6; i++)
			{
				if (i == lokasiDibuat)
				{
					Vector3 pos = boxKosong.GetComponent<Transform>().position;
					pos.x = (i - 3) * 1;
					pos.y = plusCam + 0.5f;
					boxKosong.GetComponent<Transform>().position = pos;
					
					boxKosong.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
					
					// The grid box in the gap column is parked at x = -10.
					pos = tGameObjects[ctPembuat,i].position;
					pos.x = -10f;
					tGameObjects[ctPembuat,i].position = pos;
					
					Vector3 outside = new Vector3(-8f, -10f, 1);
					// In mode 4, while counterJump is at most 10, the gap is two columns wide. The
					// column to the left is moved to (-8, -10), boxKosong2 drops in at x = i - 4
					// and that column's marker is shifted 10 units right. Example with gap 0:
					// lokasiDibuat becomes 1, so at i = 1 boxKosong moves to column 1 and
					// boxKosong2 fills column 0.
					if (takoActive == 4 && counterJump <= 10)
					{
						if (i == 0)
						{
							lokasiDibuat = lokasiDibuat + 1;
						}
						else
						{
							tGameObjects[ctPembuat,i-1].position = outside;
							
							pos = boxKosong2.GetComponent<Transform>().position;
							pos.x = (i - 4) * 1;
							pos.y = plusCam + 0.5f;
							boxKosong2.GetComponent<Transform>().position = pos;
							
							boxKosong2.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
							
							Vector3 posBox = boxBantuan[i-1].GetComponent<Transform>().position;
							posBox.x = pos.x + 10;
							posBox.y = posBoxBay;
							boxBantuan[i-1].GetComponent<Transform>().position = posBox;
							boxBantuan[i-1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, opacity);
						}
					}
					
					if (takoActive == 1)
					{
						boxKosong.GetComponent<Rigidbody2D>().gravityScale = 0.75f;
					}
					else if (takoActive == 7)
					{
						boxKosong.GetComponent<Rigidbody2D>().gravityScale = 0.6f;
					}
					else
					{
						boxKosong.GetComponent<Rigidbody2D>().gravityScale = 1f;
					}
				}
				else
				{
					Vector3 pos = tGameObjects[ctPembuat,i].position;
					pos.x = (i - 3) * 1;
					pos.y = plusCam;
					tGameObjects[ctPembuat,i].position = pos;
				
					gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
					
					int jenisBox = avaBox[UnityEngine.Random.Range(0, avaBox.Count)];
					gameObjects[ctPembuat,i].GetComponent<EngineBox>().setSprite(bingkai[UnityEngine.Random.Range(0, bingkai.Length)], sprIsiBox[jenisBox][UnityEngine.Random.Range(0, sprIsiBox[jenisBox].Length)]);
					
					Vector3 posBox = boxBantuan[i].GetComponent<Transform>().position;
					posBox.x = pos.x;
					posBox.y = posBoxBay;
					boxBantuan[i].GetComponent<Transform>().position = posBox;
					boxBantuan[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, opacity);
					
					if (takoActive == 1)
					{
						gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().gravityScale = 0.75f;
					}
					else if (takoActive == 7)
					{
						gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().gravityScale = 0.6f;
					}
					else
					{
						gameObjects[ctPembuat,i].GetComponent<Rigidbody2D>().gravityScale = 1f;
					}
				}
			}
		}
			
		// Markers placed after this use opacity 0.3, and posBoxBay rises one unit on each call.
		opacity = 0.3f;
		posBoxBay = posBoxBay + 1;
		
		// Cleared only once every column of the row has been placed.
		notCreated = false;
			
		// In the tutorial, placing the row moves the step counter to 2.
		if (showTutorial)
		{
			stateTutorGame = 2;
		}
	}

    /// <summary>
    /// While "takut" is set, any box in the checked row at or below the height limit gets zero
    /// velocity plus an upward force of 9.8. Tutorial step 3 checks row 1 with a limit of 3, step 4
    /// checks row 2 with a limit of 4, and any other step checks row 0 with a limit of 2.
    /// </summary>
    private void stopBox()
    {
        if (takoGameplay.GetComponent<Animator>().GetBool("takut"))
        {
            float stopPos = 2f;

            int indexLooping = 0;
            if (stateTutorGame == 3)
            {
                stopPos = stopPos + 1f;
                indexLooping = 1;
            }
            else if (stateTutorGame == 4)
            {
                stopPos = stopPos + 2f;
                indexLooping = 2; 
            }

            for (int i = 0; i < 6; i++)
            {
                Vector3 getPos = tGameObjects[indexLooping, i].position;
                if (getPos.y <= stopPos)
                {
                    gameObjects[indexLooping, i].GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    gameObjects[indexLooping, i].GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 9.8f));
                }

            }

            // boxKosong is held by the same limit, whichever row is checked.
            Vector3 getPosKosong = boxKosong.GetComponent<Transform>().position;
            if (getPosKosong.y <= stopPos)
            {
                boxKosong.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                boxKosong.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 9.8f));
            }
        }
        else if (stateTutorGame == 4)
        {
            if (boxKosong.GetComponent<Transform>().position.y < 4)
            {
                stateTutorGame = 5;
            }
        }
    }
}
