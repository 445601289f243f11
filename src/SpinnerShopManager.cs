/*
 * Runs the spinner collection and the level bar. Each child is a spinner entry whose child 0 holds
 * its sprite and child 1 an overlay button that unlocks it. The bar fills with spin speed. A full
 * bar raises spinnerLevel once and blinks the shop button until the newest entry is unlocked,
 * which empties the bar and saves progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpinnerShopManager : MonoBehaviour {

	[Header("Main Spinner")]
	public Image MainSpinnerImage;

	[Header("Managers")]
	public PlayerPrefsManager PPM;

	[Header("Selected Sprite")]
	public Sprite SpinnerSelectedSprite;

	[Header("Spinner Level Management")]
	public Image SpinnerButtonImage;
	public Image LevelFillImage;
	public static int spinnerLevel;

	float previousFill;
	bool levelAdded;

	GameObject[] Spinners;

	readonly Color32 BLUE = new Color32(0, 160, 255, 255);
	readonly Color32 YELLOW = new Color32(255, 130, 0, 255);

	void Start () {

		Spinners = new GameObject[transform.childCount];

		// The staggered delays fix the order: the array is filled before listeners are attached
		// and before saved unlocks are applied.
		Invoke("PopulateSpinnersArray", 0.05f);
		Invoke("AddListeners", 0.06f);
		Invoke("LoadPrefValues", 0.07f);


		// A stored level of 0 is treated as a first run and becomes 1.
		if (PPM.LoadSpinnerLevel() == 0) {
			PPM.SaveSpinnerLevel(1);
		}

		spinnerLevel = PPM.LoadSpinnerLevel();
		LevelFillImage.fillAmount = PPM.LoadSpinnerLevelFillAmount();
		levelAdded = false;

		InvokeRepeating("SaveFillAmount", 1f, 10f);
	}

	void SaveFillAmount() {

		PPM.SaveSpinnerLevelFillAmount(LevelFillImage.fillAmount);
	}

	void Update () {

		// The gain per frame is speed divided by level times 500000: speed 500 at level 2 adds
		// 0.0005, about 2000 frames to fill. Image.fillAmount is clamped to 1, so the equality
		// check below can match.
		LevelFillImage.fillAmount += (float) SpinnerControl.angularVelocity/(spinnerLevel*500000);

		// levelAdded stops repeated increments while the bar stays full, and the level cannot pass
		// the number of entries.
		if (LevelFillImage.fillAmount == 1f && !levelAdded && spinnerLevel < Spinners.Length) {

			spinnerLevel++;
			levelAdded = true;

			StartCoroutine("BlinkSpinnerImage");
		}
	}

	IEnumerator BlinkSpinnerImage() {

		// Blinks every quarter second until UnlockSpinner empties the bar.
		while (LevelFillImage.fillAmount == 1f) {

			SpinnerButtonImage.color = BLUE;
			yield return new WaitForSeconds (0.25f);
			SpinnerButtonImage.color = YELLOW;
			yield return new WaitForSeconds (0.25f);

		}

		SpinnerButtonImage.color = BLUE;

		yield return null;
	}



	void LoadPrefValues(){

		for (int i = 0; i < Spinners.Length; i++) {

			// Saved unlocks lose their overlay button and get the selected sprite, kept hidden
			// until the entry is chosen.
			if (PPM.LoadSpinnerUnlocked(i) == 1 && Spinners[i].transform.GetChild(1) != null) {
				
				Destroy( Spinners[i].transform.GetChild(1).GetComponent<Button>());
				Spinners[i].transform.GetChild(1).GetComponent<Image>().sprite = 
					SpinnerSelectedSprite;

				Color tempColor = Spinners[i].transform.GetChild(1).GetComponent<Image>().color;
				tempColor.a = 0f;
				Spinners[i].transform.GetChild(1).GetComponent<Image>().color = tempColor;
			}

		}
	}

	void PopulateSpinnersArray(){

		for (int i = 0; i < Spinners.Length; i++) {
			Spinners[i] = transform.GetChild(i).gameObject;
		}
	}

	void AddListeners(){
		
		int i = 0;
		foreach (GameObject go in Spinners) {

			// Copying the counter gives each listener its own index.
			int tempI = i;
			i++;
			go.GetComponent<Button>().onClick.AddListener (() => SetSpinnerSprite (tempI));

		}

		int j = 0;
		foreach (GameObject go in Spinners) {

			int tempJ = j;
			j++;
			go.transform.GetChild(1).GetComponent<Button>().onClick.AddListener (() => UnlockSpinner (tempJ));

		}
	}

	void UnlockSpinner(int i) {


		// Only the entry for the current level unlocks: level 3 allows index 2.
		if (i == (spinnerLevel-1) && Spinners[i].transform.GetChild(1) != null) {

			Destroy( Spinners[i].transform.GetChild(1).GetComponent<Button>());
			Spinners[i].transform.GetChild(1).GetComponent<Image>().sprite = 
				SpinnerSelectedSprite;

            Color tempColor = Spinners[i].transform.GetChild(1).GetComponent<Image>().color;
			tempColor.a = 1f;
			Spinners[i].transform.GetChild(1).GetComponent<Image>().color = tempColor;

			// Set Main Spinner Sprite
			SetSpinnerSprite(i);

			LevelFillImage.fillAmount = 0f;
			levelAdded = false;

			PPM.SaveSpinnerLevel(spinnerLevel);
			SaveFillAmount();
			PPM.SaveSpinnerUnlocked (i);
		}
	}

	void SetSpinnerSprite(int buttonId){

		MainSpinnerImage.sprite = Spinners [buttonId].transform.GetChild (0).GetComponent<Image> ().sprite;
		Spinners [buttonId].transform.GetChild (1).GetComponent<Image> ().sprite = SpinnerSelectedSprite;

        Color tempColor = Spinners[buttonId].transform.GetChild(1).GetComponent<Image>().color;
		tempColor.a = 1f;
		Spinners [buttonId].transform.GetChild (1).GetComponent<Image> ().color = tempColor;

		// Hides the selected overlay on every other entry below spinnerLevel; entries at or above
		// it keep their overlays.
		for (int i = 0; i < spinnerLevel; i++) {
		
			if (i != buttonId) {
			
				Color tempColor1 = Spinners[i].transform.GetChild(1).GetComponent<Image>().color;
				tempColor1.a = 0f;
				Spinners [i].transform.GetChild (1).GetComponent<Image> ().color = tempColor1;
			}
		}
	}
}
