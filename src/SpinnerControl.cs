/*
 * Turns mouse swipes into torque on the spinner's Rigidbody2D, counts rotations and manages the
 * swipe budget that ends a round. Each release applies torque scaled by swipe length and upgrade
 * multipliers, and uses up one swipe. When no swipes are left, input stops and an award may be
 * flagged. Game over is called once the spinner has nearly stopped. Its static fields are shared
 * state read by the sound, shop and earning managers.
 */
using UnityEngine;

public class SpinnerControl : MonoBehaviour {

	[Header("Managers")]
	public TextManager TM;
	public GameController GC;
	public PlayerPrefsManager PPM;

	[Header("Spin Settings")]
	public float speedCoef;
	public int maxSpins;
	public GameObject EndSpinningButton;

    public static int angularVelocity;
    public static int speedUpgradeCoef;
    public static bool isFree = true;

    float angularDrag;
   
    public static int swipesLeft;
    public static int spinCounter;
    public static int bestSpinAmount;
    public static bool canSpin;

	Vector2 initialPos;
	Vector2 finalPos;
	Vector2 refVelocityForSmoothDamp;
	float force;

    
    Rigidbody2D thisRigidbody;

    [Header("Spin Counter Variables")]

    float totalRotation;
    Vector3 lastPoint;
    public static bool isAward;
    public static bool gameoverSet;

    public static bool isBuff = false;
    public static int buffCount = 0;
    public static float z ;

    bool buttonFlag;

    /// <summary>
    /// Whole turns from the accumulated degrees; the float is cast to int before dividing by 360.
    /// </summary>
    public int nrOfRotations { get { return (int)totalRotation / 360; } }

    // Use this for initialization
    void Start () {
		
		thisRigidbody = GetComponent<Rigidbody2D>();

		angularDrag = thisRigidbody.angularDrag;

		swipesLeft = maxSpins;

		canSpin = true;

        lastPoint = transform.TransformDirection(Vector3.right);
        lastPoint.y = 0;

        spinCounter = 0;

		gameoverSet = false;

		bestSpinAmount = PPM.LoadBestSpinAmount();

        z = transform.rotation.z;

    }
	
	// Update is called once per frame
	void Update () {

		if (GameController.GameState == GameController.State.GAME  && !EndSpinningButton.activeSelf && swipesLeft == 0)
        {
			
			EndSpinningButton.SetActive(true);
		}
		else if (swipesLeft > 0) {
			EndSpinningButton.SetActive(false);
			
		}
        // Calculate Spin Amount
        Vector3 currentPoint = transform.TransformDirection(Vector3.right);
        currentPoint.y = 0;

        // Angle between this frame's and last frame's right vectors with y removed, negated when
        // the cross product's y is negative, then added to the running total.
        float rotation = Vector3.Angle(lastPoint, currentPoint);

        if (Vector3.Cross(lastPoint, currentPoint).y < 0) {
			
			rotation *= -1;
		}

        totalRotation += rotation;
        lastPoint = currentPoint;

        // Each new best is saved immediately.
        spinCounter = (int)(totalRotation / 360);
		if (bestSpinAmount < spinCounter) {
			
			bestSpinAmount = spinCounter;
			PPM.SaveBestSpinAmount(bestSpinAmount);
		}



        // Update Angular Velocity used for counting coins
        if (Mathf.Abs(thisRigidbody.angularVelocity)!= 0) {
			
			// Absolute speed divided by ten and truncated, so 4567.8 gives 456. A speed of exactly
			// zero leaves the previous value in place.
			angularVelocity = (int)Mathf.Abs (thisRigidbody.angularVelocity)/10 ;
		}
        
        if (swipesLeft == 0 && !gameoverSet){
			canSpin = false;
            
            // While the swipes are used up, the award flag is set again every frame. It stays off
            // during a buff or when no ads are available.
            if (!isBuff)
            {
                if (RestlessEarningManager.haveAd)
                {
                    isAward = true;
                }
                else
                {
                    isAward = false;
                }
                
            }
            else
            {
                isAward = false;
            }


            // An angularVelocity below 1 means a raw speed under ten. Game over then runs once,
            // and the swipes and rotation total reset for the next round.
            if (angularVelocity < 1 && !gameoverSet){

				GC.SetGameover();
				gameoverSet = true;
				ResetSwipesLeft();
                totalRotation = 0f;

            }
		}
		
		// Touch Controls
		if (canSpin && !RestlessEarningManager.offlineEarningPanelActive && isFree && !isAward) {
            // Spin input requires canSpin, no offline panel, isFree and no pending award. A press
            // on a collider tagged New sets buttonFlag, so its release does not spin.
            if (Input.GetMouseButtonDown(0))
            {
                buttonFlag = false;
                Ray ray2d = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray2d, out hit))
                {
                    GameObject go = hit.collider.gameObject;
                    if (go.tag == "New")
                    {
                        Debug.LogError("===="+ go.name);
                        buttonFlag = true;
                        return;
                    }
                }
                initialPos = Input.mousePosition;

            }
			else if (!Input.GetMouseButton(0) && Input.GetMouseButtonUp(0) && !buttonFlag) {
				finalPos = Input.mousePosition;

				// Force is the swipe length in screen pixels, and the horizontal direction picks
				// the torque sign.
				force = Vector2.Distance(initialPos, finalPos);

                AniClockwise = finalPos.x > initialPos.x ? 1: -1;
				
				Spin();

			}
        }
    }

    int AniClockwise = 1;
	private void Spin(){

		// The speed coefficient grows by speedMultiplier/6000. Drag is cut by greaseMultiplier
		// percent, but falls back to 0.08 when the result is 0.05 or less: drag 1 with grease 50
		// gives 0.5, and grease 96 gives 0.08.
		float calcSpeedCoef = speedCoef + ((UpgradeManager.speedMultiplier/6000f));
		
		float calcDrag = ((angularDrag * (1f - (UpgradeManager.greaseMultiplier/100f))) > 0.05f) ? (angularDrag *(1f - (UpgradeManager.greaseMultiplier/100f))) : 0.08f;
		thisRigidbody.angularDrag = calcDrag;
        // Example: a 300-pixel swipe with coefficient 0.5 adds torque 600.
        thisRigidbody. AddTorque( force * calcSpeedCoef * AniClockwise* 4f);
        swipesLeft--;
		TM.UpdateSwipesLeft();

		
	}

	public void ResetSwipesLeft(){

		swipesLeft = maxSpins;
	}

	public void EndSpinning(){

		// High drag brings the spinner to a near stop, so the game-over check in Update fires.
		thisRigidbody.angularDrag = 20f;
	}
}
