/*
 * Restarts the current deal with the same cards. popup opens a confirmation panel the first time
 * it runs; once pop_rep is set, it calls replay_button straight away. replay_button resets many
 * static counters and lists on other classes and deals playing_cards round-robin into ten tableau
 * lists. It then stacks remain_cards into the stock at rem_1, deletes the save file and writes a
 * fresh save. close hides the panel again, but only when it is fully shown.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

public class replay : MonoBehaviour
{

    /// <summary>
    /// Static, so every replay instance shares it and it keeps its value across scene loads. 0
    /// means the confirmation panel is still due; popup sets it to 1 and also writes 1 to
    /// PlayerPrefs under "pop_rep_int".
    /// </summary>
    [HideInInspector] public static int pop_rep = 0;

    public audio_manager _audio;
    public cardgen obj;
    public gameplay obj1;
    public hint obj4;
    public Button l_board;
    public GameObject pop_up;
    public pop_up_script obj8;
    /// <summary>
    /// Scratch position for each card as it is dealt onto the tableau.
    /// </summary>
    private Vector3 posi;
    /// <summary>
    /// Stock anchor. replay_button lowers its z once per stock card and then restores it from
    /// rem_1.
    /// </summary>
    private Vector3 posit;
    /// <summary>
    /// j is the tableau column (0–9), and y and z are the row offsets. j is not reset after a deal,
    /// so the next deal starts at column playing_cards.Count % 10.
    /// </summary>
    int j;
    float y;
    float z;
    public finding_array obj11;
    public savegame obj12;
    public win_script obj14;
    public GameObject AutomaticHint;

    private void Start()
    {
        // Captured once here because replay_button reads posit before it restores it.
        posit = GameObject.Find("rem_1").transform.position;
    }
    void Update()
    {

    }

    public void popup()
    {
        // Nothing happens while cardgen.hint_inter is non-zero. The first call shows the panel,
        // and every later call replays at once.
        if ((cardgen.hint_inter == 0) && (pop_rep == 0))
        {
            pop_rep = 1;
            PlayerPrefs.SetInt("pop_rep_int", 1);
            _audio.AudioClipPlay(_audio.clk_sound);
            // Stops the automatic hint and removes any hint card on screen before the panel opens.
            gameplay.for_hint_flag = 1;
            time.sec_temp = 0;
            AutomaticHint.SetActive(false);
            Destroy(hint.hint_card);
            obj4.off_fn();
            obj8.shut();

            pop_up.SetActive(true);
            // The popup collider is enabled, sized 9 by 5 and centred on mid_pos while the panel
            // is open. replay_button and close disable it again.
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(9f, 5f);
            GameObject.Find("pop_up_collider").transform.position= GameObject.Find("mid_pos").transform.position;
            cardgen.pop_up_int = 1;
        }

        else if ((cardgen.hint_inter == 0)&&(pop_rep!=0))
        {
            // After the first confirmation, the deal restarts with no panel shown.
            replay_button();
            obj8.shut();
        }
    }

    public void replay_button()
    {
        _audio.AudioClipPlay(_audio.clk_sound);
        l_board.interactable = true;
        // These loops need at least 9, 10 and 4 children under foundations, tables and stocks;
        // GetChild throws on a missing index.
        for (int i = 0; i < 9; i++)
        {
            GameObject.Find("foundations").transform.GetChild(i).gameObject.SetActive(true);
        }

        for (int i = 0; i < 10; i++)
        {
            GameObject.Find("tables").transform.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < 4; i++)
        {
            GameObject.Find("stocks").transform.GetChild(i).gameObject.SetActive(true);
        }

        GameObject.Find("stock").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("arrow").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("stock").GetComponent<BoxCollider2D>().enabled = true;

        obj14.final_shut();

        // The lists are cleared before the deal refills them, so cards are not added twice.
        obj.table1.Clear();
        obj.table2.Clear();
        obj.table3.Clear();
        obj.table4.Clear();
        obj.table5.Clear();
        obj.table6.Clear();
        obj.table7.Clear();
        obj.table8.Clear();
        obj.table9.Clear();
        obj.table10.Clear();
        obj.stock.Clear();
        win_script.won_flag = 0;
        gameplay.return_index_0 = 0;
        gameplay.return_index_1 = 0;
        gameplay.interact = 0;
        time.move_var = 0;
        time.score_var = 0;
        time.sec = 0;
        time.min = 0;
        time.hr = 0;
        remainingcards.interact_1= 0;
        remainingcards.b_active = 0;
        remainingcards.p = 0;
        remainingcards.for_hint.Clear();
        button.button_down = 0;

        win_script.w1 = 0;
        win_script.w2 = 0;
        win_script.w3 = 0;
        win_script.w4 = 0;
        win_script.w5 = 0;
        win_script.w6 = 0;
        win_script.w7 = 0;
        win_script.w8 = 0;

        gameplay.found1.Clear();
        gameplay.found2.Clear();
        gameplay.found3.Clear();
        gameplay.found4.Clear();
        gameplay.found5.Clear();
        gameplay.found6.Clear();
        gameplay.found7.Clear();
        gameplay.found8.Clear();
        gameplay.add_list_flag = 0;

        gameplay.flag = 0;
        gameplay.mouse_up = 0;
        gameplay.same_card = 0;
        // Foundations reset to four starting values 13 apart, and the second group of four repeats
        // them.
        gameplay.f1 = 1;
        gameplay.f2 = 14;
        gameplay.f3 = 27;
        gameplay.f4 = 40;
        gameplay.f5 = 1;
        gameplay.f6 = 14;
        gameplay.f7 = 27;
        gameplay.f8 = 40;
        gameplay.x1 = 0;
        gameplay.x2 = 0;
        gameplay.x3 = 0;
        gameplay.x4 = 0;
        gameplay.x5 = 0;
        gameplay.x6 = 0;
        gameplay.x7 = 0;
        gameplay.x8 = 0;
        undo.undo_var = 0;

        // Music changes only when sound_int is 0. Both sources are unmuted, and then the parity of
        // shuffle_count mutes one: even mutes bg_source and odd mutes bg_source1. A negative count
        // gives a remainder of -1, so both stay unmuted.
        if (pop_up_script.sound_int == 0) { 

            _audio.bg_source.mute = false;
            _audio.bg_source1.mute = false;
            if ((cardgen.shuffle_count % 2) == 0)
            {
                _audio.bg_source.mute = true;
                _audio.bg_source1.mute = false;
            }
            else if ((cardgen.shuffle_count % 2) == 1)
            {
                _audio.bg_source.mute = false;
                _audio.bg_source1.mute = true;
            }

        }

        for (int i = 0; i < obj.playing_cards.Count; i++)
        {
            // Clears rotation and scale and disables the collider on child 1 before each card is
            // dealt.
            obj.playing_cards[i].gameObject.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            obj.playing_cards[i].gameObject.transform.rotation = new Quaternion(0, 0, 0, 0);
            obj.playing_cards[i].gameObject.transform.localScale = new Vector3(1, 1, 1);

            // Round-robin deal: card 0 goes to table1, card 9 to table10 and card 10 back to
            // table1.
            if ((i % 10) == 0)
            {
                obj.table1.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 1)
            {
                obj.table2.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 2)
            {
                obj.table3.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 3)
            {
                obj.table4.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 4)
            {
                obj.table5.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 5)
            {
                obj.table6.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 6)
            {
                obj.table7.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 7)
            {
                obj.table8.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 8)
            {
                obj.table9.Add(obj.playing_cards[i]);
            }
            if ((i % 10) == 9)
            {
                obj.table10.Add(obj.playing_cards[i]);
            }
            // The position is tableau anchor j plus the row offsets. After every tenth card, j
            // wraps and y drops by 0.45 and z by 0.001. Starting from j = 0, card 23 lands in
            // column 3 at y −0.9 and z −0.002.
            posi = obj.table[j].transform.position;
            posi.y = posi.y + y;
            posi.z = posi.z + z;
            obj.playing_cards[i].transform.position = posi;
            j++;
            if (j > 9)
            {
                j = 0;
                y = y - 0.45f;
                z = z - 0.001f;
            }

        }
        for (int i = 0; i < obj.remain_cards.Count; i++)
        {
            // Each stock card gets a z 0.001 lower than the one before, so later entries in
            // remain_cards sit at smaller z.
            posit.z = posit.z - 0.001f;
            obj.remain_cards[i].transform.position = posit;
            obj.remain_cards[i].gameObject.transform.rotation = new Quaternion(0, 180, 0, 0);
            obj.remain_cards[i].gameObject.transform.localScale = new Vector3(1, 1, 1);
            // Unlike tableau cards, stock cards have colliders on both children enabled.
            obj.remain_cards[i].gameObject.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
            obj.remain_cards[i].gameObject.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
            obj.stock.Add(obj.remain_cards[i]);
        }

        // Row offsets go back to zero for the next deal.
        y = 0;
        z = 0;
        obj1.collider1_on();
        obj.position();
        // The old save is removed first. SaveGame at the end then writes the state of the new
        // deal.
        if (System.IO.File.Exists(Application.persistentDataPath + "/gamesave.save"))
        {
            System.IO.File.Delete(Application.persistentDataPath + "/gamesave.save");
        }

        // Restores the stock anchor, because the loop above lowered its z.
        posit = GameObject.Find("rem_1").transform.position;
       

        cardgen.pop_up_int = 0;
        pop_up.SetActive(false);
        GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;

        // Runs after the cards are placed and the lists are refilled, so the save reflects the new
        // deal.
        obj11.array_finder();
        obj12.SaveGame();

    }


    public void close()
    {
        // Closes only when the panel is active and at scale 1 exactly; at any other scale the
        // panel is left open.
        if ((pop_up.transform.localScale == new Vector3(1, 1, 1)) && (pop_up.activeSelf == true))
        {
            print("haiii");
            _audio.AudioClipPlay(_audio.clk_sound);
            cardgen.pop_up_int = 0;
            pop_up.SetActive(false);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
        }

    }
}
