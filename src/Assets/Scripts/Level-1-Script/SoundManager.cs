/*
 * Each physics step copies PlayManager's effect and music slider values into the horn and music
 * volumes, skipping any source left unassigned.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource Horn;
	public AudioSource BGMusic;


	void FixedUpdate(){
		if (Horn) {
			Horn.volume = PlayManager.instance.EffectSlider.value;
		}
			
		
		if (BGMusic) {
			BGMusic.volume = PlayManager.instance.MusicSlider.value;
		}
			
	}

	public void PlayHorn()
	{
		Horn.Play();
	}

	public void PlayMusic()
	{
		if (BGMusic.playOnAwake==false) {
			BGMusic.playOnAwake = true;
		}
		else{
			BGMusic.playOnAwake = false;
		}
	}
}
