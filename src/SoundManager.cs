/*
 * Plays all game audio through three sources: voiceSound for character voices, efxSource for
 * effects and musicSource for music. Awake keeps the first instance in the static field and across
 * scene loads, and other scripts reach it through SoundManager.instance. The random players pick a
 * clip from a set array and give it a pitch between lowPitchRange and highPitchRange.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Set by the first SoundManager to wake; a later copy destroys its own GameObject.
	/// </summary>
	public static SoundManager instance = null;
	 
	public AudioSource voiceSound;
	public AudioSource efxSource;
	public AudioSource musicSource;
	 
	public AudioClip[] musicScene;
	//girl
	public AudioClip[] girlSound;
	public AudioClip[] girlAttackSound;
	public AudioClip[] girlHurtSound;
	//boy
	public AudioClip[] boyVoice;
	public AudioClip[] boyAttackSound;
	public AudioClip[] boyHurtSound;
	public AudioClip[] startVoice;
	 
	public float lowPitchRange = 0.95f;
	public float highPitchRange = 1.05f;


    void Awake()
    {
        if (instance == null)
            instance = this;
        else
            if (instance != this)
                Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }
	 
	public void PlaySingle(AudioClip clip)
	{
		// Setting the clip and calling Play restarts efxSource, cutting off any effect still
		// playing; any pitch left by RandomizeSfx stays in effect.
		efxSource.clip = clip;
		efxSource.Play();
	}

	 public void PlayVoice(AudioClip clip)
    {
        voiceSound.clip = clip;
        voiceSound.Play();
    }

    public void PlayStartVoice()
    {
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1;
        // startVoice must not be empty.
        int randomIndex = Random.Range(0, startVoice.Length);
        PlayVoice(startVoice[randomIndex]);
    }

    public void PlayMusicScene(int numberScene)
	{
		musicSource.Stop();
        // Only an index within musicScene changes the clip; with three clips, scene 3 keeps the
        // previous clip and restarts it.
        if (numberScene <= musicScene.Length - 1)
        {
            Debug.Log("tidak ada musicscene");
            musicSource.clip = musicScene[numberScene];
        }
        musicSource.Play();
	}

    public void PlayMusic(AudioClip clip)
    {
        musicSource.Stop();
        musicSource.clip = clip;
        musicSource.Play();
    }
	 
	//RandomizeSfx chooses randomly between various audio clips and slightly changes their pitch.
	public void RandomizeSfx (params AudioClip[] clips)
	{
		int randomIndex = Random.Range(0, clips.Length);
		// The pitch stays on efxSource after this call, so later PlaySingle clips also play at it.
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);
		efxSource.pitch = randomPitch;
		efxSource.clip = clips [randomIndex];
		efxSource.Play();
	}

    /// <summary>
    /// Each of these voice players picks a random clip from its array, which must not be empty, and
    /// sets a pitch that also carries into later PlayVoice calls.
    /// </summary>
    public void PlayRandomGirlSound()
    {
        int randomIndex = Random.Range(0, girlSound.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        voiceSound.pitch = randomPitch;
        voiceSound.clip = girlSound[randomIndex];
        voiceSound.Play();
    }

    public void PlayRandomBoyVoice()
    {
        int randomIndex = Random.Range(0, boyVoice.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        voiceSound.pitch = randomPitch;
        voiceSound.clip = boyVoice[randomIndex];
        voiceSound.Play();
    }

    public void PlayRandomGirlAttackSound()
    {
        int randomIndex = Random.Range(0, girlAttackSound.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        voiceSound.pitch = randomPitch;
        voiceSound.clip = girlAttackSound[randomIndex];
        voiceSound.Play();
    }

    public void PlayRandomGirlHurtSound()
    {
        int randomIndex = Random.Range(0, girlHurtSound.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        voiceSound.pitch = randomPitch;
        voiceSound.clip = girlHurtSound[randomIndex];
        voiceSound.Play();
    }

    public void PlayRandomBoyAttackSound()
    {
        int randomIndex = Random.Range(0, boyAttackSound.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        voiceSound.pitch = randomPitch;
        voiceSound.clip = boyAttackSound[randomIndex];
        voiceSound.Play();
    }

    public void PlayRandomBoyHurtSound()
    {
        int randomIndex = Random.Range(0, boyHurtSound.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        voiceSound.pitch = randomPitch;
        voiceSound.clip = boyHurtSound[randomIndex];
        voiceSound.Play();
    }
	
	
}
