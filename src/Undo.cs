/*
 * Keeps a static history of up to 2000 move snapshots that undo_script replays newest first. Each
 * call to undo_fn pushes one entry at the next index, choosing the source by which input flag is
 * set: a dragged card from gameplay, a card from the stock pile, or the button action. Each entry
 * stores the moved card, the lists it left and reached, its position, and copies of gameplay's
 * f1–f8 and x1–x8 counters. Slot 0 is never pushed to; instead, Start fills it with the starting
 * counter values so that undoing the first move can restore them.
 */
using UnityEngine;
using UnityEngine.UI;
public class undo : MonoBehaviour
{
    /// <summary>
    /// Index of the newest snapshot; 0 means there is nothing to undo. It is incremented before
    /// writing, so entries occupy slots 1 and up, and undo_script decrements it after replaying
    /// one.
    /// </summary>
    public static int undo_var = 0;

    public cardgen obj;

    public Button undo_but;

    /// <summary>
    /// Holds one history entry. list_flag tells add2old where to put the card back: 1–10 a table
    /// list, 11 the stock at list_index, 12 the stock-pile reversal, 13 the button reversal.
    /// remove_flag tells removefrm which list to take it from: 1–10 tables, 11–18 found1–found8.
    /// </summary>
    public struct undo_structure
    {
        public int list_index,
                    list_index_1,
                    list_flag,
                    remove_flag,
                    temp_pos_var,
                    f_var1,
                    f_var2,
                    f_var3,
                    f_var4,
                    f_var5,
                    f_var6,
                    f_var7,
                    f_var8,
                    x_var1,
                    x_var2,
                    x_var3,
                    x_var4,
                    x_var5,
                    x_var6,
                    x_var7,
                    x_var8;
        public Vector3 cards_pos;
        public GameObject cards;

    }

    /// <summary>
    /// Fixed at 2000 entries and shared statically between undo and undo_script.
    /// </summary>
    public static undo.undo_structure[] undo_array = new undo_structure[2000];

    // Start is called before the first frame update
    void Start()
    {
        // Sets the baseline snapshot: the f counters start at 1, 14, 27, 40 for both sets of four,
        // and all x counters start at 0. removefrm restores these when the first recorded move is
        // undone.
        undo_array[0].f_var1 = 1;
        undo_array[0].f_var2 = 14;
        undo_array[0].f_var3 = 27;
        undo_array[0].f_var4 = 40;
        undo_array[0].f_var5 = 1;
        undo_array[0].f_var6 = 14;
        undo_array[0].f_var7 = 27;
        undo_array[0].f_var8 = 40;

        undo_array[0].x_var1 = 0;
        undo_array[0].x_var2 = 0;
        undo_array[0].x_var3 = 0;
        undo_array[0].x_var4 = 0;
        undo_array[0].x_var5 = 0;
        undo_array[0].x_var6 = 0;
        undo_array[0].x_var7 = 0;
        undo_array[0].x_var8 = 0;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void undo_fn()
    {
        // Runs before anything is recorded in this call, so it reflects snapshots from earlier
        // calls; it only ever enables the button.
        if(undo_var != 0 && win_script.won_flag != 8)
        {
            undo_but.interactable = true;
        }
        //mouse up for card move...............
        if (gameplay.mouse_up == 1 && gameplay.flag != 0)
        {
            // Taken only when gameplay.flag is non-zero; list_flag and remove_flag come straight
            // from gameplay.flag and gameplay.add_list_flag.
            undo_var++;
            undo_array[undo_var].cards = gameplay.move;
            undo_array[undo_var].list_flag = gameplay.flag;
            undo_array[undo_var].remove_flag = gameplay.add_list_flag;
            undo_array[undo_var].cards_pos = gameplay.pos;
            undo_array[undo_var].list_index = 0;
            undo_array[undo_var].list_index_1 = 0;
            // With flag 11 the card goes back into obj.stock on undo, so gameplay's two return
            // indices are kept; for other flags both indices stay 0.
            if (gameplay.flag == 11)
            {
                undo_array[undo_var].list_index = gameplay.return_index_0;
                undo_array[undo_var].list_index_1 = gameplay.return_index_1;

            }
            // The counters are copied after the action, so the entry at undo_var - 1 holds the
            // values from before it.
            undo_array[undo_var].f_var1 = gameplay.f1;
            undo_array[undo_var].f_var2 = gameplay.f2;
            undo_array[undo_var].f_var3 = gameplay.f3;
            undo_array[undo_var].f_var4 = gameplay.f4;
            undo_array[undo_var].f_var5 = gameplay.f5;
            undo_array[undo_var].f_var6 = gameplay.f6;
            undo_array[undo_var].f_var7 = gameplay.f7;
            undo_array[undo_var].f_var8 = gameplay.f8;

            undo_array[undo_var].x_var1 = gameplay.x1;
            undo_array[undo_var].x_var2 = gameplay.x2;
            undo_array[undo_var].x_var3 = gameplay.x3;
            undo_array[undo_var].x_var4 = gameplay.x4;
            undo_array[undo_var].x_var5 = gameplay.x5;
            undo_array[undo_var].x_var6 = gameplay.x6;
            undo_array[undo_var].x_var7 = gameplay.x7;
            undo_array[undo_var].x_var8 = gameplay.x8;
        }
        //mouse up for stock card................
        else if (remainingcards.mouse_down == 1)
        {
            undo_var++;
            undo_array[undo_var].cards = remainingcards.stock_move;
            // 12 makes add2old take the card back out of remainingcards.for_hint and lower
            // remainingcards.p; the position comes from remainingcards.posi.
            undo_array[undo_var].list_flag = 12;
            undo_array[undo_var].cards_pos = remainingcards.posi;
            undo_array[undo_var].list_index = 0;
            undo_array[undo_var].list_index_1 = 0;
            undo_array[undo_var].f_var1 = gameplay.f1;
            undo_array[undo_var].f_var2 = gameplay.f2;
            undo_array[undo_var].f_var3 = gameplay.f3;
            undo_array[undo_var].f_var4 = gameplay.f4;
            undo_array[undo_var].f_var5 = gameplay.f5;
            undo_array[undo_var].f_var6 = gameplay.f6;
            undo_array[undo_var].f_var7 = gameplay.f7;
            undo_array[undo_var].f_var8 = gameplay.f8;

            undo_array[undo_var].x_var1 = gameplay.x1;
            undo_array[undo_var].x_var2 = gameplay.x2;
            undo_array[undo_var].x_var3 = gameplay.x3;
            undo_array[undo_var].x_var4 = gameplay.x4;
            undo_array[undo_var].x_var5 = gameplay.x5;
            undo_array[undo_var].x_var6 = gameplay.x6;
            undo_array[undo_var].x_var7 = gameplay.x7;
            undo_array[undo_var].x_var8 = gameplay.x8;
        }
        //mouse up for button function.........................
        else if (button.button_down == 1)
        {

            undo_var++;
            undo_array[undo_var].cards = button.last_card;
            // The position is read from the card's transform at the moment of recording.
            undo_array[undo_var].cards_pos = button.last_card.transform.position;
            // 13 makes add2old lay out every card in obj.stock again; temp_pos_var keeps
            // button.temp_remz so that remainingcards.p can be restored afterwards.
            undo_array[undo_var].list_flag = 13;
            undo_array[undo_var].temp_pos_var = button.temp_remz;
            undo_array[undo_var].list_index = 0;
            undo_array[undo_var].list_index_1 = 0;
            undo_array[undo_var].f_var1 = gameplay.f1;
            undo_array[undo_var].f_var2 = gameplay.f2;
            undo_array[undo_var].f_var3 = gameplay.f3;
            undo_array[undo_var].f_var4 = gameplay.f4;
            undo_array[undo_var].f_var5 = gameplay.f5;
            undo_array[undo_var].f_var6 = gameplay.f6;
            undo_array[undo_var].f_var7 = gameplay.f7;
            undo_array[undo_var].f_var8 = gameplay.f8;

            undo_array[undo_var].x_var1 = gameplay.x1;
            undo_array[undo_var].x_var2 = gameplay.x2;
            undo_array[undo_var].x_var3 = gameplay.x3;
            undo_array[undo_var].x_var4 = gameplay.x4;
            undo_array[undo_var].x_var5 = gameplay.x5;
            undo_array[undo_var].x_var6 = gameplay.x6;
            undo_array[undo_var].x_var7 = gameplay.x7;
            undo_array[undo_var].x_var8 = gameplay.x8;
        }
    }
}
