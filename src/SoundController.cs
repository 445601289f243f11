/*
 * Drives the spinner's looping sound from SpinnerControl.angularVelocity and offers one-shot sound
 * methods to other managers.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	[Header("Audio Sources")]

	public AudioSource FidgetSound;
	public AudioSource CollectCoinsSound;
	public AudioSource OpenShopPanelSound;
	public AudioSource SwitchTabSound;
	public AudioSource PurchaseUpgradeSound;

	bool fidgetSoundPlaying;

	// Use this for initialization
	void Start () {
		
		fidgetSoundPlaying = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Pitch follows speed, so 250 gives pitch 0.5. Play is called only on the first moving
		// frame, so the clip is not restarted each frame.
		if (SpinnerControl.angularVelocity > 0) {
			
			FidgetSound.pitch = SpinnerControl.angularVelocity / 500f;
			
			if (!fidgetSoundPlaying) {
				FidgetSound.Play();
				fidgetSoundPlaying = true;

			}
		}
		else {
			fidgetSoundPlaying = false;
			FidgetSound.Stop();
		}
		
	}

	public void PlayCollectCoinsSound(){
	
		CollectCoinsSound.Play();
	}
	public void PlayOpenShopPanelSound(){
	
		OpenShopPanelSound.Play();
	}
	public void PlaySwitchTabSound(){
	
		SwitchTabSound.Play();
	}
	public void PlayPurchaseUpgradeSound(){
	
		PurchaseUpgradeSound.Play();
	}
}
