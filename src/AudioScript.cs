/*
 * Sound hub: Awake adds one AudioSource per inspector clip to this GameObject, each with its own
 * loop flag and volume. Other scripts then trigger these sources by passing an integer code to
 * playMusic, or by calling the button-click and stop helpers. Playing depends on the shared
 * StaticVariables.soundsEnabled flag, but stopping does not.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour 
{
	
	public AudioClip HowlingClip;
	public AudioClip DeerDeathClip;
	public AudioClip bgMusic;		
    public AudioClip tigerAttackClip;
    public AudioClip CrocodileAttackClip;
    public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip tigerDeathClip;
	public AudioClip smallAttackClip;
	public AudioClip runClip;
	public AudioClip waterSplashClip;
	public AudioClip crashClip;
	public AudioClip HorseDeathClip;
	public AudioClip ZebraDeathClip;
	public AudioClip ElephantClip;


	/// <summary>
	/// Set only in Awake; until then every source is null and any play call would fail.
	/// </summary>
	private AudioSource HowlingSource;
	private AudioSource DeerDeathSource;
	private AudioSource HorseDeathSource;
	private AudioSource ZebraDeathSource;
	private AudioSource bgMusicAudioSource;
    private AudioSource tigerAttackSource;
    private AudioSource CrocodileAttackSource;
    private AudioSource LevelCompleteSource;
	private AudioSource LevelFailSource;
	private AudioSource eatingSource;
	private AudioSource buttonClickSource;
	private AudioSource tigerDeathSource;
	private AudioSource smallAttackSource;
	private AudioSource runSource;
	private AudioSource crashSource;
	private AudioSource waterSplashSource;
	private AudioSource ElephantSource;


	void Start()
	{
		// WaitForSeconds scales with the global time scale, so resetting it here lets coroutines
		// in this scene run at normal speed.
		Time.timeScale = 1;
	}
	
	//Create a new audiosource to AttachedGameObject and return the AudioSource
	AudioSource getAudioSource(AudioClip clip , bool loop, bool playAwake ,float vol)
	{
		// Each call adds a separate component, so Awake leaves seventeen sources on this object
		// that can sound at the same time.
		AudioSource newAudio = (AudioSource) gameObject.AddComponent("AudioSource");
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
	
	void Awake()
	{
		//Create All the AudioSources on the GameObject
		bgMusicAudioSource = getAudioSource(bgMusic , true , true,0.5f);		
        tigerAttackSource = getAudioSource(tigerAttackClip , false , false,1f);
        CrocodileAttackSource = getAudioSource(CrocodileAttackClip , false , false,3f);
        LevelCompleteSource = getAudioSource(LevelCompleteClip , false , false,1f);
		LevelFailSource = getAudioSource(LevelFailClip , false , false,1f);
		eatingSource = getAudioSource(eatingClip , false , false ,0.5f);
		tigerDeathSource = getAudioSource (tigerDeathClip,false,false,1f);
		smallAttackSource = getAudioSource (smallAttackClip,false,false,1f);
		runSource = getAudioSource (runClip,false,false,0.1f);
		crashSource = getAudioSource (crashClip,false,false,1f);
		waterSplashSource = getAudioSource (waterSplashClip,false,false,1f);
		HowlingSource = getAudioSource (HowlingClip, false, false, 1f);
		ElephantSource=getAudioSource (ElephantClip, false, false, 1f);
		DeerDeathSource=getAudioSource (DeerDeathClip, false, false, 1f);
		HorseDeathSource=getAudioSource (HorseDeathClip, false, false, 1f);
		ZebraDeathSource=getAudioSource (ZebraDeathClip, false, false, 1f);
		buttonClickSource=getAudioSource(buttonClick,false,false,1f);
		
	}
	
	
	/// <summary>
	/// Codes: 0 tiger attack, 1 crocodile, 2 eating, 3 level complete, 4 level fail, 5 tiger death,
	/// 6 small attack, 7 run, 8 splash, 9 crash, 11 howl, 12 deer, 13 elephant, 14 horse, 15 zebra,
	/// -1 music. Other codes do nothing. Most branches skip a clip that is already playing, so
	/// repeated calls do not restart it.
	/// </summary>
	public void playMusic(int animation)
	{	
		if(StaticVariables.soundsEnabled){
			if(animation ==0 && !tigerAttackSource.isPlaying)
            {
				tigerAttackSource.Play();
            }else if (animation == 1 && !CrocodileAttackSource.isPlaying)
            {
                CrocodileAttackSource.Play();
            }
			else if(animation == 3 && !LevelCompleteSource.isPlaying)
	        {
		        LevelCompleteSource.Play();
	        }  
			else if(animation == 4 && !LevelFailSource.isPlaying)
	        {
		         LevelFailSource.Play();
	        }
			else if(animation == 2 )
			{
				// There is no isPlaying check here, so each call restarts eating from the start;
				// code -1 does the same for the music.
				eatingSource.Play();	
			}
			else if(animation ==-1)
			{
				bgMusicAudioSource.Play();
			}
			else if(animation ==5)
			{
				if(!tigerDeathSource.isPlaying)
				tigerDeathSource.Play();
			}
			else if(animation ==6)
			{
				if(!smallAttackSource.isPlaying)
					smallAttackSource.Play();
			}
			else if(animation ==7)
			{
				if(!runSource.isPlaying)
					runSource.Play();
			}
			else if(animation ==8)
			{
				if(!waterSplashSource.isPlaying)
					waterSplashSource.Play();
			}
			else if(animation ==9)
			{
				if(!crashSource.isPlaying)
					crashSource.Play();
			}
			else if(animation == 11)
			{
				if(!HowlingSource.isPlaying)
					HowlingSource.Play();
			}
			else if(animation == 12)
			{
				if(!DeerDeathSource.isPlaying)
					DeerDeathSource.Play();
			}
			else if(animation == 14)
			{
					if(!HorseDeathSource.isPlaying)
					HorseDeathSource.Play();
				}
			else if(animation == 15)
			{
				if(!ZebraDeathSource.isPlaying)
				ZebraDeathSource.Play();
			}
			else if(animation == 13)
			{
					if(!ElephantSource.isPlaying)
					ElephantSource.Play();	
			}



			
		}
		else
		{
			// The music stops only on code -2, and only while sounds are disabled.
			if(animation == -2)
			bgMusicAudioSource.Stop();
		}


	}

		public void playButtonClickSound(){
			if(StaticVariables.soundsEnabled){
			buttonClickSource.Play();}
		}
		public void stopWalkingSound(){
			// This runs whether or not sounds are enabled; a later code 0 or 7 can start these
			// sources again.
			tigerAttackSource.Stop();
			runSource.Stop();
		}
	}
