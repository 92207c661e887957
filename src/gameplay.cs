/*
 * Moves cards of a 104-card solitaire layout in response to press, drag and release, and keeps ten
 * column lists, the stock and eight foundation lists matched to what is on screen. OnMouseDown
 * accepts a press only while no gesture is active and the other systems are idle. It then records
 * the source pile in flag, and in move_suc the number of the card this one may be placed on.
 * OnMouseDrag carries the card's parent with the pointer. OnMouseUp treats a release under 0.2
 * units from the press as a tap, which sends the card to the first fitting foundation, hinted
 * column or empty column, and treats a longer one as a drop tested against the nearest column or
 * foundation. Each accepted move adds the card to its destination, calls remove_card for the
 * source and sets add_list_flag; undo and win checks follow, and a coroutine then resets the
 * shared static gesture state, re-enables only the top cards' colliders through collider1_on and
 * saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance sits on each card's clickable child object. gameObject.transform.parent is the card
/// root that is tweened, stored in the pile lists and held in move, while child 0 of that root is
/// what OnMouseDown compares when it searches the piles. Because nearly every field below is
/// static, all card instances share a single gesture, a single source and destination, and one set
/// of foundation counters.
/// </summary>
public class gameplay : MonoBehaviour
{
    public audio_manager _audio;
    /// <summary>
    /// The eight foundation objects, indexed 0 to 7. Start reads their positions and drops measure
    /// distances to them, so the array needs at least eight entries. Index k pairs with
    /// found_pos[k], with the foundation_position array for that foundation (the unsuffixed one for
    /// 0, then 1 to 7) and with the list found(k+1).
    /// </summary>
    public GameObject[] found;
    /// <summary>
    /// Screen-space position of the card root at press; its z, the depth from the camera, is reused
    /// for every drag point so the card is dragged in one plane.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the card root and the pointer at press. It is added to each drag
    /// point, so the card keeps the spot where it was grabbed instead of jumping to centre on the
    /// pointer.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Positions of the eight foundations, copied in Start. Before each foundation move its z is
    /// overwritten with the next depth from that foundation's table, while x and y stay those of
    /// the foundation object, so the cards on one foundation stack at the same x and y with falling
    /// z.
    /// </summary>
    public static Vector3[] found_pos = new Vector3[8];
    /// <summary>
    /// Gesture state shared by every card: 0 idle, 1 pressed, 2 dragging, 3 released, 4 handled as
    /// a tap, 5 handled as a drop. It returns to 0 in back_in_play or back_in_play1, or at the end
    /// of vibrate's shake, so new presses are ignored until the move animation has finished.
    /// </summary>
    public static int interact = 0;
    /// <summary>
    /// Chooses the follow-up coroutine in OnMouseUp: 0 runs back_in_play, which snaps the card to
    /// clk_mov_pos; 1 runs back_in_play1. A failed tap sets 3, which starts neither coroutine: the
    /// shake that vibrate_fn starts resets interact and mouse_active instead.
    /// </summary>
    public static int mouse_active = 0;
    /// <summary>
    /// Set to 1 by every foundation move. While it is 1, collider1_on leaves move's clickable
    /// collider off, so a card placed on a foundation cannot be picked up again; back_in_play1
    /// clears it only after it has called collider1_on.
    /// </summary>
    public static int mouse_lock = 0;
    private Vector3 curPosition;
    private Vector3 curScreenPoint;
    /// <summary>
    /// Card root position at release. Its planar distance from pos decides tap versus drop, and its
    /// y compared with bound_pos decides whether columns or foundations are searched for a drop.
    /// </summary>
    private Vector3 pos_stop;
    /// <summary>
    /// Card root position at press, shared by all cards; rejected moves tween or snap back to it,
    /// so it must not change between press and release.
    /// </summary>
    public static Vector3 pos;
    /// <summary>
    /// Final resting point for a card moved by a tap onto a column. The tween aims at a lower z
    /// than this, and back_in_play snaps move here once the 0.2 s tween is over.
    /// </summary>
    private Vector3 clk_mov_pos;
    /// <summary>
    /// Number of the card that move may be placed on, taken in OnMouseDown from move's index in
    /// card_array_tmp_first: an index up to 51 gives index + 2 and a higher index gives index - 50,
    /// so indices 8 and 60 both give 10. Both halves of the array therefore map to the same range,
    /// and the value is compared with the name of a column's top card child.
    /// </summary>
    public static int move_suc = 0;
    public static int for_hint_flag = 0;
    /// <summary>
    /// Tap-only count of targets found. It is still 0 after the hint loop and the empty-column
    /// chain only when the tap had nowhere to go, and it is reset to 0 at the end of every tap.
    /// </summary>
    public static int single_clk = 0;
    public static int played = 0;
    /// <summary>
    /// Source pile of the card being moved: 1 to 10 for the columns and 11 for the stock, set by
    /// the pile searches in OnMouseDown, and 0 once a move is rejected. remove_card picks the list
    /// to remove from with it, and the flag != N tests keep a card from being placed back on its
    /// own column.
    /// </summary>
    public static int flag = 0;
    public static int temp_flag = 0;
    /// <summary>
    /// Reset to 0 on each release and incremented when a tap finds no target.
    /// </summary>
    public static int same_card = 0;
    /// <summary>
    /// Destination of the latest move: 1 to 10 for the columns, 11 to 18 for found1 to found8, and
    /// 0 when the move was rejected.
    /// </summary>
    public static int add_list_flag = 0;
    /// <summary>
    /// Drop target chosen by distance: 0 to 9 stand for obj.table[0] to obj.table[9], and 10 to 17
    /// for found[0] to found[7].
    /// </summary>
    public static int array_val = 0;
    /// <summary>
    /// 1 from release until the follow-up coroutine resets it.
    /// </summary>
    public static int mouse_up = 0;

    /// <summary>
    /// f1 to f8 hold the next card number each foundation accepts, compared with the clicked
    /// object's name. The spade pair f1 and f5 starts at 1 and must stay below 14, hearts f2 and f6
    /// start at 14 and stay below 27, clubs f3 and f7 start at 27 and stay below 40, and diamonds
    /// f4 and f8 start at 40 and stay below 53. Each foundation therefore takes 13 cards in rising
    /// order: f1 runs 1, 2 and so on up to 13, and then 14 fails the f1 &lt; 14 test.
    /// </summary>
    public static int f1 = 1;
    public static int f2 = 14;
    public static int f3 = 27;
    public static int f4 = 40;

    /// <summary>
    /// Second foundation of each suit, found[4] to found[7]; they accept the same numbers as f1 to
    /// f4, so one number can fit both foundations of a suit at once.
    /// </summary>
    public static int f5 = 1;
    public static int f6 = 14;
    public static int f7 = 27;
    public static int f8 = 40;

    /// <summary>
    /// x1 to x8 count the cards placed on each foundation and index that foundation's depth array
    /// for the next card's z. The index used runs from 0 to 12 across the 13 cards, which is within
    /// the arrays' 15 slots.
    /// </summary>
    public static int x1 = 0;
    public static int x2 = 0;
    public static int x3 = 0;
    public static int x4 = 0;

    public static int x5 = 0;
    public static int x6 = 0;
    public static int x7 = 0;
    public static int x8 = 0;
    
    /// <summary>
    /// Planar distance between the press and release positions; a value under 0.2 makes the release
    /// a tap.
    /// </summary>
    private static float distance = 0f;
    /// <summary>
    /// Depth tables, one per foundation, filled in Start. Entry 0 lies 0.1 below the foundation's z
    /// and each later gap grows by 0.01, so entry i lies 0.1 + 0.01 × i(i+1)/2 below it. For a
    /// foundation at z 0 the entries run -0.1, -0.11, -0.13, -0.16, so each new card gets a lower z
    /// than the one beneath.
    /// </summary>
    public static float[] foundation_position = new float[15];
    public static float[] foundation_position1 = new float[15];
    public static float[] foundation_position2 = new float[15];
    public static float[] foundation_position3 = new float[15];

    /// <summary>
    /// foundation_position4 to foundation_position7 serve the second foundation of each suit,
    /// found[4] to found[7].
    /// </summary>
    public static float[] foundation_position4 = new float[15];
    public static float[] foundation_position5 = new float[15];
    public static float[] foundation_position6 = new float[15];
    public static float[] foundation_position7 = new float[15];

    private GameObject dup_card;
    /// <summary>
    /// Collaborators assigned in the inspector. obj (cardgen) owns the ten column lists, the stock
    /// list, the 104-card array and the obj.table column objects. obj4 (hint) supplies the
    /// candidate list used by taps, and obj1, obj2, obj11 and obj12 are called after each release
    /// to record, check and save the result.
    /// </summary>
    public cardgen obj;
    public undo obj1;
    public win_script obj2;
    public print obj3;
    public hint obj4;
    public vibrate obj5;
    public replay obj6;
    public hint_stop obj7;
    public pop_up_script obj8;
    public theme obj9;
    public shrink obj10;

    /// <summary>
    /// 1 from an accepted press until the follow-up coroutine ends.
    /// </summary>
    public static int locking = 0;

    /// <summary>
    /// Cards placed on each foundation, found1 for found[0] through found8 for found[7]. color_on
    /// keeps every card in them white with both child colliders off.
    /// </summary>
    public static List<GameObject> found1 = new List<GameObject>();
    public static List<GameObject> found2 = new List<GameObject>();
    public static List<GameObject> found3 = new List<GameObject>();
    public static List<GameObject> found4 = new List<GameObject>();

    public static List<GameObject> found5 = new List<GameObject>();

    public static List<GameObject> found6 = new List<GameObject>();
    public static List<GameObject> found7 = new List<GameObject>();
    public static List<GameObject> found8 = new List<GameObject>();

    public finding_array obj11;

    public savegame obj12;
    /// <summary>
    /// Distances from the release point to each candidate drop target. It is filled and searched in
    /// OnMouseUp and cleared near the end of every release; because Add appends, a list left
    /// uncleared would keep the previous drop's values at the front and the index search would read
    /// those instead.
    /// </summary>
    private List<float> dis_fn = new List<float>();
    
    public autofinish obj16;

    /// <summary>
    /// q counts list positions while the stock or for_hint is scanned, p is the hint index shared
    /// with stock_check, and check holds stock_check's count.
    /// </summary>
    private static int q = 0;
    private static int check = 0;
    private int p = 0;

    /// <summary>
    /// y of the scene object named bound, read on every release; drops at or above it are tested
    /// against the columns, and drops below it against the foundations.
    /// </summary>
    private float bound_pos;

    private GameObject front_temp;
    private GameObject card_temp;
    private GameObject move_temp;
    /// <summary>
    /// Top card of the drop column and its child 1, whose name is compared with move_suc.
    /// </summary>
    private GameObject move_temp_parent;
    /// <summary>
    /// Root of the card being handled. It is set on press and read by every later step, including
    /// the coroutines, so all of them act on the same card.
    /// </summary>
    public static GameObject move;

    /// <summary>
    /// return_index_0 is move's position in obj.stock at press, and return_index_1 is its position
    /// in remainingcards.for_hint just before removal; in both scans the last match wins.
    /// </summary>
    public static int return_index_0 = 0;
    public static int return_index_1 = 0;

    /// <summary>
    /// Hidden on every accepted press.
    /// </summary>
    public GameObject AutomaticHint;

    /// <summary>
    /// Caches the foundation positions and builds each foundation's depth table; both have to exist
    /// before any card can reach a foundation.
    /// </summary>
    void Start()
    {
        // found must hold at least eight objects, or this loop throws.
        for (int i = 0; i < 8; i++)
        {
            found_pos[i] = found[i].transform.position;
        }
        
        // Entry 0 of each table sits 0.1 lower in z than its foundation, so even the first card
        // gets a z of its own instead of sharing the foundation's.
        foundation_position[0] = found_pos[0].z - 0.1f;
        foundation_position1[0] = found_pos[1].z - 0.1f;
        foundation_position2[0] = found_pos[2].z - 0.1f;
        foundation_position3[0] = found_pos[3].z - 0.1f;

        foundation_position4[0] = found_pos[4].z - 0.1f;
        foundation_position5[0] = found_pos[5].z - 0.1f;
        foundation_position6[0] = found_pos[6].z - 0.1f;
        foundation_position7[0] = found_pos[7].z - 0.1f;
        
        
        float get = 0f;
        // get becomes -0.01, -0.02, -0.03 and so on, and each entry adds it to the one before,
        // which widens the spacing as a foundation fills.
        for (int i = 1; i < 15; i++)
        {
            get -= 0.01f;
            foundation_position[i] = foundation_position[i - 1] + get;
            foundation_position1[i] = foundation_position1[i - 1] + get;
            foundation_position2[i] = foundation_position2[i - 1] + get;
            foundation_position3[i] = foundation_position3[i - 1] + get;

            foundation_position4[i] = foundation_position4[i - 1] + get;
            foundation_position5[i] = foundation_position5[i - 1] + get;
            foundation_position6[i] = foundation_position6[i - 1] + get;
            foundation_position7[i] = foundation_position7[i - 1] + get;
        }
    }


////////////////////////////////////////Object being dragged/////////////////////////////


    void OnMouseDown()
    {
        // A press starts a gesture only when none is active and the stock, hint, auto-finish, undo
        // and button systems are all idle. Otherwise nothing changes, and this card's drag and
        // release handlers then do nothing unless interact is already 1 or 2.
        if ((interact == 0) && (remainingcards.interact_1 == 0) && (cardgen.hint_inter == 0) && (autofinish.block == 0) && 
            (undo_script.inter == 0) && (button.button_down == 0))
        { 
            // Setting highlight_int before calling color_on makes color_on paint every card white,
            // while auto-finish is not blocking, instead of greying the cards whose colliders are
            // off.
            pop_up_script.highlight_int = 1;
            color_on();
            // Hides child 0 of child 1 on the first 104 cards, so card_array_tmp_first must hold
            // at least that many entries.
            for (int i = 0; i < 104; i++)
            {
                obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject
                    .SetActive(false);
            }

            // interact 1 is what lets OnMouseDrag and OnMouseUp proceed for this gesture, and it
            // also makes OnMouseDown ignore any other card pressed before this gesture ends.
            interact = 1;
            locking = 1;
            time.sec_temp = 0;

            AutomaticHint.SetActive(false);

            for_hint_flag = 1;
            // Any hint object is destroyed and every open popup, panel and prompt is closed before
            // the card moves.
            Destroy(hint.hint_card);
            obj.NoBackButton();
            obj.CloseShopVideoAd();

            obj7.WarningNo();
            obj.do_close();
            obj4.off_fn();

            obj.no();
            obj6.close();
            obj7.closes();
            
            obj8.shut();
            obj9.theme_close();
            obj8.opt_shut();
            obj8.shut_statistics();
            obj8.shut_rules();
            


//////////////////////////////////////////this picks the object that is hit/////////////////////////////////

            move = gameObject.transform.parent.gameObject;
            // hi, child 0 of the card root, is what the pile searches below compare each pile's
            // entries against.
            GameObject hi = move.transform.GetChild(0).gameObject;
            pos = gameObject.transform.parent.transform.position;
            // Depth of the card root from the camera at press; OnMouseDrag reuses screenPoint.z
            // for every pointer position.
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.parent.transform.position);
            // The press point is converted 20 units deeper than the drag points will be, so offset
            // carries a depth difference as well as the grab offset. With an orthographic camera,
            // the dragged card therefore sits 20 units lower in z than where it started.
            offset = pos - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                screenPoint.z + 20f));

////////////////////////////////////////to pick the card value/////////////////////
            for (int i = 0; i < 104; i++)
            {
                // The last match wins, and move_suc keeps its old value when move is not in the
                // array. Example: index 5 gives 7, and index 57 gives 7 as well.
                if (move == obj.card_array_tmp_first[i].gameObject)
                {
                    if (i <= 51)
                        move_suc = i + 2;
                    else if (i > 51)
                        move_suc = i - 50;
                }
            }

////////////////////////////////////////to pick the front object////////////////////

            foreach (GameObject hello in obj.table1)
            {
                // The piles are searched in a fixed order, and each match overwrites flag. flag
                // therefore ends as the last pile whose list holds a card with child 0 equal to
                // hi: 1 to 10 for the columns, 11 for the stock.
                if (hi == hello.transform.GetChild(0).gameObject) flag = 1;
            }

            foreach (GameObject hello in obj.table2)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 2;
            }

            foreach (GameObject hello in obj.table3)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 3;
            }

            foreach (GameObject hello in obj.table4)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 4;
            }

            foreach (GameObject hello in obj.table5)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 5;
            }

            foreach (GameObject hello in obj.table6)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 6;
            }

            foreach (GameObject hello in obj.table7)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 7;
            }

            foreach (GameObject hello in obj.table8)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 8;
            }

            foreach (GameObject hello in obj.table9)
            {
                if (hi == hello.transform.GetChild(0).gameObject) flag = 9;
            }

            foreach (GameObject hello in obj.table10)
            {
                if (hi == hello.transform.GetChild(0).gameObject)
                {
                    flag = 10;
                    // Picking a card from the tenth column also calls obj10.arrange_shrink for
                    // that column.
                    obj10.arrange_shrink();
                }
            }

            // q counts positions in obj.stock, so return_index_0 records where the pressed card
            // sits in it; q is shared and reset before each scan.
            q = 0;
            foreach (GameObject hello in obj.stock)
            {
                if (hi == hello.transform.GetChild(0).gameObject)
                {
                    flag = 11;
                    return_index_0 = q;
                }

                q++;
            }
        }
    }

    void OnMouseDrag()
    {
        // Only a press accepted by OnMouseDown (interact 1) or a drag already under way (2) moves
        // the card. The idle checks are repeated, so a system that becomes busy mid-drag freezes
        // the card where it is.
        if (interact == 1 || interact == 2)
        {
            if ((cardgen.hint_inter == 0) && (remainingcards.interact_1 == 0) && (autofinish.block == 0) && (undo_script.inter == 0) && (button.button_down == 0))
            {
                interact = 2;

                // Pointer position at the press depth; adding offset keeps the grab point and
                // carries the depth difference set up in OnMouseDown.
                curScreenPoint =
                    new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);



                // Only the card root moves while dragging; the pile lists are not touched until
                // release.
                curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
                gameObject.transform.parent.transform.position = curPosition;
            }
            
        }
    }
    
    
    
////////////////////////////////////////Object released onto card//////////////////////////

    void OnMouseUp()
    {
        // Handles a release only for a gesture OnMouseDown accepted. interact moves to 3 here,
        // then to 4 for a tap or 5 for a drop, and goes back to 0 only in the follow-up coroutine
        // or the error shake.
        if (interact == 1 || interact == 2)
        {
            if ((cardgen.hint_inter == 0) && (remainingcards.interact_1 == 0) && (autofinish.block == 0) && (undo_script.inter == 0) && (button.button_down == 0))
            {
                interact = 3;
                mouse_up = 1;
                pos_stop = gameObject.transform.parent.transform.position;
                // The bound object is looked up by name on every release, so a scene without an
                // object named bound fails here.
                bound_pos = GameObject.Find("bound").transform.position.y;

                // Vector2.Distance ignores z, so only on-screen movement counts. A release 0.15
                // units from the press point is a tap, and one 0.3 units away is a drop.
                distance = Vector2.Distance(pos_stop, pos);
                same_card = 0;


//////////////////////////////////////Single touch implementation ///////////////////////////////

                if (distance >= 0f && distance < 0.2f && interact == 3)
                {

                    // Tap path: the card is moved without any aiming, by trying the foundations
                    // first, then the hinted columns, then the empty columns.
                    interact = 4;
                    
                    // Foundations are tried in the order spade 1, spade 2, heart 1, heart 2, club
                    // 1, club 2, diamond 1, diamond 2, and the first whose next number equals this
                    // card's name and whose suit tag matches takes the card. When f1 and f5 are
                    // equal, a spade always goes to found[0].
                    if ((gameObject.name == "" + f1) && (f1 < 14) && (move.tag == "spade"))
                    {
                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                        // This object's collider is switched off and its child 0 shown before the
                        // tween starts. mouse_lock 1 above also keeps collider1_on from turning
                        // move's collider back on afterwards.
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // The first card on found[0] takes z from foundation_position[0] and x1
                        // becomes 1; the fourth card takes foundation_position[3]. Every
                        // foundation card adds 50 to the score, and remove_card takes the card off
                        // its source only after found1.Add.
                        found_pos[0].z = foundation_position[x1];
                        x1++;
                        LeanTween.move(move, found_pos[0], 0.2f);
                        time.score_var += 50;
                        found1.Add(move);
                        remove_card();
                        add_list_flag = 11;
                        // Raising f1 makes the next number acceptable. After 13 cards f1 is 14,
                        // and this branch can no longer fire.
                        f1++;

                    }
                    else if ((gameObject.name == "" + f5) && (f5 < 14) && (move.tag == "spade"))
                    {
                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // Second spade foundation, found[4]: the same steps with
                        // foundation_position4, x5, found5 and destination 15.
                        found_pos[4].z = foundation_position4[x5];
                        x5++;
                        LeanTween.move(move, found_pos[4], 0.2f);
                        time.score_var += 50;
                        found5.Add(move);
                        remove_card();
                        add_list_flag = 15;
                        f5++;

                    }
                    else if ((gameObject.name == "" + f2) && (f2 < 27) && (move.tag == "heart"))
                    {

                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // First heart foundation, found[1]: names 14 to 26, depths from
                        // foundation_position1, destination 12.
                        found_pos[1].z = foundation_position1[x2];
                        x2++;
                        LeanTween.move(move, found_pos[1], 0.2f);
                        time.score_var += 50;
                        found2.Add(move);
                        remove_card();
                        add_list_flag = 12;
                        f2++;

                    }
                    else if ((gameObject.name == "" + f6) && (f6 < 27) && (move.tag == "heart"))
                    {

                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // Second heart foundation, found[5]: the same numbers as found[1], with
                        // depths from foundation_position5 and destination 16.
                        found_pos[5].z = foundation_position5[x6];
                        x6++;
                        LeanTween.move(move, found_pos[5], 0.2f);
                        time.score_var += 50;
                        found6.Add(move);
                        remove_card();
                        add_list_flag = 16;
                        f6++;

                    }
                    else if ((gameObject.name == "" + f3) && (f3 < 40) && (move.tag == "club"))
                    {
                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // First club foundation, found[2]: names 27 to 39, depths from
                        // foundation_position2, destination 13.
                        found_pos[2].z = foundation_position2[x3];
                        x3++;
                        LeanTween.move(move, found_pos[2], 0.2f);
                        time.score_var += 50;
                        found3.Add(move);
                        remove_card();
                        add_list_flag = 13;
                        f3++;

                    }
                    else if ((gameObject.name == "" + f7) && (f7 < 40) && (move.tag == "club"))
                    {
                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // Second club foundation, found[6]: depths from foundation_position6,
                        // destination 17.
                        found_pos[6].z = foundation_position6[x7];
                        x7++;
                        LeanTween.move(move, found_pos[6], 0.2f);
                        time.score_var += 50;
                        found7.Add(move);
                        remove_card();
                        add_list_flag = 17;
                        f7++;

                    }



                    else if ((gameObject.name == "" + f4) && (f4 < 53) && (move.tag == "diamond"))
                    {
                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                       
_audio.AudioClipPlay(_audio.foundation_sound);                       
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // First diamond foundation, found[3]: names 40 to 52, depths from
                        // foundation_position3, destination 14.
                        found_pos[3].z = foundation_position3[x4];
                        x4++;
                        LeanTween.move(move, found_pos[3], 0.2f);
                        time.score_var += 50;
                        found4.Add(move);
                        remove_card();
                        add_list_flag = 14;
                        f4++;

                    }
                    else if ((gameObject.name == "" + f8) && (f8 < 53) && (move.tag == "diamond"))
                    {
                        time.move_var++;
                        mouse_active = 1;
                        mouse_lock = 1;
                        
_audio.AudioClipPlay(_audio.foundation_sound);
                        GetComponent<BoxCollider2D>().enabled = false;
                        gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        // Second diamond foundation, found[7]: depths from foundation_position7,
                        // destination 18.
                        found_pos[7].z = foundation_position7[x8];
                        x8++;
                        LeanTween.move(move, found_pos[7], 0.2f);
                        time.score_var += 50;
                        found8.Add(move);
                        remove_card();
                        add_list_flag = 18;
                        f8++;

                    }
                    else
                    {
                        
                        
                        // Tap onto a column: hint_calc rebuilds its lists from empty, and
                        // obj4.final is then read as one entry per column, with entry p standing
                        // for column p + 1.
                        obj4.final.Clear();
                        obj4.fin_int.Clear();
                        obj4.hint_calc();
////////////////////////////////////////find the hint front card the moved card fits onto/////////

                        for (p = 0; p < obj4.final.Count - 1; p++)
                        {
                            // The loop stops before the last entry of final, because it runs to
                            // Count - 1. For each candidate, check is reset and stock_check counts
                            // how often that candidate appears in remainingcards.for_hint.
                            check = 0;
                            stock_check();

                            // A candidate is taken when its child 1 is named move_suc, its suit
                            // tag matches move's, it is not the column the card came from and
                            // stock_check found it nowhere in for_hint. Example: a heart card with
                            // move_suc 10 accepts a heart top card named 10 in another column.
                            if (((obj4.final[p].transform.GetChild(1)).name == "" + move_suc) &&
                                (move.tag == obj4.final[p].tag) && ((p + 1) != flag) && (check == 0))
                            {
                                single_clk++;
                                // clk_mov_pos ends 0.45 below the candidate in y and 0.001 lower
                                // in z, the same spacing the drop path uses through cardgen.t1 to
                                // t10.
                                clk_mov_pos = obj4.final[p].transform.position;
                                clk_mov_pos = new Vector3(obj4.final[p].transform.position.x,
                                    obj4.final[p].transform.position.y - 0.45f,
                                    obj4.final[p].transform.position.z - 0.001f);
                                // p + 1 picks both the column list and add_list_flag: p = 0 is
                                // table1 and flag 1, and p = 9 is table10 and flag 10.
                                if (p + 1 == 1)
                                {
                                    obj.table1.Add(move);
                                    add_list_flag = 1;
                                }
                                else if (p + 1 == 2)
                                {
                                    obj.table2.Add(move);
                                    add_list_flag = 2;
                                }
                                else if (p + 1 == 3)
                                {
                                    obj.table3.Add(move);
                                    add_list_flag = 3;
                                }
                                else if (p + 1 == 4)
                                {
                                    obj.table4.Add(move);
                                    add_list_flag = 4;
                                }
                                else if (p + 1 == 5)
                                {
                                    obj.table5.Add(move);
                                    add_list_flag = 5;
                                }
                                else if (p + 1 == 6)
                                {
                                    obj.table6.Add(move);
                                    add_list_flag = 6;
                                }
                                else if (p + 1 == 7)
                                {
                                    obj.table7.Add(move);
                                    add_list_flag = 7;
                                }
                                else if (p + 1 == 8)
                                {
                                    obj.table8.Add(move);
                                    add_list_flag = 8;
                                }
                                else if (p + 1 == 9)
                                {
                                    obj.table9.Add(move);
                                    add_list_flag = 9;
                                }
                                else if (p + 1 == 10)
                                {
                                    obj.table10.Add(move);
                                    add_list_flag = 10;
                                }

                                // move's clickable collider stays off while the card travels;
                                // collider1_on turns it back on in back_in_play once the card is
                                // the top of its new column.
                                move.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                                _audio.AudioClipPlay(_audio.move_sound);
                                // The tween aims 20 units lower in z than clk_mov_pos, and
                                // back_in_play sets the final depth by snapping to clk_mov_pos
                                // after 0.201 s.
                                LeanTween.move(move,
                                    new Vector3(clk_mov_pos.x, clk_mov_pos.y, clk_mov_pos.z - 20f), 0.2f);
                                // remove_card runs after the Add. Because the flag test above
                                // keeps source and destination apart, it takes the card only off
                                // its old pile.
                                remove_card();
                                // mouse_active 0 selects back_in_play, which performs the snap to
                                // clk_mov_pos.
                                mouse_active = 0;
                                time.move_var++;

                                // single_clk 1 and the break stop at the first fitting column, so
                                // the empty-column chain below is skipped.
                                single_clk = 1;
                                break;
                            }
                        }

////////////////////////////////////// ADDING PART FOR EMPTY TABLE/////////
                        if ((obj.table1.Count == 0) && (single_clk == 0) && (flag != 1))
                        {
                            // Empty columns are tried in order 1 to 10 only when no fitting card
                            // was found, and the first empty one other than the source takes the
                            // card. newposition runs before the Add, so t1 is still the empty
                            // column's anchor raised 0.45 in y, and subtracting 0.45 puts the card
                            // exactly on the anchor's y.
                            single_clk++;
                            newposition();
                            obj.table1.Add(move);
                            remove_card();
                            add_list_flag = 1;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t1.x, cardgen.t1.y - 0.45f, cardgen.t1.z - 0.001f);
                            // The tween aims 11 units lower in z than the target; back_in_play
                            // then snaps to clk_mov_pos, which is 0.001 below the anchor's z.
                            LeanTween.move(move, new Vector3(cardgen.t1.x, cardgen.t1.y - 0.45f, cardgen.t1.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table2.Count == 0) && (single_clk == 0) && (flag != 2))
                        {
                            // Reached when column 1 is occupied or is the source; column 2 takes
                            // the card if it is empty, using cardgen.t2.
                            single_clk++;
                            newposition();

                            obj.table2.Add(move);
                            remove_card();
                            add_list_flag = 2;
                            mouse_active = 0;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t2.x, cardgen.t2.y - 0.45f, cardgen.t2.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t2.x, cardgen.t2.y - 0.45f, cardgen.t2.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table3.Count == 0) && (single_clk == 0) && (flag != 3))
                        {
                            // Column 3 is tried only when columns 1 and 2 were passed over.
                            single_clk++;
                            newposition();
                            obj.table3.Add(move);
                            remove_card();
                            add_list_flag = 3;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t3.x, cardgen.t3.y - 0.45f, cardgen.t3.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t3.x, cardgen.t3.y - 0.45f, cardgen.t3.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }

                        else if ((obj.table4.Count == 0) && (single_clk == 0) && (flag != 4))
                        {
                            // Column 4, using cardgen.t4 as refreshed by its own newposition call.
                            single_clk++;
                            newposition();
                            obj.table4.Add(move);
                            remove_card();
                            add_list_flag = 4;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t4.x, cardgen.t4.y - 0.45f, cardgen.t4.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t4.x, cardgen.t4.y - 0.45f, cardgen.t4.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table5.Count == 0) && (single_clk == 0) && (flag != 5))
                        {
                            // Column 5: the same placement, 0.45 below t5 in y.
                            single_clk++;
                            newposition();
                            obj.table5.Add(move);
                            remove_card();
                            add_list_flag = 5;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t5.x, cardgen.t5.y - 0.45f, cardgen.t5.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t5.x, cardgen.t5.y - 0.45f, cardgen.t5.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table6.Count == 0) && (single_clk == 0) && (flag != 6))
                        {
                            // Column 6 follows the same rule, with destination 6.
                            single_clk++;
                            newposition();
                            obj.table6.Add(move);
                            remove_card();
                            add_list_flag = 6;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t6.x, cardgen.t6.y - 0.45f, cardgen.t6.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t6.x, cardgen.t6.y - 0.45f, cardgen.t6.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table7.Count == 0) && (single_clk == 0) && (flag != 7))
                        {
                            // Column 7 follows the same rule, with destination 7.
                            single_clk++;
                            newposition();
                            obj.table7.Add(move);
                            remove_card();
                            add_list_flag = 7;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t7.x, cardgen.t7.y - 0.45f, cardgen.t7.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t7.x, cardgen.t7.y - 0.45f, cardgen.t7.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table8.Count == 0) && (single_clk == 0) && (flag != 8))
                        {
                            // Column 8 follows the same rule, with destination 8.
                            single_clk++;
                            newposition();
                            obj.table8.Add(move);
                            remove_card();
                            add_list_flag = 8;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t8.x, cardgen.t8.y - 0.45f, cardgen.t8.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t8.x, cardgen.t8.y - 0.45f, cardgen.t8.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table9.Count == 0) && (single_clk == 0) && (flag != 9))
                        {
                            // Column 9 follows the same rule, with destination 9.
                            single_clk++;
                            newposition();
                            obj.table9.Add(move);
                            remove_card();
                            add_list_flag = 9;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t9.x, cardgen.t9.y - 0.45f, cardgen.t9.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t9.x, cardgen.t9.y - 0.45f, cardgen.t9.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }
                        else if ((obj.table10.Count == 0) && (single_clk == 0) && (flag != 10))
                        {
                            // Column 10, the last candidate; if it is occupied or is the source as
                            // well, single_clk stays 0 and the tap fails below.
                            single_clk++;
                            newposition();
                            obj.table10.Add(move);
                            remove_card();
                            add_list_flag = 10;

                            _audio.AudioClipPlay(_audio.move_sound);
                            clk_mov_pos = new Vector3(cardgen.t10.x, cardgen.t10.y - 0.45f, cardgen.t10.z - 0.001f);
                            LeanTween.move(move, new Vector3(cardgen.t10.x, cardgen.t10.y - 0.45f, cardgen.t10.z - 11f),
                                0.2f);
                            mouse_active = 0;
                            time.move_var++;
                        }


                        // No target was found. The error sound plays, vibrate_fn starts its shake,
                        // and the card is put straight back at pos with no tween. flag and
                        // add_list_flag both become 0, so undo_fn is skipped below.
                        if (single_clk == 0)
                        {
                            _audio.AudioClipPlay(_audio.error_sound);
                            same_card++;
                            obj5.vibrate_fn();
                            mouse_active = 3;
                            gameObject.transform.parent.transform.position = pos;
                            flag = 0;
                            add_list_flag = flag;
                        }
                    }

                    // Both hint lists are cleared after every tap, whether or not it found a
                    // target.
                    obj4.final.Clear();
                    obj4.fin_int.Clear();

                    // Resetting single_clk here leaves the next tap starting from zero.
                    single_clk = 0;
                }

//single click implementation ends here
                else if (interact == 3)
                {
                    
                    // Drop path: interact becomes 5 and mouse_active 1, so back_in_play1 runs
                    // afterwards whatever the outcome.
                    interact = 5;
                    mouse_active = 1;
                    // A release at or above bound_pos is tested against the ten columns, and one
                    // below it against the eight foundations.
                    if (pos_stop.y >= bound_pos)
                    {
////////////////////////////////////////find out the position of the shortest distance between parent object and card/////////
                        for (int i = 0; i < 10; i++)
                        {
                            // Distance to each column object obj.table[0] to obj.table[9]. This
                            // one includes z, unlike the tap test, and obj.table needs at least
                            // ten entries.
                            float temp = Vector3.Distance(pos_stop, obj.table[i].transform.position);
                            dis_fn.Add(temp);
                        }

                        // The first pass finds the smallest distance; dis_fn always holds ten
                        // values here, so index 0 exists.
                        float temp1 = dis_fn[0];

                        for (int i = 0; i < dis_fn.Count; i++)
                        {
                            if (dis_fn[i] < temp1)
                            {
                                temp1 = dis_fn[i];
                            }
                        }

                        // The second pass keeps the last index holding the minimum, so on an exact
                        // tie the higher column wins. Example: distances 2.0, 0.8, 0.8 give
                        // array_val 2.
                        for (int i = 0; i < dis_fn.Count; i++)
                        {
                            if (dis_fn[i] == temp1)
                            {
                                array_val = i;
                            }
                        }
                    }

                    else
                    {
////////////////////////////////////////find out the position of the shortest distance between parent object and foundation/////////

                        for (int i = 0; i < 8; i++)
                        {
                            // Distance from the release point to each of the eight foundations.
                            float temp = Vector3.Distance(pos_stop, found[i].transform.position);
                            dis_fn.Add(temp);
                        }

                        float temp1 = dis_fn[0];

                        for (int i = 0; i < dis_fn.Count; i++)
                        {
                            if (dis_fn[i] < temp1)
                            {
                                temp1 = dis_fn[i];
                            }
                        }

                        // Foundation indices are shifted by 10 into array_val: nearest found[0]
                        // gives 10 and nearest found[7] gives 17, again keeping the last of equal
                        // distances.
                        for (int i = 10; i < 18; i++)
                        {
                            if (dis_fn[i - 10] == temp1)
                            {
                                array_val = i;
                            }
                        }
                    }


                    // Refreshes cardgen.t1 to t10 from the current column tops before a target
                    // position is read from them.
                    newposition();

                    // Drop on column 1 (array_val 0). A column that holds cards accepts the card
                    // only when its top card's child is named move_suc, the suits match and it is
                    // not the source; any other drop tweens back to pos and zeroes flag. An empty
                    // column accepts any card.
                    if (array_val == 0)
                    {
                        _audio.AudioClipPlay(_audio.button_sound);
                        mouse_active = 1;
                        if (obj.table1.Count >= 1)
                        {
                            // The moved card is not yet in this list, so index Count - 1 is the
                            // card it would cover.
                            move_temp_parent = obj.table1[obj.table1.Count - 1].gameObject;
                            move_temp = obj.table1[obj.table1.Count - 1].transform.GetChild(1).gameObject;
                            if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) && (flag != 1))
                            {
                                // The target is t1 moved 0.45 down in y and 0.001 lower in z. For
                                // a top card at y 1.0 the moved card ends at y 0.55.
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t1.x, cardgen.t1.y - 0.45f, cardgen.t1.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table1.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 1;
                            }
                            else
                            {
                                // Rejected: the card slides back to its press position, and flag 0
                                // keeps undo_fn from recording a move.
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }

                        else if (obj.table1.Count == 0)
                        {
                            // For an empty column, t1 is the table_1 anchor raised 0.45, so the
                            // card lands on the anchor's own y.
                            newposition();
                            LeanTween.move(gameObject.transform.parent.gameObject,
                                new Vector3(cardgen.t1.x, cardgen.t1.y - 0.45f, cardgen.t1.z - 0.001f), 0.095f);
                            time.move_var++;
                            obj.table1.Add(gameObject.transform.parent.gameObject);
                            remove_card();
                            add_list_flag = 1;
                        }
                    }

                    else
                    {
                        // Columns 2 to 10 (array_val 1 to 9) repeat the column 1 rules, each with
                        // its own list, cardgen.t value and add_list_flag 2 to 10.
                        if (array_val == 1)
                        {
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table2.Count >= 1)
                            {
                                move_temp_parent = obj.table2[obj.table2.Count - 1].gameObject;
                                move_temp = obj.table2[obj.table2.Count - 1].transform.GetChild(1).gameObject;
                                // flag != 2 refuses a drop onto the column the card came from.
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 2))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t2.x, cardgen.t2.y - 0.45f, cardgen.t2.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table2.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 2;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table2.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t2.x, cardgen.t2.y - 0.45f, cardgen.t2.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table2.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 2;
                            }
                        }
                        else if (array_val == 2)
                        {
                            // array_val 2 is obj.table[2], the third column, placed through
                            // cardgen.t3.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table3.Count >= 1)
                            {
                                move_temp_parent = obj.table3[obj.table3.Count - 1].gameObject;
                                move_temp = obj.table3[obj.table3.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 3))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t3.x, cardgen.t3.y - 0.45f, cardgen.t3.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table3.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 3;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table3.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t3.x, cardgen.t3.y - 0.45f, cardgen.t3.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table3.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 3;
                            }
                        }
                        else if (array_val == 3)
                        {
                            // array_val 3 is the fourth column, through cardgen.t4.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table4.Count >= 1)
                            {
                                move_temp_parent = obj.table4[obj.table4.Count - 1].gameObject;
                                move_temp = obj.table4[obj.table4.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 4))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t4.x, cardgen.t4.y - 0.45f, cardgen.t4.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table4.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 4;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table4.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t4.x, cardgen.t4.y - 0.45f, cardgen.t4.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table4.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 4;
                            }
                        }
                        else if (array_val == 4)
                        {
                            // array_val 4 is the fifth column, through cardgen.t5.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table5.Count >= 1)
                            {
                                move_temp_parent = obj.table5[obj.table5.Count - 1].gameObject;
                                move_temp = obj.table5[obj.table5.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 5))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t5.x, cardgen.t5.y - 0.45f, cardgen.t5.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table5.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 5;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table5.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t5.x, cardgen.t5.y - 0.45f, cardgen.t5.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table5.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 5;
                            }
                        }
                        else if (array_val == 5)
                        {
                            // array_val 5 is the sixth column, through cardgen.t6.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table6.Count >= 1)
                            {
                                move_temp_parent = obj.table6[obj.table6.Count - 1].gameObject;
                                move_temp = obj.table6[obj.table6.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 6))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t6.x, cardgen.t6.y - 0.45f, cardgen.t6.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table6.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 6;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table6.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t6.x, cardgen.t6.y - 0.45f, cardgen.t6.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table6.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 6;
                            }
                        }
                        else if (array_val == 6)
                        {
                            // array_val 6 is the seventh column, through cardgen.t7.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table7.Count >= 1)
                            {
                                move_temp_parent = obj.table7[obj.table7.Count - 1].gameObject;
                                move_temp = obj.table7[obj.table7.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 7))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t7.x, cardgen.t7.y - 0.45f, cardgen.t7.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table7.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 7;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table7.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t7.x, cardgen.t7.y - 0.45f, cardgen.t7.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table7.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 7;
                            }
                        }
                        else if (array_val == 7)
                        {
                            // array_val 7 is the eighth column, through cardgen.t8.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table8.Count >= 1)
                            {
                                move_temp_parent = obj.table8[obj.table8.Count - 1].gameObject;
                                move_temp = obj.table8[obj.table8.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 8))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t8.x, cardgen.t8.y - 0.45f, cardgen.t8.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table8.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 8;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table8.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t8.x, cardgen.t8.y - 0.45f, cardgen.t8.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table8.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 8;
                            }
                        }
                        else if (array_val == 8)
                        {
                            // array_val 8 is the ninth column, through cardgen.t9.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table9.Count >= 1)
                            {
                                move_temp_parent = obj.table9[obj.table9.Count - 1].gameObject;
                                move_temp = obj.table9[obj.table9.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 9))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t9.x, cardgen.t9.y - 0.45f, cardgen.t9.z - 0.001f), 0.095f);
                                    time.move_var++;
                                    obj.table9.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 9;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table9.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t9.x, cardgen.t9.y - 0.45f, cardgen.t9.z - 0.001f), 0.095f);
                                time.move_var++;
                                obj.table9.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 9;
                            }
                        }
                        else if (array_val == 9)
                        {
                            // array_val 9 is the tenth column, obj.table[9], through cardgen.t10.
                            _audio.AudioClipPlay(_audio.button_sound);
                            mouse_active = 1;
                            if (obj.table10.Count >= 1)
                            {
                                move_temp_parent = obj.table10[obj.table10.Count - 1].gameObject;
                                move_temp = obj.table10[obj.table10.Count - 1].transform.GetChild(1).gameObject;
                                if ((move_temp.name == "" + move_suc) && (move_temp_parent.tag == move.tag) &&
                                    (flag != 10))
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject,
                                        new Vector3(cardgen.t10.x, cardgen.t10.y - 0.45f, cardgen.t10.z - 0.001f),
                                        0.095f);
                                    time.move_var++;
                                    obj.table10.Add(gameObject.transform.parent.gameObject);
                                    remove_card();
                                    add_list_flag = 10;
                                }
                                else
                                {
                                    LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                    flag = 0;
                                    add_list_flag = flag;
                                }
                            }

                            else if (obj.table10.Count == 0)
                            {
                                newposition();
                                LeanTween.move(gameObject.transform.parent.gameObject,
                                    new Vector3(cardgen.t10.x, cardgen.t10.y - 0.45f, cardgen.t10.z - 0.001f),
                                    0.095f);
                                time.move_var++;
                                obj.table10.Add(gameObject.transform.parent.gameObject);
                                remove_card();
                                add_list_flag = 10;
                            }
                        }
                        else if (array_val == 10)
                        {
                            // Foundation drops (array_val 10 to 17) use the same name, limit and
                            // suit tests as taps, but with 0.095 s tweens. array_val 10 is
                            // found[0], the first spade foundation.
                            mouse_active = 1;
                            if ((gameObject.name == "" + f1) && (f1 < 14) && (move.tag == "spade"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                                
_audio.AudioClipPlay(_audio.foundation_sound);
                                found_pos[0].z = foundation_position[x1];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x1++;
                                LeanTween.move(move, found_pos[0], 0.095f);
                                time.score_var += 50;
                                found1.Add(move);
                                remove_card();
                                add_list_flag = 11;
                                f1++;

                            }
                            else
                            {
                                // Rejected foundation drop: the card tweens back to pos and flag
                                // becomes 0, so nothing is recorded.
                                _audio.AudioClipPlay(_audio.button_sound);
                                _audio.AudioClipPlay(_audio.button_sound);                                
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }

                        else if (array_val == 11)
                        {
                            mouse_active = 1;
                            // array_val 11 is found[1], the first heart foundation, which takes
                            // names 14 to 26.
                            if ((gameObject.name == "" + f2) && (f2 < 27) && (move.tag == "heart"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                                
_audio.AudioClipPlay(_audio.foundation_sound);
                                GetComponent<BoxCollider2D>().enabled = false;
                                found_pos[1].z = foundation_position1[x2];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x2++;
                                LeanTween.move(move, found_pos[1], 0.095f);
                                time.score_var += 50;
                                found2.Add(move);
                                remove_card();
                                add_list_flag = 12;
                                f2++;

                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }

                        else if (array_val == 12)
                        {
                            mouse_active = 1;
                            // array_val 12 is found[2], the first club foundation, which takes
                            // names 27 to 39.
                            if ((gameObject.name == "" + f3) && (f3 < 40) && (move.tag == "club"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                                _audio.AudioClipPlay(_audio.foundation_sound);
                                GetComponent<BoxCollider2D>().enabled = false;
                                found_pos[2].z = foundation_position2[x3];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x3++;
                                LeanTween.move(move, found_pos[2], 0.095f);
                                time.score_var += 50;
                                found3.Add(move);
                                remove_card();
                                add_list_flag = 13;
                                f3++;

                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }
                        else if (array_val == 13)
                        {
                            mouse_active = 1;
                            // array_val 13 is found[3], the first diamond foundation, which takes
                            // names 40 to 52.
                            if ((gameObject.name == "" + f4) && (f4 < 53) && (move.tag == "diamond"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                                
_audio.AudioClipPlay(_audio.foundation_sound);
                                GetComponent<BoxCollider2D>().enabled = false;
                                found_pos[3].z = foundation_position3[x4];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x4++;
                                LeanTween.move(move, found_pos[3], 0.095f);
                                time.score_var += 50;
                                found4.Add(move);
                                remove_card();
                                add_list_flag = 14;
                                f4++;
                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }
                        else if (array_val == 14)
                        {
                            mouse_active = 1;
                            // found[4], the second spade foundation, also requires f1 != f5. While
                            // both spade foundations expect the same card a drop here is refused,
                            // and the card has to go to found[0]. Example: with f1 = 3 and f5 = 1,
                            // a card named 1 is accepted here.
                            if ((gameObject.name == "" + f5) && (f5 < 14) && (f1 != f5) && (move.tag == "spade"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                               
_audio.AudioClipPlay(_audio.foundation_sound);                               
                                found_pos[4].z = foundation_position4[x5];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x5++;
                                LeanTween.move(move, found_pos[4], 0.095f);
                                time.score_var += 50;
                                found5.Add(move);
                                remove_card();
                                add_list_flag = 15;
                                f5++;
                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }
                        else if (array_val == 15)
                        {
                            mouse_active = 1;
                            // found[5], the second heart foundation, refuses a card while f2
                            // equals f6.
                            if ((gameObject.name == "" + f6) && (f6 < 27) && (f2 != f6) && (move.tag == "heart"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                             
_audio.AudioClipPlay(_audio.foundation_sound);                                 
                                GetComponent<BoxCollider2D>().enabled = false;
                                found_pos[5].z = foundation_position5[x6];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x6++;
                                LeanTween.move(move, found_pos[5], 0.095f);
                                time.score_var += 50;
                                found6.Add(move);
                                remove_card();
                                add_list_flag = 16;
                                f6++;
                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }
                        else if (array_val == 16)
                        {
                            mouse_active = 1;
                            // found[6], the second club foundation, refuses a card while f3 equals
                            // f7.
                            if ((gameObject.name == "" + f7) && (f7 < 40) && (f3 != f7) && (move.tag == "club"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                              
_audio.AudioClipPlay(_audio.foundation_sound);                                  
                                GetComponent<BoxCollider2D>().enabled = false;
                                found_pos[6].z = foundation_position6[x7];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x7++;
                                LeanTween.move(move, found_pos[6], 0.095f);
                                time.score_var += 50;
                                found7.Add(move);
                                remove_card();
                                add_list_flag = 17;
                                f7++;
                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }
                        else if (array_val == 17)
                        {
                            mouse_active = 1;
                            // found[7], the second diamond foundation, refuses a card while f4
                            // equals f8.
                            if ((gameObject.name == "" + f8) && (f8 < 53) && (f4 != f8) && (move.tag == "diamond"))
                            {
                                time.move_var++;
                                mouse_lock = 1;
                               
_audio.AudioClipPlay(_audio.foundation_sound);                                 
                                GetComponent<BoxCollider2D>().enabled = false;
                                found_pos[7].z = foundation_position7[x8];
                                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                                x8++;
                                LeanTween.move(move, found_pos[7], 0.095f);
                                time.score_var += 50;
                                found8.Add(move);
                                remove_card();
                                add_list_flag = 18;
                                f8++;
                            }
                            else
                            {
                                _audio.AudioClipPlay(_audio.button_sound);
                                LeanTween.move(gameObject.transform.parent.gameObject, pos, 0.095f);
                                flag = 0;
                                add_list_flag = flag;
                            }
                        }
                    }

                    newposition();
                }


                // Runs after the lists have changed, for taps and drops alike, so t1 to t10
                // describe the new column tops.
                newposition();

                // undo_fn is called only when a source pile is set. At this point flag still holds
                // this move's source and add_list_flag its destination.
                if (flag != 0)
                {
                    obj1.undo_fn();
                }

                // The win check runs after every handled release, including rejected ones.
                obj2.win();
                dis_fn.Clear();

                // When flag is 0 it takes add_list_flag. After a rejected move both are 0, so flag
                // stays 0 until a later press sets it.
                if (flag == 0)
                {
                    flag = add_list_flag;
                }

                // mouse_active 0 (a tap onto a column) needs back_in_play's snap; 1 (a foundation
                // tap or any drop) runs back_in_play1; any other value starts neither coroutine.
                if (mouse_active == 0)
                    StartCoroutine(back_in_play());
                else if (mouse_active == 1)
                    StartCoroutine(back_in_play1());
            }
        }
    }


/////////////////////////////////////////////to find new position for cards above a card moved onto a card////////


    public void newposition()
    {
        // When all ten columns hold cards, obj.position() is called instead and none of t1 to t10
        // is set here. Otherwise each cardgen.tN becomes the position of column N's top card, or,
        // for an empty column, the position of the scene object named table_N raised 0.45 in y.
        // That 0.45 cancels the 0.45 the callers subtract.
        if (obj.table1.Count != 0 && obj.table2.Count != 0 && obj.table3.Count != 0 && obj.table4.Count != 0 &&
            obj.table5.Count != 0 && obj.table6.Count != 0 && obj.table7.Count != 0 && obj.table8.Count != 0 &&
            obj.table9.Count != 0 && obj.table10.Count != 0)
        {
            obj.position();
        }

        else
        {
            if (obj.table1.Count == 0)
            {
                // Example: table_1 at y 3.0 gives t1.y 3.45, and a card sent there lands at 3.45 -
                // 0.45 = 3.0.
                cardgen.t1 = GameObject.Find("table_1").transform.position;
                cardgen.t1 = new Vector3(cardgen.t1.x, cardgen.t1.y + 0.45f, cardgen.t1.z);
            }
            else
            {
                // A column that holds cards uses its top card's position directly; callers place
                // the next card 0.45 below it.
                cardgen.t1 = obj.table1[obj.table1.Count - 1].gameObject.transform.position;
            }


            if (obj.table2.Count == 0)
            {
                cardgen.t2 = GameObject.Find("table_2").transform.position;
                cardgen.t2 = new Vector3(cardgen.t2.x, cardgen.t2.y + 0.45f, cardgen.t2.z);
            }
            else
            {
                cardgen.t2 = obj.table2[obj.table2.Count - 1].gameObject.transform.position;
            }

            if (obj.table3.Count == 0)
            {
                cardgen.t3 = GameObject.Find("table_3").transform.position;
                cardgen.t3 = new Vector3(cardgen.t3.x, cardgen.t3.y + 0.45f, cardgen.t3.z);
            }
            else
            {
                cardgen.t3 = obj.table3[obj.table3.Count - 1].gameObject.transform.position;
            }

            if (obj.table4.Count == 0)
            {
                cardgen.t4 = GameObject.Find("table_4").transform.position;
                cardgen.t4 = new Vector3(cardgen.t4.x, cardgen.t4.y + 0.45f, cardgen.t4.z);
            }
            else
            {
                cardgen.t4 = obj.table4[obj.table4.Count - 1].gameObject.transform.position;
            }

            if (obj.table5.Count == 0)
            {
                cardgen.t5 = GameObject.Find("table_5").transform.position;
                cardgen.t5 = new Vector3(cardgen.t5.x, cardgen.t5.y + 0.45f, cardgen.t5.z);
            }
            else
            {
                cardgen.t5 = obj.table5[obj.table5.Count - 1].gameObject.transform.position;
            }

            if (obj.table6.Count == 0)
            {
                cardgen.t6 = GameObject.Find("table_6").transform.position;
                cardgen.t6 = new Vector3(cardgen.t6.x, cardgen.t6.y + 0.45f, cardgen.t6.z);
            }
            else
            {
                cardgen.t6 = obj.table6[obj.table6.Count - 1].gameObject.transform.position;
            }

            if (obj.table7.Count == 0)
            {
                cardgen.t7 = GameObject.Find("table_7").transform.position;
                cardgen.t7 = new Vector3(cardgen.t7.x, cardgen.t7.y + 0.45f, cardgen.t7.z);
            }
            else
            {
                cardgen.t7 = obj.table7[obj.table7.Count - 1].gameObject.transform.position;
            }

            if (obj.table8.Count == 0)
            {
                cardgen.t8 = GameObject.Find("table_8").transform.position;
                cardgen.t8 = new Vector3(cardgen.t8.x, cardgen.t8.y + 0.45f, cardgen.t8.z);
            }
            else
            {
                cardgen.t8 = obj.table8[obj.table8.Count - 1].gameObject.transform.position;
            }

            if (obj.table9.Count == 0)
            {
                cardgen.t9 = GameObject.Find("table_9").transform.position;
                cardgen.t9 = new Vector3(cardgen.t9.x, cardgen.t9.y + 0.45f, cardgen.t9.z);
            }
            else
            {
                cardgen.t9 = obj.table9[obj.table9.Count - 1].gameObject.transform.position;
            }

            if (obj.table10.Count == 0)
            {
                cardgen.t10 = GameObject.Find("table_10").transform.position;
                cardgen.t10 = new Vector3(cardgen.t10.x, cardgen.t10.y + 0.45f, cardgen.t10.z);
            }
            else
            {
                cardgen.t10 = obj.table10[obj.table10.Count - 1].gameObject.transform.position;
            }
        }
    }


///////////////////////////////////////to check the stock whether it is the selected card////////


    private void stock_check()
    {
        // Counts how often obj4.final[p] appears in remainingcards.for_hint, using the shared
        // field p set by OnMouseUp's hint loop. The caller resets check to 0 first and rejects any
        // candidate whose count is not 0.
        foreach (GameObject hello in remainingcards.for_hint)
        {
            if (obj4.final[p] == hello.gameObject)
            {
                check++;
            }
        }
    }

//////////////////////////////////////////// COLLIDER1 ON/////////////////////////////////////


    public void collider1_on()

    {
        // Runs once a move has settled. The moved card's clickable collider comes back on unless
        // mouse_lock marks a foundation move; move is null until the first press.
        if (move != null)
        {
            if (mouse_lock != 1)
                move.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
        }


        // For each column only the last card in the list, its top, gets an enabled collider, and
        // every card beneath is disabled, so only top cards can be pressed. Example: with five
        // cards in table1, index 4 is enabled and indices 0 to 3 are disabled.
        if (obj.table1.Count != 0)
        {
            obj.table1[obj.table1.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table1.Count >= 2)
            {
                for (int i = 0; i < obj.table1.Count - 1; i++)
                {
                    obj.table1[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table2.Count != 0)
        {
            obj.table2[obj.table2.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table2.Count >= 2)
            {
                for (int i = 0; i < obj.table2.Count - 1; i++)
                {
                    obj.table2[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table3.Count != 0)
        {
            obj.table3[obj.table3.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table3.Count >= 2)
            {
                for (int i = 0; i < obj.table3.Count - 1; i++)
                {
                    obj.table3[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table4.Count != 0)
        {
            obj.table4[obj.table4.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table4.Count >= 2)
            {
                for (int i = 0; i < obj.table4.Count - 1; i++)
                {
                    obj.table4[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table5.Count != 0)
        {
            obj.table5[obj.table5.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table5.Count >= 2)
            {
                for (int i = 0; i < obj.table5.Count - 1; i++)
                {
                    obj.table5[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table6.Count != 0)
        {
            obj.table6[obj.table6.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table6.Count >= 2)
            {
                for (int i = 0; i < obj.table6.Count - 1; i++)
                {
                    obj.table6[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table7.Count != 0)
        {
            obj.table7[obj.table7.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table7.Count >= 2)
            {
                for (int i = 0; i < obj.table7.Count - 1; i++)
                {
                    obj.table7[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table8.Count != 0)
        {
            obj.table8[obj.table8.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table8.Count >= 2)
            {
                for (int i = 0; i < obj.table8.Count - 1; i++)
                {
                    obj.table8[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        if (obj.table9.Count != 0)
        {
            obj.table9[obj.table9.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table9.Count >= 2)
            {
                for (int i = 0; i < obj.table9.Count - 1; i++)
                {
                    obj.table9[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        // Column 10 follows the same rule; an empty column is skipped.
        if (obj.table10.Count != 0)
        {
            obj.table10[obj.table10.Count - 1].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>()
                .enabled = true;
            if (obj.table10.Count >= 2)
            {
                for (int i = 0; i < obj.table10.Count - 1; i++)
                {
                    obj.table10[i].gameObject.transform.GetChild(1).gameObject.GetComponent<BoxCollider2D>().enabled =
                        false;
                }
            }
        }

        // Every stock card is disabled first, and then the last entry of remainingcards.for_hint
        // is turned back on and painted white. The order matters because that card can also be in
        // obj.stock, where the loop just turned it off.
        foreach (GameObject hello in obj.stock)
        {
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
        }

        if (remainingcards.for_hint.Count != 0)
        {
            remainingcards.for_hint[remainingcards.for_hint.Count - 1].transform.GetChild(1).GetComponent<BoxCollider2D>()
                .enabled = true;
            remainingcards.for_hint[remainingcards.for_hint.Count - 1].transform.GetChild(1).GetComponent<SpriteRenderer>()
                .color = Color.white;
        }

        // color_on runs after all collider changes, so its grey-or-white choice reflects the new
        // enabled states; obj10.shrinking and obj16.auto_finish follow.
        color_on();

        obj10.shrinking();
        
        obj16.auto_finish();
    }

    public void color_on()
    {
        // With highlight_int 0, each card's colour follows its collider: grey (208, 204, 204) when
        // it is disabled and white when it is enabled. With highlight_int not 0, every non-null
        // card turns white unless autofinish.block is set, in which case the colours stay as they
        // are.
        if (pop_up_script.highlight_int == 0)
        {
            for (int i = 0; i < obj.card_array_tmp_first.Length; i++)
            {
                if (!obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled)
                {
                    obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>()
                            .color =
                        new Color32(208, 204, 204, 255);
                }
                else
                {
                    obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>()
                            .color =
                        Color.white;
                }
            }
        }
        else if (autofinish.block == 0)
        {
            for (int i = 0; i < obj.card_array_tmp_first.Length; i++)
            {
                if (obj.card_array_tmp_first[i].gameObject != null)
                {
                    obj.card_array_tmp_first[i].gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().color =
                            Color.white;
                }
            }
        }

        // Foundation cards are reset to white with both child colliders off after the loops above,
        // so they are never left grey and can never be pressed.
        foreach (GameObject hello in found1)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }
        
        foreach (GameObject hello in found2)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }
        
        foreach (GameObject hello in found3)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }
        
        foreach (GameObject hello in found4)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }

        foreach (GameObject hello in found5)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }

        foreach (GameObject hello in found6)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }
        
        foreach (GameObject hello in found7)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }
        
        foreach (GameObject hello in found8)
        {
            hello.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;
            hello.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
            hello.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        }

    }
    

////////////////////removing card after dragging it/////////////


    private void remove_card()
    {
        // Takes the card root off the pile named by flag; List.Remove leaves the list unchanged
        // when the card is absent, and flag 0 removes nothing. Callers run this after adding the
        // card to its destination.
        if (flag == 1)
        {
            obj.table1.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 2)
        {
            obj.table2.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 3)
        {
            obj.table3.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 4)
        {
            obj.table4.Remove(gameObject.transform.parent.gameObject);
        }
        else if (flag == 5)
        {
            obj.table5.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 6)
        {
            obj.table6.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 7)
        {
            obj.table7.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 8)
        {
            obj.table8.Remove(gameObject.transform.parent.gameObject);
        }
        else if (flag == 9)
        {
            obj.table9.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 10)
        {
            obj.table10.Remove(gameObject.transform.parent.gameObject);
        }

        else if (flag == 11)
        {
            // Stock source: return_index_1 records move's position in for_hint before it is
            // removed, and the card then leaves obj.stock and for_hint while remainingcards.p
            // drops by one.
            q = 0;


            foreach (GameObject hello in remainingcards.for_hint)
            {
                if (move == hello)
                {
                    return_index_1 = q;
                }

                q++;
            }

            obj.stock.Remove(gameObject.transform.parent.gameObject);
            remainingcards.p--;
            remainingcards.for_hint.Remove(gameObject.transform.parent.gameObject);
            
            // remainingcards.temp takes temp1's value, and null whenever temp1 compares equal to
            // null.
            if (remainingcards.temp1 != null)
            {
                remainingcards.temp = remainingcards.temp1;
            }
            
            else
            {
                remainingcards.temp = null;
            }
        }
    }

    /// <summary>
    /// Follow-up for a tap onto a column. It must wait for that move's tween before it snaps the
    /// card and frees input.
    /// </summary>
    IEnumerator back_in_play()
    {
        // 0.201 s is just past the 0.2 s tap tweens, so the snap replaces the tween's raised depth
        // with the final clk_mov_pos.
        yield return new WaitForSeconds(0.201f);
        move.transform.position = clk_mov_pos;
        // Only now can a new press start. Colliders are rebuilt for the new layout, and
        // array_finder and SaveGame run once the lists are final.
        interact = 0;
        locking = 0;
        mouse_up = 0;
        collider1_on();
        obj11.array_finder();
        obj12.SaveGame();

    }

    /// <summary>
    /// Follow-up for drops and foundation taps, whose tweens already end at the final position, so
    /// no snap is needed.
    /// </summary>
    IEnumerator back_in_play1()
    {
        yield return new WaitForSeconds(0.1f);
        // collider1_on runs while mouse_lock is still 1, so a card just placed on a foundation
        // keeps its collider off.
        collider1_on();

        interact = 0;
        locking = 0;
        mouse_up = 0;
        mouse_active = 0;
        // The second wait brings the total to 0.201 s before array_finder and SaveGame, so both
        // run after the 0.2 s tweens have ended.
        yield return new WaitForSeconds(0.101f);
        obj11.array_finder();
        obj12.SaveGame();

        // mouse_lock is cleared last, after collider1_on has read it.
        if (mouse_lock == 1)
        {
            mouse_lock = 0;
            yield return new WaitForSeconds(0.5f);
        }
    }
}
