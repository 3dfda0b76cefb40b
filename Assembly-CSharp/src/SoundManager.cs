using UnityEngine;

/// <summary>
/// Music and effects of the game, on the main camera beside AddingBox. The scene sets the clips:
/// BGM MENU and GAME loop, BGM 2 is the intro tune played once; SFX 0 to 21 are the effects.
/// </summary>
public class SoundManager : MonoBehaviour {

	public const int MENU = 0;
	public const int GAME = 1;

	public AudioClip[] BGM;
	public AudioClip[] SFX;

	private AudioSource bgmSource;
	private AudioSource[] sfxSource;

	public bool isMute { get; private set; }
	public bool isMuteSFX { get; private set; }

	// Ready in Awake, since AddingBox.Start plays the intro at once.
	void Awake () {
		bgmSource = gameObject.AddComponent<AudioSource>();
		sfxSource = new AudioSource[SFX.Length];
		for (int i = 0; i < SFX.Length; i++) {
			sfxSource[i] = gameObject.AddComponent<AudioSource>();
			sfxSource[i].clip = SFX[i];
		}
	}

	public void playBGM (int idx) {
		bgmSource.clip = BGM[idx];
		bgmSource.loop = (idx == MENU || idx == GAME);
		bgmSource.Play();
	}

	public void stopBGM () {
		bgmSource.Stop();
	}

	/// <summary>
	/// True once no music plays: the intro waits on it.
	/// </summary>
	public bool isFinish () {
		return !bgmSource.isPlaying;
	}

	public void playSFX (int idx) {
		sfxSource[idx].Play();
	}

	/// <summary>
	/// True once effect idx has ended; a muted effect plays silently and ends all the same.
	/// </summary>
	public bool isSFXFinish (int idx) {
		return !sfxSource[idx].isPlaying;
	}

	public void muteBGM () {
		isMute = true;
		bgmSource.mute = true;
	}

	public void unMuteBGM () {
		isMute = false;
		bgmSource.mute = false;
	}

	public void muteSFX () {
		isMuteSFX = true;
		foreach (AudioSource source in sfxSource) {
			source.mute = true;
		}
	}

	public void unMuteSFX () {
		isMuteSFX = false;
		foreach (AudioSource source in sfxSource) {
			source.mute = false;
		}
	}

	// The music follows the game's speed.
	public void changePitch (float pitch) {
		bgmSource.pitch = pitch;
	}

	// The wheel's spinning sound slows down with the wheel.
	public void setPitchMuter (float pitch) {
		sfxSource[16].pitch = pitch;
	}

	public void changeVolume (float volume) {
		bgmSource.volume = volume;
	}

	public void resetVolume () {
		bgmSource.volume = 1f;
	}
}
