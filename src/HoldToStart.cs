/*
 * Shows a start screen with a tap prompt that blinks on for 1 s and off for 0.5 s. Pressing drains
 * a fill image and fades the group, then swaps this screen for the loading screen. On Start, saved
 * string flags can reset the selected vehicle or skip straight to loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HoldToStart : MonoBehaviour {
   
    public Image img;
    public bool Pressed;
    public CanvasGroup start;

    public GameObject LoadingScreen;
    public GameObject tap;

    public float i=1;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(blink());
        // Only the exact stored string "no" triggers this reset; any other value leaves all three
        // keys alone.
        if (PlayerPrefs.GetString("Loader") == "no")
        {
            PlayerPrefs.SetString("Hold", "Yes");
            PlayerPrefs.SetString("Loader", "Yes");
            PlayerPrefs.SetInt("SelectedVehicle", 0);
        }
        // A saved "no" skips the hold screen once, because the flag is written back to "Yes"
        // before this object turns itself off.
        if (PlayerPrefs.GetString("Hold") == "no")
        {
            LoadingScreen.SetActive(true);
            PlayerPrefs.SetString("Hold", "Yes");
            this.gameObject.SetActive(false);
        }
          // i must start at 1 to match a full image, since EmptyFill counts down from it.
          i = 1;
        Pressed = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator EmptyFill()
    {
        // Each step lowers i by 0.02, so from 1 it takes about 50 steps. Each wait lasts at least
        // a frame, so the drain usually runs longer than 0.5 s.
        while (img.fillAmount>0)
        {
            i -= 0.02f;
            start.alpha = i;
            img.fillAmount=i;
            yield return new WaitForSeconds(0.01f);
        }
        LoadingScreen.SetActive(true);
        transform.gameObject.SetActive(false);
        
    }
    public void Down()
    {
        StartCoroutine(EmptyFill());
    }
   public void UP()
    {
    }
    IEnumerator blink()
    {
        while (true)
        {
            tap.SetActive(true);
            yield return new WaitForSeconds(1f);
            tap.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
