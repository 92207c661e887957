/*
 * Runs the pop-up panels of a card game: a new-deal panel and an options panel that slide in with
 * LeanTween, plus rules, statistics and more-games panels and a sound toggle. The new-deal,
 * options and more-games openers refuse while a long list of static flags from other classes shows
 * the game is busy or another panel is up. Rules and statistics check only the hint and win flags.
 * When a panel opens, the opener sets gameplay.for_hint_flag and cardgen.pop_up_int to 1, then
 * enables the shared "pop_up_collider" and resizes and moves it over that panel; closers set
 * pop_up_int back to 0 and disable it. Sound state lives in the static sound_int and the
 * "soundint" PlayerPrefs key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pop_up_script : MonoBehaviour
{

    /// <summary>
    /// Supplies the click clip and the three sources (bg_source, bg_source1, gamesounds_source)
    /// that the sound methods mute and unmute.
    /// </summary>
    public audio_manager _audio;
    public GameObject pop1, pop2;
    private string besttime;

    /// <summary>
    /// Further sources that are muted and unmuted together with the audio manager's own sources.
    /// </summary>
    public AudioSource[] Extras;

    public GameObject new_;
    public GameObject opt;
    public GameObject rul;
    public GameObject statistics;
    public GameObject MoreGames;
    public Text wins;
    public Text moves;
    public Text times;

    public savegame obj15;

    /// <summary>
    /// 0 means sound on, 1 means off; sound() writes it, and reverse_sound applies it to the toggle
    /// and the sources.
    /// </summary>
    public static int sound_int ;
    public Toggle snd;
    public Toggle rule;
    public Toggle statist;
    public gameplay obj1;

    /// <summary>
    /// Counted up each time the options panel (clk_count) or the new-deal panel (clk_count1) is
    /// opened or shut.
    /// </summary>
    static int clk_count;
    static int clk_count1;

    public static int highlight_int = 1;

    /// <summary>
    /// Set to 1 when the matching panel is shut, and to 0 when an open is refused or a shut finds
    /// the panel already hidden.
    /// </summary>
    static int clk_flag = 0;
    static int clk_flag1 = 0;

    public cardgen obj;

    public rate_it_script rate;

    /// <summary>
    /// Resting local positions recorded in Start; the slide-in targets are offsets from these, and
    /// new-deal closing tweens back to its own.
    /// </summary>
    Vector3 NewDealPosition;
    Vector3 OptionsPosition;

    // Use this for initialization
    void Start()
    {
        // Must run before new_deal or options, otherwise the offsets are taken from Vector3.zero.
        NewDealPosition = new_.transform.localPosition;
        OptionsPosition = opt.transform.localPosition;
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void new_deal()
    {
        // The new_.activeSelf check stops a second tap from restarting the slide while the panel
        // is already out.
        if(cardgen.hint_inter == 0 && win_script.won_flag != 8 && gameplay.locking == 0 && autofinish.block == 0 && new_.activeSelf == false && remainingcards.interact_1 == 0 && button.button_down==0 && undo_script.inter == 0 && pop1.activeSelf == false && pop2.activeSelf == false && rul.activeSelf == false)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            clk_count1++;
            {
                // Setting pop_up_int and for_hint_flag to 1 tells other scripts a pop-up is
                // showing; the collider is then set to 5 by 4.3 and placed at the new_pos marker.
                gameplay.for_hint_flag = 1;
                cardgen.pop_up_int = 1;
                new_.SetActive(true);
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(5f, 4.3f);

                GameObject.Find("pop_up_collider").transform.position = GameObject.Find("new_pos").transform.position;

                // Slides 300 units left over 0.2 seconds, for example from a resting x of 500 to
                // 200.
                LeanTween.moveLocal(new_, new Vector3(NewDealPosition.x - 300, NewDealPosition.y, NewDealPosition.z), 0.2f);
            }
        }
        else
        {
            clk_flag1 = 0;
        }
    }

    public void shut()
    {
        if (new_.activeSelf )
        {
            clk_count1++;
            clk_flag1 = 1;
            // The return tween and the wait in moving1 both last 0.2 seconds, so the panel is
            // hidden only once it is back in place, not partway through its slide.
            LeanTween.moveLocal(new_, NewDealPosition, 0.2f);
            StartCoroutine(moving1());

            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            cardgen.pop_up_int = 0;
        }
        else
        {
            clk_flag1 = 0;
        }
    }

    /// <summary>
    /// Waits as long as the closing tween, then deactivates the new-deal panel.
    /// </summary>
    IEnumerator moving1()
    {
        yield return new WaitForSeconds(0.2f);
        new_.SetActive(false);
    }


    public void options()
    {
        if (cardgen.hint_inter == 0 && win_script.won_flag != 8 && gameplay.locking == 0 && autofinish.block == 0 && opt.activeSelf == false && remainingcards.interact_1 == 0 && button.button_down == 0 && undo_script.inter == 0 && rul.activeSelf == false && pop1.activeSelf == false && pop2.activeSelf == false)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            clk_count++;
            {
                gameplay.for_hint_flag = 1;
                cardgen.pop_up_int = 1;
                opt.SetActive(true);
                GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("pop_up_collider").transform.position = GameObject.Find("opt_pos").transform.position;

                // Challenge mode uses a shorter slide (320 instead of 440) and a narrower collider
                // (7 instead of 8 wide).
                if (!Menu.IsChallengeMode)
                {
                    LeanTween.moveLocal(opt, new Vector3(OptionsPosition.x - 440, OptionsPosition.y, OptionsPosition.z), 0.2f);
                    GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(8f, 2f);
                }
                else
                {
                    LeanTween.moveLocal(opt, new Vector3(OptionsPosition.x - 320, OptionsPosition.y, OptionsPosition.z), 0.2f);
                    GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(7f, 2f);
                }
            }
        }
        else
        {
            clk_flag = 0;
        }
    }
    public void opt_shut()
    {
        if (opt.activeSelf)
        {
            clk_count++;
            clk_flag = 1;
            LeanTween.moveLocal(opt, new Vector3(0,0,0), 0.2f);
            // Deactivates the options panel after 0.2 seconds, the length of the tweens.
            StartCoroutine(moving());
            LeanTween.moveLocal(opt, OptionsPosition, 0.2f);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            cardgen.pop_up_int = 0;
        }
        else
        {
            clk_flag = 0;
        }
    }
    IEnumerator moving()
    {
        yield return new WaitForSeconds(0.2f);
        opt.SetActive(false);
    }


    /// <summary>
    /// Reads the toggle after the click has changed it: isOn means sound on. The first child's
    /// image and that child's own child image are switched so that only one of them shows.
    /// </summary>
    public void sound()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        if (snd.GetComponent<Toggle>().isOn)
        {
            sound_int = 0;
            snd.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;
            snd.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;
            _audio.bg_source.mute = false;
            _audio.bg_source1.mute = false;
            _audio.gamesounds_source.mute = false;
            foreach(AudioSource _source in Extras)
            {
                _source.mute = false;
            }

            // Only one background source is left audible. An even shuffle_count keeps bg_source1,
            // an odd one keeps bg_source; for example, 3 gives 3 % 2 == 1, so bg_source plays.
            if(cardgen.shuffle_count % 2 == 0)
            {
                _audio.bg_source.mute = true;
                _audio.bg_source1.mute = false;
            }
            else if(cardgen.shuffle_count % 2 == 1)
            {
                _audio.bg_source.mute = false;
                _audio.bg_source1.mute = true;
            }
            // Stores the choice so that later runs can restore it: 0 for on, 1 for off.
            PlayerPrefs.SetInt("soundint" , 0);
        }
        else
        {
            sound_int = 1;
            snd.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;
            snd.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;
            _audio.bg_source.mute = true;
            _audio.bg_source1.mute = true;
            foreach (AudioSource _source in Extras)
            {
                _source.mute = true;
            }
            _audio.gamesounds_source.mute = true;
            PlayerPrefs.SetInt("soundint" , 1);
        }
    }

    /// <summary>
    /// Applies sound_int to the toggle, its images and the sources, with no click sound and no
    /// PlayerPrefs write.
    /// </summary>
    public void reverse_sound()
    {
        if (sound_int == 0)
        {
            snd.GetComponent<Toggle>().isOn = true;
            snd.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;
            snd.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;
            _audio.bg_source.mute = false;
            _audio.bg_source1.mute = false;
            _audio.gamesounds_source.mute = false;
            foreach (AudioSource _source in Extras)
            {
                _source.mute = false;
            }

            if (cardgen.shuffle_count % 2 == 0)
            {
                _audio.bg_source.mute = true;
                _audio.bg_source1.mute = false;
            }
            else if (cardgen.shuffle_count % 2 == 1)
            {
                _audio.bg_source.mute = false;
                _audio.bg_source1.mute = true;
            }
        }
        else
        {
            snd.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;
            snd.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;
            snd.GetComponent<Toggle>().isOn = false;
            _audio.bg_source.mute = true;
            _audio.bg_source1.mute = true;
            _audio.gamesounds_source.mute = true;
            foreach (AudioSource _source in Extras)
            {
                _source.mute = true;
            }
        }
    }

    /// <summary>
    /// Calls obj.do_close and opt_shut before centring a 14 by 8.5 collider for the rules panel.
    /// </summary>
    public void rules()
    {
        if (cardgen.hint_inter == 0 && win_script.won_flag != 8)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            obj.do_close();
            if (rule.GetComponent<Toggle>().isOn)
            {
                rul.SetActive(true);
            }
            else
            {
                rul.SetActive(true);
            }
            opt_shut();
            gameplay.for_hint_flag = 1;
            cardgen.pop_up_int = 1;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(14f, 8.5f);
            Vector3 p = GameObject.Find("mid_pos").transform.position;
            // Keeps the y and z of mid_pos but forces x to 0.
            GameObject.Find("pop_up_collider").transform.position = new Vector3(0f, p.y, p.z);
        }
    }


    public void Statistics()
    {
        if (cardgen.hint_inter == 0 && win_script.won_flag != 8)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            if (statist.GetComponent<Toggle>().isOn)
            {
                statistics.SetActive(true);
            }
            else
            {
                statistics.SetActive(true);
            }

            // Each label changes only when its key exists; otherwise it keeps whatever text it
            // already had.
            if (PlayerPrefs.HasKey("wins"))
            {
                wins.text = "" + PlayerPrefs.GetInt("wins");
            }

            if (PlayerPrefs.HasKey("timing"))
            {
                // change_time writes besttime, so it has to run before times.text reads it.
                change_time(PlayerPrefs.GetInt("timing"));
                times.text = besttime;
            }

            if (PlayerPrefs.HasKey("moving"))
            {
                moves.text = "" + PlayerPrefs.GetInt("moving");
            }

            opt_shut();
            gameplay.for_hint_flag = 1;
            cardgen.pop_up_int = 1;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(6.5f, 4.5f);
            Vector3 p = GameObject.Find("mid_pos").transform.position;
            GameObject.Find("pop_up_collider").transform.position = p;
        }
    }

    public void shut_statistics()
    {
        // Closes only at a scale of 1,1,1 (Unity compares Vector3 approximately); at any other
        // scale the tap is ignored.
        if (statistics.transform.localScale == new Vector3(1f, 1f, 1f) && statistics.activeSelf)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            statistics.SetActive(false);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            cardgen.pop_up_int = 0;
        }
    }

    public void shut_rules()
    {
        // The rules panel closes only at a scale of 0.95,0.95,1.
        if (rul.transform.localScale == new Vector3(0.95f, 0.95f, 1f) && rul.activeSelf)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            rul.SetActive(false);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            cardgen.pop_up_int = 0;
        }
    }


    /// <summary>
    /// Turns milliseconds into hh:mm:ss by integer division, dropping leftover milliseconds.
    /// Example: 3,725,000 gives hour 1, then 125,000 / 60,000 = 2 minutes, then 5,000 / 1,000 = 5
    /// seconds, so "01:02:05". Hours are not capped, so 100 hours shows as "100".
    /// </summary>
    void change_time(int ms)
    {
        print(ms);
        int hour = ms / (3600 * 1000);
        int minutes = (ms - (hour * 3600 * 1000)) / (60 * 1000);
        int seconds = ((ms - (hour * 3600 * 1000)) - (minutes * 60 * 1000)) / 1000;
        string sec = null;
        string min = null;
        string h = null;

        if (seconds < 10)
        {
            sec = ":" + "0" + seconds;
        }
        else if (seconds >= 10)
        {
            sec = ":" + seconds;
        }

        if (minutes < 10)
        {
            min = ":" + "0" + minutes;
        }
        else if (minutes >= 10)
        {
            min = ":" + minutes;
        }

        if (hour < 10)
        {
            h = "0" + hour;
        }
        else if (hour >= 10)
        {
            h = "" + hour;
        }
        besttime = "" + h + "" + min + "" + sec;
    }

    public void MoreGamesButton()
    {
        // Runs the connectivity check first so that internetConnectBool is current when the
        // condition below reads it.
        rate.netChecking();
        if (rate.internetConnectBool && cardgen.hint_inter == 0 && win_script.won_flag != 8 && gameplay.locking == 0 && autofinish.block == 0 && opt.activeSelf == false && remainingcards.interact_1 == 0 && button.button_down == 0 && undo_script.inter == 0 && rul.activeSelf == false && pop1.activeSelf == false && pop2.activeSelf == false)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            MoreGames.SetActive(true);
            gameplay.for_hint_flag = 1;
            cardgen.pop_up_int = 1;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(20f, 12f);
            Vector3 p = GameObject.Find("mid_pos").transform.position;
            GameObject.Find("pop_up_collider").transform.position = p;
        }
    }
    /// <summary>
    /// Closes with no guard, clearing pop_up_int and disabling the shared collider.
    /// </summary>
    public void CloseMoreGames()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        MoreGames.SetActive(false);
        cardgen.pop_up_int = 0;
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
    }
    /// <summary>
    /// This and the next store buttons only open a fixed URL through Application.OpenURL; no game
    /// state changes.
    /// </summary>
    public void Solitaire()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.solitaire");
    }
    public void Tripeaks()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tripeaks");
    }
    public void Pyramid()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pyramid");
    }
    public void Freecell()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.freecell");
    }

    /// <summary>
    /// Opens a fixed page URL in the same way.
    /// </summary>
    public void FacebookLike()
    {
        Application.OpenURL("https://www.facebook.com/example.page/");
    }

}
