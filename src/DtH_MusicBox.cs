/*
 * Plays background music from one object that survives scene loads, and Awake destroys any second
 * copy. Volume comes from the Music Volume preference. Each loaded scene index chooses the clip,
 * the object's X position and whether volume is re-read every frame.
 */
using UnityEngine;

public class DtH_MusicBox : MonoBehaviour {
	public AudioClip AcMusic;
	public AudioClip AcBluesMusic;
	public AudioClip AcGameMusic;
	
	public AudioClip AcGettingClose;
	public AudioClip AcCreepyLose;
	
	public static DtH_MusicBox Instance;
	
	float fMusicVal;
	bool bIsOptions;
	public bool bMuted;
	public bool bMenuLoaded =true;

	void Awake()
	{	
		CheckVolume();
		
		if(Instance != null & Instance != this) 
		{
			Destroy(gameObject);
			return;
		}
		
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
    void Start()
    {
		CheckVolume();
		
		audio.clip = AcMusic;
		audio.Play();
    }
	
	void CheckVolume()
	{
		fMusicVal = PlayerPrefs.GetFloat ("Music Volume");
		// The preference is a percentage: 50 gives 0.5, and a missing key gives 0.
		audio.volume = 0.01f*fMusicVal;
	}

    void Update()
    {
		if (bIsOptions == true) {
			CheckVolume();
		}
    }
	
    void OnLevelWasLoaded(int level)
    {
		CheckVolume();
		
		if(level == 1)
		{
			transform.position = new Vector3(0, 0, 0);
		}
		
		// Menu music restarts only when bMenuLoaded is false, and only scene 6 sets it false, so
		// returning from scenes 2 to 5 keeps the current track.
		if(level ==1 && bMenuLoaded == false)
		{
			audio.clip = AcMusic;
			audio.Play();
		}
		
		if(level ==3)
		{
			audio.clip = AcGameMusic;
			audio.Play();
			bMenuLoaded= true;
		}
		
		if(level == 2 || level == 4 || level == 5)
		{
			//UPDATE VOLUME WHILE IN OPTIONS
			bIsOptions = true;
			
			transform.position = new Vector3(-400, 0, 0);
			bMenuLoaded= true;
		}
		
		else
		{
			bIsOptions = false;
		}
		
		if(level == 6)
		{
			audio.clip = AcBluesMusic;
			audio.Play();
			bMenuLoaded= false;
		}
    }
}
