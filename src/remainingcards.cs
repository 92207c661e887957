/*
 * Handles a click on a stock card. When no interaction lock is set, it closes open panels and
 * hints, records the card for hints and undo, and tweens the card onto the next slot of a
 * precomputed pile. Start fills rem_pos and protect_pos with z-stepped positions, and the static
 * counter p indexes both. OnMouseDown raises p before each move, and Update keeps the "protection"
 * object at protect_pos[p - 1]. interact_1 and mouse_down block a second click until mouseclk, 0.3
 * s later, snaps the card into place, turns colliders back on, and runs array_finder and SaveGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Lean.Touch;

public class remainingcards : MonoBehaviour
{

    public static int interact_1 = 0;
    public static List<GameObject> for_hint = new List<GameObject>();
    public static int b_active = 0;
    public static int p = 0;
    public static List<Vector3> rem_pos = new List<Vector3>();
    public static Vector3 pos_rem;
    public static Vector3 posi;
    public static int mouse_down;
    public cardgen obj;
    public undo obj1;
    public gameplay obj2;
    public hint obj4;
    public replay obj6;
    public hint_stop obj7;
    public pop_up_script obj8;
    public theme obj9;
    public finding_array obj11;
    public savegame obj12;
    public static GameObject temp;
    public static GameObject temp1;
    public static GameObject temp2;
    static List<Vector3> protect_pos = new List<Vector3>();
    public audio_manager _audio;
    public GameObject AutomaticHint;

    public static GameObject stock_move;


    void Start()
    {
        pos_rem = GameObject.Find("rem_2").transform.position;
        // This local p is a Vector3 and is separate from the static counter p. Starting 0.05 in
        // front of rem_2 and stepping 0.1 each pass gives protect_pos[k].z = z0 - 0.05 - 0.1k and
        // rem_pos[k].z = z0 - 0.1 - 0.1k. protect_pos has 151 entries and rem_pos has 150.
        Vector3 p = GameObject.Find("protection").transform.position;
        p.z = pos_rem.z - 0.05f;
        protect_pos.Add(p);
        for (int i = 0; i < 150; i++)
        {

            pos_rem.z = pos_rem.z - 0.1f;
            p.z = p.z - 0.1f;
            rem_pos.Add(pos_rem);
            protect_pos.Add(p);

        }
    }

    // Update is called once per frame
    void Update()
    {
        // p starts at 0, so the protection object stays where it is until the first stock click.
        if (p - 1 >= 0)
        {
            GameObject.Find("protection").transform.position = protect_pos[p - 1];

        }
    }

    private void OnMouseDown()
    {
        // All six static flags must be 0, so no click is accepted while an earlier move, hint,
        // autofinish, undo, button press or gameplay lock is running.
        if (interact_1 == 0 && cardgen.hint_inter ==0 && autofinish.block == 0 && undo_script.inter == 0 && button.button_down ==0 && gameplay.locking==0)
        {
            _audio.AudioClipPlay(_audio.button_sound);
            time.move_var++;

            interact_1 = 1;
            time.sec_temp = 0;
            AutomaticHint.SetActive(false);
            b_active = b_active + 1;
            if (b_active == 1)
            {
            }

            gameplay.for_hint_flag = 1;
            obj.CloseShopVideoAd();
            obj7.WarningNo();
            pop_up_script.highlight_int = 1;
            obj2.color_on();
            Destroy(hint.hint_card);
            obj.do_close();
            obj4.off_fn();
            obj.no();
            obj6.close();
            obj7.closes();
            obj8.shut();
            obj8.opt_shut();
            obj8.shut_statistics();
            obj9.theme_close();
            obj8.shut_rules();
            obj.NoBackButton();
            mouse_down = 1;
            // The clicked collider belongs to a child object, so the parent is the card that gets
            // moved and recorded.
            stock_move = (gameObject.transform.parent).gameObject;
            for_hint.Add(stock_move);


            if (for_hint.Count != 0)
            {
                for_hint[for_hint.Count - 1].transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
                for_hint[for_hint.Count - 1].transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
               

                

            }
            posi = (gameObject.transform.parent).gameObject.transform.position;

            // temp1 keeps the card moved by the previous click, and temp and temp2 take the
            // current one.
            if (temp != null)
            {

                temp1 = temp;

            }

            // p is raised before it is used, so the first click moves the card to rem_pos[1]. In
            // that case Update puts the protection object at protect_pos[0].
            p++;
            // Moving the card one unit further forward than its slot puts it in front while it
            // tweens; mouseclk later sets the exact rem_pos[p].
            var pos_rem1 = new Vector3(rem_pos[p].x, rem_pos[p].y, rem_pos[p].z - 1);
            off_();
            LeanTween.move((gameObject.transform.parent).gameObject, pos_rem1, 0.2f);
            LeanTween.rotate((gameObject.transform.parent).gameObject, new Vector3(0, 0, 0), 0.2f);
            temp = (gameObject.transform.parent).gameObject;
            temp2 = temp;

            // Turning off this card's own collider keeps a card already on the pile from being
            // clicked again.
            GetComponent<BoxCollider2D>().enabled = false;
            obj1.undo_fn();

            StartCoroutine(mouseclk());

        }
    }

    IEnumerator mouseclk()
    {
        // The 0.3 s wait is longer than the 0.2 s tween, so the final position is set after the
        // movement ends.
        yield return new WaitForSeconds(0.3f);
        gameObject.transform.parent.transform.position = rem_pos[p];
        obj2.collider1_on();
        interact_1 = 0;
        mouse_down = 0;
        obj11.array_finder();
        obj12.SaveGame();
    }

    void off_()
    {
        // Turns off the collider on the second child of every stock card, so no other stock card
        // can be clicked until collider1_on runs in mouseclk.
        foreach (var item in obj.stock)
        {
              item.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }

    }
}
