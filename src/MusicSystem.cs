/*
 * Keeps a music player alive across scene loads and fills its track list with every AudioClip
 * found under a Resources "Music" folder. Each frame, if the AudioSource has stopped, it starts a
 * randomly chosen track. Setting audioFade from outside lowers the volume for 240 frames, then
 * stops the source and resets the volume to 1, so the next frame starts a fresh track.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicSystem : MonoBehaviour {
	public List <AudioClip> musicTracks = new List<AudioClip>();
	private int trackNum = 1;
	private int prevTrackNum = 1;
	private AudioSource musicSource;
	private int newTrackNum;
	public bool audioStart = true;
	public bool audioFade;
	/// <summary>
	/// Frames left in the current fade; it is reset to 240 when a fade ends.
	/// </summary>
	private int fadeCount = 240;
 
	void Start () {
		DontDestroyOnLoad(transform);
		musicSource = transform.GetComponent<AudioSource>();
        Object[] gotClips = Resources.LoadAll("Music", typeof(AudioClip));
     
        for (int count = 0; count < gotClips.Length; count++){
           musicTracks.Add((AudioClip) gotClips[count]);
        }
		
	}
	
	void Update () {
		if(audioFade == true){
				        if(fadeCount > 0){
			fadeCount--;
			// Each frame subtracts half the frame time. At 60 fps that is about 0.0083 per frame,
			// so the volume reaches 0 after roughly 120 of the 240 frames.
			musicSource.volume -= Time.deltaTime/2 ;
      		Debug.Log(musicSource.volume);
			}
			if(fadeCount == 0){
			audioFade = false;
			musicSource.Stop();
			musicSource.volume = 1;
			fadeCount = 240;
			}
		}
		
		if (musicSource.isPlaying == false){
		if (musicTracks.Count > 1){
		// Rerolls until the pick differs from the last track, so with two or more tracks the same
		// one is not repeated back to back. Both indices start at 1, so the first pick skips index
		// 1.
		while (trackNum == prevTrackNum){
			trackNum = Random.Range(0,musicTracks.Count);
			}
		}
		else{
			trackNum = 0;
		}
			prevTrackNum = trackNum;
			musicSource.clip = musicTracks[trackNum];
			musicSource.Play();
			audioStart = false;

		}
		
		
	}

}
