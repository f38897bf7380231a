/*
 * Audio singleton a.s. The first instance's Awake restores the sound and music flags from
 * PlayerPrefs, defaulting them to 1. It then adds one AudioSource per SOUNDS value, fed by the
 * clip at the same index, and marks the two music entries; later instances destroy their object.
 * Playback calls index src by SOUNDS. Every volume is flag × group volume × nominal volume, so a
 * flag of 0 silences its whole group. The Switch methods store the new flag in PlayerPrefs before
 * recomputing volumes.
 */
using UnityEngine;

public class a : MonoBehaviour {

	public static a s;
	public AudioSource[] src=new AudioSource[(int)SOUNDS.last];
	public AudioClip[] clips=new AudioClip[(int)SOUNDS.last];
	public int OnS;
	public int OnM;
	public float volumeM = 1f;
	public float volumeS = 1f;
	public float[] volumeNom=new float[(int)SOUNDS.last];
	public float[] volumeCur=new float[(int)SOUNDS.last];
	public bool[] isMusic=new bool[(int)SOUNDS.last];
    string musicKey = "music";
    string soundKey = "sound";

    void Awake () {
        if (!PlayerPrefs.HasKey(soundKey))
        {
            PlayerPrefs.SetInt(soundKey, 1);
        }

        if (!PlayerPrefs.HasKey(musicKey))
        {
            PlayerPrefs.SetInt(musicKey, 1);
        }

        OnS = PlayerPrefs.GetInt(soundKey);
        OnM = PlayerPrefs.GetInt(musicKey);

        if (s==null) {
			s=this;
			for (int i=0; i<(int)SOUNDS.last; i++) {
				src[i] = gameObject.AddComponent<AudioSource>();
				// If clips holds fewer than SOUNDS.last entries, this index throws
				// IndexOutOfRangeException.
				src[i].clip=clips[i];
				src[i].spatialBlend=0f;
				volumeNom[i]=1f;
			}
				
			isMusic[(int)SOUNDS.menuMusic]=true;

			isMusic[(int)SOUNDS.gameMusic]=true;
			src[(int)SOUNDS.gameMusic].loop=true;
			src[(int)SOUNDS.menuMusic].loop=true;

            src[(int)SOUNDS.heart].loop = true;
        } else {
			Destroy(gameObject);
		}
        // Order matters: SetMusicVolume writes the music factor to every source, then
        // SetSoundVolume overwrites the non-music ones, leaving effects on the sound factor.
        SetMusicVolume();
        SetSoundVolume();
	}

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetVolumeToAll() {
	}

	public void SetVolume ( AudioSource as_,float v_ ){

	}

	public void Play (SOUNDS s_) {
			src[(int)s_].Play();
	}

	public void Play (SOUNDS s_, float p_) {
			// The pitch stays on the source, so later Play(s_) calls without a pitch reuse it.
			src[(int)s_].pitch=p_;
			src[(int)s_].Play();
	}
	
	public void Stop (SOUNDS s_) {
			src[(int)s_].Stop();
	}

	public void Pause (SOUNDS s_) {
			src[(int)s_].Pause();
	}
	
	public void UnPause (SOUNDS s_) {
			src[(int)s_].UnPause();
	}

	public bool IsPlaying(SOUNDS s_) {
			return src[(int)s_].isPlaying;
	}

	public void SetMusicVolume() {
		for (int i=0; i<(int)SOUNDS.last; i++) {
			volumeCur[i]=OnM * volumeM* volumeNom[i];
				if (src[i]) {
				src[i].volume=volumeCur[i];
				}
		}
	}

	public void SetSoundVolume() {
		for (int i=0; i<(int)SOUNDS.last; i++) {
			if (!isMusic[i]) {
				volumeCur[i]=OnS * volumeS * volumeNom[i];
					if (src[i]!=null) {
					src[i].volume=volumeCur[i];
					}
			}
		}
	}

	public void SetAllVolume() {
		for (int i=0; i<(int)SOUNDS.last; i++) {
			if (isMusic[i]) {
				volumeCur[i]=OnM * volumeM * volumeNom[i];
				src[i].volume=volumeCur[i];
			} else {
				volumeCur[i]=OnS * volumeS * volumeNom[i];
				src[i].volume=volumeCur[i];
			}
		}
	}


	public void SwitchMusic (bool b_) {
        OnM = b_ ? 1 : 0;
        PlayerPrefs.SetInt(musicKey, OnM);
        // Uses SetAllVolume because SetMusicVolume alone would also apply the music flag to sound
        // effects.
        SetAllVolume();
	}

	public void SwitchSound (bool b_) {
        OnS = b_ ? 1 : 0;
        PlayerPrefs.SetInt(soundKey, OnS);
        // SetSoundVolume touches only non-music entries, so music volume is left as it was.
        SetSoundVolume();
	}
	
	public void SwitchAll (bool b_) {
        OnM = OnS = b_ ? 1 : 0;
        PlayerPrefs.SetInt(musicKey, OnM);
        PlayerPrefs.SetInt(soundKey, OnS);
        SetAllVolume();
    }


}
