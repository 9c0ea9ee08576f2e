using UnityEngine;
using UnityEngine.UI;

public class level : MonoBehaviour
{

    /// <summary>
    /// Static so indicator can count collisions without a reference. Start resets it.
    /// </summary>
    public static int hitcount;

    public int totalHit;

    public GameObject failedPanel;
    public GameObject controls;
    public Text HitText;

    public bool mission;












    // Start is called before the first frame update
    void Start()
    {
        hitcount = 0;
        mission = false;
      
    }






    // Update is called once per frame
    void Update()
    {
        // With totalHit 3, the label shows 3, 2, 1, then failure on the third hit. The mission
        // flag makes the failure steps and the ad run once, and keeps the label at 0 after it.
        if(hitcount >=totalHit && !mission)
        {
            HitText.text = "0";
            failedPanel.SetActive(true);
            controls.SetActive(false);
            mission = true;
            TimeController.isTimeOver = true;

            ADManager.GameplayAd();
        }
        else if(!mission)
        {
            HitText.text = (totalHit - hitcount).ToString();
        }
    }
}
