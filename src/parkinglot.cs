using UnityEngine;
using UnityEngine.UI;
public class ParkingLot : MonoBehaviour {

    public GameObject controls;
    public Image progress;
    public GameObject FullImage;
    
    /// <summary>
    /// Wheels inside the spot, in quarters: each of FL, FR, RR and RL adds 0.25, giving 0 to 1.
    /// Quarter sums are exact in float, which lets Update compare with ==.
    /// </summary>
    private float CFS;
    public bool stay;
    public bool exit;

 	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves the bar 0.01 per frame toward CFS; the rising checks come first, so near a target
        // the bar hovers within one step of it.
        if (CFS == 0.25 && progress.fillAmount <= 0.25)
        {
            progress.fillAmount += 0.01f;
        }
        else if (CFS == 0.5 && progress.fillAmount <= 0.5)
        {
            progress.fillAmount += 0.01f;
        }
        else if (CFS == 0.75 && progress.fillAmount <= 0.75)
        {
            progress.fillAmount += 0.01f;
        }
        else if (CFS == 1 && progress.fillAmount <= 1)
        {
            progress.fillAmount += 0.01f;
        }
        else if (CFS == 0.75 && progress.fillAmount >= 0.75)
        {
            progress.fillAmount -= 0.01f;
        }
        else if (CFS == 0.5 && progress.fillAmount >= 0.5)
        {
            progress.fillAmount -= 0.01f;
        }
        else if (CFS == 0.25 && progress.fillAmount >= 0.25)
        {
            progress.fillAmount -= 0.01f;
        }
        else if (CFS == 0 && progress.fillAmount >= 0)
        {
            progress.fillAmount -= 0.01f;
        }
        if (CFS > 0)
        {
            FullImage.SetActive(true);
        }
        
        // Exactly 1 is reached because fillAmount clamps to 0..1; resetting CFS drains the bar
        // next frame, so this block runs once.
        if (progress.fillAmount == 1)
        {
            GameObject.FindWithTag("cars").GetComponent<Rigidbody>().isKinematic = true;
            controls.SetActive(false);
            FullImage.SetActive(false);
            GameObject.FindGameObjectWithTag("UI").transform.GetChild(0).gameObject.SetActive(true);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);
            // Unlocks the following level, e.g. a stored Level of "3" sets "Level4"; int.Parse
            // throws if Level is not a number.
            PlayerPrefs.SetString("Level" + (int.Parse(PlayerPrefs.GetString("Level")) + 1), "unlocked");
            TimeController.parktest = true;
            CFS = 0;
            print("hello");
            ADManager.GameplayAd();
                
        }
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "FL")
        {
            CFS = CFS + 0.25f;
        }
        if (col.gameObject.name == "FR")
        {
            CFS = CFS + 0.25f;
        }
        if (col.gameObject.name == "RR")
        {
            CFS = CFS + 0.25f;
        }
        if (col.gameObject.name == "RL")
        {
            CFS = CFS + 0.25f;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "FL")
        {
            CFS = CFS - 0.25f;
        }
        if (col.gameObject.name == "FR")
        {
            CFS = CFS - 0.25f;
        }
        if (col.gameObject.name == "RR")
        {
            CFS = CFS - 0.25f;
        }
        if (col.gameObject.name == "RL")
        {
            CFS = CFS - 0.25f;
        }
    }
    
}
