/*
 * Fills a UI bar as a car's wheel colliders, named FL, FR, RR and RL, enter this trigger, and
 * finishes the level once all four are inside. The trigger callbacks keep a quarter-per-wheel
 * count in inSpot. Update eases the bar toward that count and runs the completion steps when the
 * bar is full.
 */
using UnityEngine;
using UnityEngine.UI;
public class ParkingLot : MonoBehaviour {

    public GameObject controls;
    public Image progress;
    public GameObject FullImage;
    
    /// <summary>
    /// Each wheel inside adds 0.25. Quarters are exact in binary floating point, so the == tests in
    /// Update match these sums exactly.
    /// </summary>
    private float inSpot;
    public bool stay;
    public bool exit;

 	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves the bar 0.01 per frame toward inSpot; the rising checks come first, so near a target
        // the bar hovers within one step of it.
        if (inSpot == 0.25 && progress.fillAmount <= 0.25)
        {
            progress.fillAmount += 0.01f;
        }
        else if (inSpot == 0.5 && progress.fillAmount <= 0.5)
        {
            progress.fillAmount += 0.01f;
        }
        else if (inSpot == 0.75 && progress.fillAmount <= 0.75)
        {
            progress.fillAmount += 0.01f;
        }
        else if (inSpot == 1 && progress.fillAmount <= 1)
        {
            progress.fillAmount += 0.01f;
        }
        else if (inSpot == 0.75 && progress.fillAmount >= 0.75)
        {
            progress.fillAmount -= 0.01f;
        }
        else if (inSpot == 0.5 && progress.fillAmount >= 0.5)
        {
            progress.fillAmount -= 0.01f;
        }
        else if (inSpot == 0.25 && progress.fillAmount >= 0.25)
        {
            progress.fillAmount -= 0.01f;
        }
        else if (inSpot == 0 && progress.fillAmount >= 0)
        {
            progress.fillAmount -= 0.01f;
        }
        // The image shows while at least one wheel is inside, and it is hidden again only at
        // completion.
        if (inSpot > 0)
        {
            FullImage.SetActive(true);
        }
        
        // Exactly 1 is reached because fillAmount clamps to 0..1; resetting inSpot drains the bar
        // next frame, so this block runs once.
        if (progress.fillAmount == 1)
        {
            // Makes the first object tagged "cars" kinematic, so physics stops moving it.
            GameObject.FindWithTag("cars").GetComponent<Rigidbody>().isKinematic = true;
            controls.SetActive(false);
            FullImage.SetActive(false);
            GameObject.FindGameObjectWithTag("UI").transform.GetChild(0).gameObject.SetActive(true);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);
            // If "Level" holds "3", the key "Level4" is set to "unlocked". int.Parse throws if the
            // stored string is not an integer.
            PlayerPrefs.SetString("Level" + (int.Parse(PlayerPrefs.GetString("Level")) + 1), "unlocked");
            TimeController.parktest = true;
            inSpot = 0;
            print("hello");
            ADManager.GameplayAd();
                
        }
        
    }

    /// <summary>
    /// Wheels are matched by object name, and any other collider leaves inSpot unchanged.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "FL")
        {
            inSpot = inSpot + 0.25f;
        }
        if (col.gameObject.name == "FR")
        {
            inSpot = inSpot + 0.25f;
        }
        if (col.gameObject.name == "RR")
        {
            inSpot = inSpot + 0.25f;
        }
        if (col.gameObject.name == "RL")
        {
            inSpot = inSpot + 0.25f;
        }
    }

    /// <summary>
    /// Mirrors OnTriggerEnter, removing 0.25 for each wheel that leaves.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "FL")
        {
            inSpot = inSpot - 0.25f;
        }
        if (col.gameObject.name == "FR")
        {
            inSpot = inSpot - 0.25f;
        }
        if (col.gameObject.name == "RR")
        {
            inSpot = inSpot - 0.25f;
        }
        if (col.gameObject.name == "RL")
        {
            inSpot = inSpot - 0.25f;
        }
    }
    
}
