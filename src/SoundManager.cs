/*
 * Keeps one audio manager across scenes: the first instance becomes the static instance and
 * survives scene loads, and later ones are destroyed. Music plays a random track and schedules the
 * next pick after that clip's length, so tracks keep chaining while music stays on. Sound effects
 * and the truck loop follow the sound setting.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    public AudioSource [] music;
    public AudioSource sound;

    public AudioClip _buttonClick;
	public AudioClip _newStar;
	public AudioClip _win;
	public AudioSource truckMove;

    public static AudioClip buttonClick {
        get {
            return instance._buttonClick;
        }
    }

	public static AudioClip win {
		get {
			return instance._win;
		}
	}

	public static AudioClip newStar {
		get {
			return instance._newStar;
		}
	}

    private int currentTrack;

    void Awake()
    {
        if (!instance)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            DestroyImmediate(this);
        }
    }

    private void PlayNewMusic() {
        if (PlayerData.isMusik) {
            PlayMusik(true);
        }
    }

	public void PlayTruckMove (bool isPlay) {
		// Stopping passes even with sound off, so a running truck loop can always be silenced.
		if (PlayerData.isSound || !isPlay) {
			if (isPlay)
				truckMove.Play();
			else
				truckMove.Stop();
		}
	}

    public void PlayMusik(bool isPlay) {
        if (isPlay)
        {
            currentTrack = Random.Range(0, music.Length);
            Invoke("PlayNewMusic", music[currentTrack].clip.length);
            music[currentTrack].Play();
        }
        else
        {
            CancelInvoke();
            music[currentTrack].Stop();
        }
    }

    public static void PlaySound(AudioClip clip)
    {
        if (PlayerData.isSound)
        {
            instance.sound.PlayOneShot(clip);
        }
    }


}
