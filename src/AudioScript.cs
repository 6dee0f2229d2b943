/*
 * Creates one AudioSource per clip on this object in Awake, then plays them by integer code
 * through playMusic while StaticVariables.soundsEnabled is set. Each source gets a fixed volume,
 * and only the background music loops or is marked to play on awake. Gait codes 5 to 7 and
 * breathing code 12 start only when not already playing, so repeated calls don't restart the clip.
 * Gait codes also wait until no jump, rear-up or stand animation flag is set.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public AudioClip backLegClip;
	public AudioClip breathingClip;
	public AudioClip bgMusic;
	public AudioClip horseStandClip;
	public AudioClip SniffClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;
	
	AudioSource backLegSource;
	AudioSource breathingSource;
	AudioSource bgMusicAudioSource;
	AudioSource horseStandSource;
	AudioSource sniffSource;
	AudioSource kickGroundSource;
	AudioSource lookAroundSource;
	AudioSource eatingSource;
	
	AudioSource buttonClickSource;
	AudioSource trotClipSource;
	AudioSource walkSource;
	AudioSource runSource;
	AudioSource crashSource;
	
	AudioSource singleWheenSource;
	
	void Start () {
		// Resets the time scale so the game runs at normal speed even if it was left at 0.
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Each call adds a new AudioSource component to this GameObject, so each clip gets its own
	/// source.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol){
		AudioSource source = gameObject.AddComponent<AudioSource> ();
		source.clip = clip;
		source.loop = loop;
		source.playOnAwake = playAwake;
		source.volume = vol;
		return source;
	}
	
	/// <summary>
	/// Awake runs before any Start, so every source exists before playMusic is called from a Start
	/// method.
	/// </summary>
	void Awake() {
		bgMusicAudioSource= getAudioSource(bgMusic,true,true,0.5f);
		horseStandSource= getAudioSource(horseStandClip,false,false,0.2f);
		sniffSource= getAudioSource(SniffClip,false,false,0.3f);
		kickGroundSource= getAudioSource(kickGroundClip,false,false,0.3f);
		lookAroundSource= getAudioSource(lookAroundClip,false,false,1.0f);
		eatingSource= getAudioSource(eatingClip,false,false,0.5f);
		trotClipSource= getAudioSource(trotClip,false,false,0.1f);
		walkSource= getAudioSource(walkClip,false,false,0.1f);
		crashSource= getAudioSource(crashClip,false,false,1.0f);
		
		runSource= getAudioSource(runClip,false,false,0.1f);
		singleWheenSource= getAudioSource(singleWheenClip,false,false,0.5f);
		backLegSource= getAudioSource(backLegClip,false,false,1.0f);
		
		breathingSource= getAudioSource(breathingClip,false,false,0.1f);
		buttonClickSource= getAudioSource(buttonClick,false,false,1.0f);
	}
	
	/// <summary>
	/// Codes with no branch, such as 10, do nothing.
	/// </summary>
	public void playMusic(int animation){
		if(StaticVariables.soundsEnabled){
			if(animation==0){
				horseStandSource.Play();
				
			}else if(animation==1){
				sniffSource.Play();
			}else if(animation==3){
				kickGroundSource.Play();
			}else if(animation==4){
				lookAroundSource.Play();
			}else if (animation == 2) {
				eatingSource.Play();
			} else if (animation == -1) {
				bgMusicAudioSource.Play();
			
			} else if (animation == 5) {	
				// Codes 5, 6 and 7 can be sent repeatedly; the isPlaying check lets the current
				// step clip finish instead of restarting it.
				if (!trotClipSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning) {
					trotClipSource.Play ();
				}
			
			} else if (animation == 6) {
				if (!walkSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning) {
					walkSource.Play ();
				}
				
			} else if (animation == 7) {
				if (!runSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning) {
					runSource.Play ();
				}
				
				
			}else if (animation==8){
				singleWheenSource.Play();
				
			}else if (animation == 9 && !crashSource.isPlaying){
					crashSource.Play ();
					
			}else if (animation==11){
					backLegSource.Play();	
					
			}else if (animation==12){
					if (!breathingSource.isPlaying) {
						breathingSource.Play ();
					}	
			}
		}else{
			// Code -2 stops the music only when sounds are disabled; with sounds on it does
			// nothing.
			if(animation==-2){
				bgMusicAudioSource.Stop();
			}
		}
           
	}
	
	
	public void playButtonClickSound(){
		if(StaticVariables.soundsEnabled){
			buttonClickSource.Play();
		}	
	}
	
	/// <summary>
	/// Stops the three gait sources whether or not sounds are enabled.
	/// </summary>
	public void stopWalkingSound(){
		trotClipSource.Stop ();
		walkSource.Stop ();
		runSource.Stop ();
	}
}
