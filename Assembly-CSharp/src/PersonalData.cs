/*
 * Holds the player's saved progress and settings as public fields, which PersonalManager writes
 * and reads with XmlSerializer.
 */
using UnityEngine;
using System.Xml.Serialization;

public class PersonalData
{	
	public int highestJump, coins, takoActive,highestScore, ctShowWOF;
	public bool[] unlockBox, unlockTako;
	public bool buyRA, showTutorial, playBGM, playSFX, showWOF, nightMode;
	/// <summary>
	/// Defaults for a new player: both audio settings on, 12 box flags and 8 tako flags, with the
	/// first two boxes and the first tako unlocked. XmlSerializer needs this parameterless
	/// constructor, and any field missing from a saved file keeps its value from here.
	/// </summary>
	public PersonalData()
	{
		this.playBGM = this.playSFX = true;
		this.showWOF = true;
		this.highestJump = 0;
		this.coins = 0;
		this.takoActive = 0;
		this.unlockBox = new bool[12] ;
		this.unlockBox[0] = true;
		this.unlockBox[1] = true;
		this.unlockTako = new bool[8] ;
		this.unlockTako [0] = true;
		this.buyRA = false;
		this.showTutorial = true;
		this.highestScore = 0;
		this.showWOF = false;
		this.ctShowWOF = 0;
		this.nightMode = true;
	}
	public PersonalData(int highestJump, int coins, int takoActive,int highestScore, bool[] unlockBox, bool[] unlockTako, bool buyRA, bool playBGM,bool playSFX, bool showWOF, int ctShowWOF, bool nightMode)
	{
		this.showWOF = showWOF;
		this.ctShowWOF = ctShowWOF;
		this.playBGM = playBGM;
	    this.playSFX = playSFX;
		this.highestJump = highestJump;
		this.coins = coins;
		this.takoActive = takoActive;
		this.unlockBox = unlockBox;
		this.unlockTako = unlockTako;
		this.buyRA = buyRA;
		this.highestScore = highestScore;
		this.nightMode = nightMode;
	}
}
