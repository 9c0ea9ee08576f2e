/*
 * Fills a progress image by a fixed amount each frame and shows the percent. Once full, it opens
 * the menu, hides itself and shows an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadingWait1 : MonoBehaviour
{
    bool playing;
    public Image full;
    public Text percentage;
    public GameObject menu;

    int percent;
    private void OnEnable()
    {
        StartCoroutine(Wait());
    }

    // Update is called once per frame
    void Update()
    {
        // 0.004 per frame means 250 frames from empty to full, so the duration depends on frame
        // rate.
        full.fillAmount += 0.004f;
        percent = (int)(full.fillAmount * 100);
        percentage.text = percent.ToString();
        // fillAmount is clamped to 1, so this exact comparison does become true.
        if (full.fillAmount == 1)
        {

            percentage.text = "98 %";
            menu.SetActive(true);
            this.gameObject.SetActive(false);
            ADManager.ShowInterstitial();
        }

    }
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(6f);
    }
}
