/*
 * Runs a five-star rating pop-up. The rating_N methods light the first N star images, and submit
 * reads back which stars are lit to pick an outcome. A full five-star submit records the rating
 * and goes through rate_done, which shows the next screen and then opens a fixed URL a second
 * later. A partial rating shows a thank-you image and closes after two seconds through close_rate.
 * remind clears the stars and moves straight on. Every one of these exits picks final_pop_up or
 * WinScript.WinPopUp by Menu.IsChallengeMode and resets win_script.block_quit to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class rate_it_script : MonoBehaviour
{

    public GameObject image1;
    public GameObject image2;
    public GameObject image3;
    public GameObject image4;
    public GameObject image5;
    public GameObject rate_image;
    public GameObject submit_button;
    public GameObject remind_button;
    public GameObject thank_image;
    public GameObject rate_pop_up;
    public GameObject final_pop_up;

    public bool internetConnectBool;
    public static int rate_int = 0;

    public win_script WinScript;

     void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Stars are cumulative: rating_3, for example, lights images 1 to 3 and turns off 4 and 5, so
    /// the number of lit images is the chosen rating.
    /// </summary>
    public  void rating_1()
    {
        image1.SetActive(true);
        image2.SetActive(false);
        image3.SetActive(false);
        image4.SetActive(false);
        image5.SetActive(false);
    }
    public void rating_2()
    {
        image1.SetActive(true);
        image2.SetActive(true);
        image3.SetActive(false);
        image4.SetActive(false);
        image5.SetActive(false);
    }
    public void rating_3()
    {
        image1.SetActive(true);
        image2.SetActive(true);
        image3.SetActive(true);
        image4.SetActive(false);
        image5.SetActive(false);
    }
    public void rating_4()
    {
        image1.SetActive(true);
        image2.SetActive(true);
        image3.SetActive(true);
        image4.SetActive(true);
        image5.SetActive(false);
    }
    public void rating_5()
    {
        image1.SetActive(true);
        image2.SetActive(true);
        image3.SetActive(true);
        image4.SetActive(true);
        image5.SetActive(true);
    }
    public void remind()
    {
        image1.SetActive(false);
        image2.SetActive(false);
        image3.SetActive(false);
        image4.SetActive(false);
        image5.SetActive(false) ;
        // Clearing the stars first means that if the pop-up is shown again, it starts with no
        // rating picked.
        rate_pop_up.SetActive(false);
        if (!Menu.IsChallengeMode) {
            final_pop_up.SetActive(true);
        }
        else {
            WinScript.WinPopUp();
        }
        win_script.block_quit = 0;
    }
    public void submit()
    {

        // With no star lit, submit does nothing, so the pop-up stays open until a star is chosen
        // or remind is pressed.
        if (image1.activeSelf == false && image2.activeSelf == false && image3.activeSelf == false && image4.activeSelf == false && image5.activeSelf == false)
        {

        }
        else if(image1.activeSelf  &&image2.activeSelf && image3.activeSelf && image4.activeSelf && image5.activeSelf)
        {
            rate_int = 1;
            // Both rated branches store the same value 1 under "rateint", so the saved value
            // records that a rating was given, not how many stars it had.
            PlayerPrefs.SetInt("rateint", 1);
            StartCoroutine(rate_done());
           
        }
        else
        {
            rate_int = 1;
            PlayerPrefs.SetInt("rateint", 1);
            // Hiding the stars and buttons stops submit or remind from running again during the
            // two-second wait.
            rate_image.SetActive(false);
            submit_button.SetActive(false);
            remind_button.SetActive(false);
            thank_image.SetActive(true);
            StartCoroutine(close_rate());
        }
    }

    IEnumerator close_rate()
    {
        yield return new WaitForSeconds(2f);
        rate_pop_up.SetActive(false);
        win_script.block_quit = 0;
        if (!Menu.IsChallengeMode) {
            final_pop_up.SetActive(true);
        }
        else {
            WinScript.WinPopUp();
        }
    }

    IEnumerator rate_done()
    {
        // The next screen is shown before the one-second delay, so it is already up when the URL
        // opens.
        rate_pop_up.SetActive(false);
        if (!Menu.IsChallengeMode) {
            final_pop_up.SetActive(true);
        }
        else {
            WinScript.WinPopUp();
        }
        win_script.block_quit = 0;
        yield return new WaitForSeconds(1f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarviBex.FortyThieves.Free.CardGames.Solitaire.Best");
    }

    public void netChecking()
        {
            NetworkReachability networkReachability = Application.internetReachability;
            // Carrier data and local network both count as connected; any other reachability
            // value, such as NotReachable, takes the default branch.
            switch (networkReachability)
            {
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    InternetAvailable();
                    break;

                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    InternetAvailable();
                    break;

                default:
                InternetIsNotAvailable();
                    break;

            }
        }
    public void InternetIsNotAvailable()
    {
        Debug.Log("No Internet");
        internetConnectBool = false;

    }
    public void InternetAvailable()
    {
        internetConnectBool = true;
        Debug.Log("Internet is available;)");
    }

}
