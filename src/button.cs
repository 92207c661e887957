/*
 * Lets the player click a pile object to move every card in remainingcards.for_hint that is not in
 * any foundation list back into obj.stock, tweening each card to the "rem_1" position and flipping
 * it. Update runs every frame to choose which of the "stock" and "stocks" sprites shows and
 * whether the "stock" collider accepts clicks. OnMouseDown sets shared static flags that block
 * further input, rebuilds the stock, then starts but_active, which clears those flags after half a
 * second and calls array_finder and SaveGame. check_foundation reads the loop index field i, so it
 * only gives a meaningful result inside OnMouseDown's loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class button : MonoBehaviour
{
    public audio_manager _audio;
    public cardgen obj;
    public undo obj1;
    public hint obj4;
    public replay obj6;
    public hint_stop obj7;
    public pop_up_script obj8;
    public theme obj9;
    public gameplay obj2;
    public finding_array obj11;
    public savegame obj12;

    private Vector3 pos_rem1;
    /// <summary>
    /// Loop index shared with check_foundation, which reads it instead of taking a parameter.
    /// </summary>
    private int i;
    /// <summary>
    /// Depth offset for the next moved card; reset to 0 on each click and lowered by 0.001 per card
    /// so no two moved cards share a depth.
    /// </summary>
    public static float z2 = 0;
    /// <summary>
    /// How many foundation lists hold the current card; any nonzero value means the card is
    /// skipped.
    /// </summary>
    private int count_on;
    /// <summary>
    /// Keeps remainingcards.p from before the click, because the click sets that value to 0.
    /// </summary>
    public static int temp_remz;
    /// <summary>
    /// Set to 1 while a click is being handled; but_active sets it back to 0.
    /// </summary>
    public static int button_down;
    public static int reset_pos;
    public static GameObject last_card;
    public GameObject AutomaticHint;
    // Use this for initialization
    void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
		// With an empty stock, and won_flag not equal to 8, the "stocks" sprite replaces the
		// "stock" sprite.
		if(obj.stock.Count == 0 && win_script.won_flag != 8)
        {
            GameObject.Find("stock").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("stocks").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("stocks").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("stock").GetComponent<SpriteRenderer>().enabled = true;
        }
        // The stock collider accepts clicks only when stock and for_hint hold the same nonzero
        // number of cards; the else-if covers exactly every other case.
        if(obj.stock.Count == remainingcards.for_hint.Count && obj.stock.Count != 0)
        {
            GameObject.Find("stock").GetComponent<BoxCollider2D>().enabled = true;
        }
        else if(obj.stock.Count != remainingcards.for_hint.Count || obj.stock.Count == 0)
        {
            GameObject.Find("stock").GetComponent<BoxCollider2D>().enabled = false;
        }
    }
    void OnMouseDown()
    {
        // Runs only when no click is in progress and no other interaction flag is set; stock must
        // be non-empty even though it is cleared below.
        if(button_down == 0 && obj.stock.Count != 0 && remainingcards.interact_1 == 0 && undo_script.inter == 0)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            temp_remz = remainingcards.p;
            button_down = 1;
            z2 = 0;
            time.move_var++;
            reset_pos = 1;
            gameplay.interact = 3;
            time.sec_temp = 0;
            AutomaticHint.SetActive(false);
            remainingcards.interact_1 = 1;
            remainingcards.p = 0;
            gameplay.for_hint_flag = 1;
            obj.NoBackButton();
            obj.CloseShopVideoAd();
            obj7.WarningNo();
            pop_up_script.highlight_int = 1;
            obj2.color_on();
            Destroy(hint.hint_card);
            obj4.off_fn();
            obj.no();
            obj6.close();
            obj7.closes();
            obj8.shut();
            obj8.opt_shut();
            obj8.shut_statistics();
            obj8.shut_rules();
            obj9.theme_close();
            // Stock is emptied here and refilled only from for_hint in the loop below.
            obj.stock.Clear();
            pos_rem1 = GameObject.Find("rem_1").transform.position;
            if (remainingcards.for_hint.Count != 0)
            {
                // Remembers for_hint's final element before the list is emptied.
                last_card = remainingcards.for_hint[remainingcards.for_hint.Count - 1].gameObject;
            }
            // Walks for_hint from the end, so the order is reversed: for cards A, B, C with none
            // on a foundation, C moves at offset 0, B at -0.001, A at -0.002, and stock becomes C,
            // B, A.
            for
               (i = remainingcards.for_hint.Count - 1; i >= 0; i--)
            {
                count_on = 0;
                check_foundation();
                if(count_on == 0)
                {
                    LeanTween.move(remainingcards.for_hint[i].gameObject, new Vector3(pos_rem1.x, pos_rem1.y, pos_rem1.z + z2), 0.1f);
                    LeanTween.rotate(remainingcards.for_hint[i].gameObject, new Vector3(0, 180, 0), 0.3f);
                    z2 = z2 - 0.001f;
                    obj.stock.Add(remainingcards.for_hint[i].gameObject);
                    remainingcards.temp = null;
                    remainingcards.temp1 = null;
                    remainingcards.temp2 = null;
                }
            }
            // Cards skipped because they sit on a foundation are dropped from for_hint here as
            // well.
            remainingcards.for_hint.Clear();
            obj1.undo_fn();
            remainingcards.pos_rem = GameObject.Find("rem_2").transform.position;
            for(int a = obj.stock.Count-1; a >= 0; a--)
            {
                // Enables the collider on the first child of every card now in stock.
                obj.stock[a].transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
            }
            // Input stays blocked for 0.5 seconds, longer than the 0.1 second move and 0.3 second
            // rotation tweens.
            StartCoroutine(but_active());
        }
    }
    IEnumerator but_active()
    {
        obj2.collider1_on();
        yield return new WaitForSeconds(0.5f);
        button_down = 0;
        gameplay.interact = 0;
        remainingcards.interact_1 = 0;
        obj11.array_finder();
        obj12.SaveGame();
    }
    void check_foundation()
    {
        // Adds one for each occurrence of for_hint[i] in found1 through found8, so a card present
        // in several lists counts more than once.
        foreach (GameObject element in gameplay.found1)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
                
            }
            
        }
        foreach (GameObject element in gameplay.found2)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
                
            }
        }
        foreach (GameObject element in gameplay.found3)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
                
            }
        }
        foreach (GameObject element in gameplay.found4)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
                
            }
        }
        foreach (GameObject element in gameplay.found5)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
              
            }
        }
        foreach (GameObject element in gameplay.found6)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
               
            }
        }
        foreach (GameObject element in gameplay.found7)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
                
            }
        }
        foreach (GameObject element in gameplay.found8)
        {
            if (remainingcards.for_hint[i] == element.gameObject)
            {
                count_on++;
                
            }
        }
    }
}
