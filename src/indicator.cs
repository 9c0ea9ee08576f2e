/*
 * Shows score text and reacts to trigger zones tagged "use" and "off". An "off" zone adds 100 if
 * indicatore ran first, or otherwise subtracts 100. The static checkIndicator is shared by every
 * instance and is cleared after each bonus. offcheck blocks a repeat deduction for a second.
 * Collisions with "hit" objects raise level's static hitcount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class indicator : MonoBehaviour
{
   

    public GameObject textUse, textBonus,textDeduct;
    public static bool checkIndicator = false;
    bool offcheck;
  


    public Text SCORE;





    // Start is called before the first frame update
    void Start()
    {
        checkIndicator = false;
        offcheck = true;
       
    }

    // Update is called once per frame
    void Update()
    {
        // Reading PlayerPrefs every frame lets score changes from the coroutines show on the next
        // frame.
        SCORE.text = PlayerPrefs.GetInt("Score").ToString();
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "use")
        {
            // Deactivating the zone makes it fire once until something re-enables it.
            other.gameObject.SetActive(false);
           StartCoroutine(ShowUse()); 

        }
        if (other.gameObject.tag == "off")
        {
            
            other.gameObject.SetActive(false);
            if(checkIndicator)
            { 
            StartCoroutine(Offindicator());
            }
           else if (!checkIndicator)
            {
                StartCoroutine(OffDeduct());
            }
        }
    }

    IEnumerator ShowUse()
    {
        textUse.SetActive(true);
       
        yield return new WaitForSeconds(1f);
        textUse.SetActive(false);
    }
    IEnumerator Offindicator()
    {
        textBonus.SetActive(true);
        yield return new WaitForSeconds(1);
        textBonus.SetActive(false);
        // The flag is read again after the wait, so a bonus cleared meanwhile adds nothing.
        // Clearing it afterwards makes the next "off" zone deduct unless indicatore is called
        // again.
        if (checkIndicator==true)
        {
            PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + 100));
        }
        checkIndicator = false;

    }
    IEnumerator OffDeduct()
    {
        textDeduct.SetActive(true);
        yield return new WaitForSeconds(1);
        textDeduct.SetActive(false);
        if(offcheck==true)
        {
            // A score of 50 becomes -50; only scores of 0 or below are left unchanged.
            if(PlayerPrefs.GetInt("Score") >0)
            {
                PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") - 100));
                print(PlayerPrefs.GetInt("Score"));

            }
            // offcheck comes back 1 s after the deduction, so another deduction whose wait ends
            // before then is skipped.
            offcheck = false;
            StartCoroutine(offchecktrue());

        }
    }
    IEnumerator offchecktrue()
    {
        yield return new WaitForSeconds(1);
        offcheck = true;

    }
    private void OnCollisionEnter(Collision Coll)
    {
        if(Coll.gameObject.tag== "hit")
        {
            level.hitcount++;
        }
    }


    public void indicatore()
    {
        // Arms the bonus for the next "off" zone.
        checkIndicator = true;
    }
}
