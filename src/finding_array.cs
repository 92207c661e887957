/*
 * Copies the game's current card layout into flat public lists of strings, a Vector3 list and int
 * lists, one call at a time. array_finder empties every list, then reads the tables and stock of
 * the assigned cardgen, the static found piles of gameplay, remainingcards.for_hint and the undo
 * records. Each card is recorded by the name of its transform's first child, and each undo record
 * is split field by field across parallel lists. Nothing runs on its own: the lists change only
 * when array_finder is called, and they keep their contents until the next call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the copied lists as inspector-visible fields, so other code can read them after
/// array_finder has run.
/// </summary>
public class finding_array : MonoBehaviour
{
    /// <summary>
    /// Gives access to table1 through table10 and stock, and is read without a null check, so it
    /// must be assigned before array_finder is called.
    /// </summary>
    public cardgen obj;
    /// <summary>
    /// _array_1 to _array_10 mirror table1 to table10 in order, and _array_11 mirrors stock, so
    /// each list is one step off from its table number once past table10.
    /// </summary>
    public List<string> _array_1 = new List<string>();
    public List<string> _array_2 = new List<string>();
    public List<string> _array_3 = new List<string>();
    public List<string> _array_4 = new List<string>();
    public List<string> _array_5 = new List<string>();
    public List<string> _array_6 = new List<string>();
    public List<string> _array_7 = new List<string>();
    public List<string> _array_8 = new List<string>();
    public List<string> _array_9 = new List<string>();
    public List<string> _array_10 = new List<string>();
    public List<string> _array_11 = new List<string>();
    /// <summary>
    /// _array_12 to _array_19 mirror gameplay.found1 to found8, so foundN lands in _array_(N+11),
    /// for example found3 in _array_14.
    /// </summary>
    public List<string> _array_12 = new List<string>();
    public List<string> _array_13 = new List<string>();
    public List<string> _array_14 = new List<string>();
    public List<string> _array_15 = new List<string>();
    public List<string> _array_16 = new List<string>();
    public List<string> _array_17 = new List<string>();
    public List<string> _array_18 = new List<string>();
    public List<string> _array_19 = new List<string>();
    public List<string> _array_20 = new List<string>();
    /// <summary>
    /// _array_20 mirrors remainingcards.for_hint; _array_21 to _array_43 take the undo records,
    /// with list position k-1 holding record k.
    /// </summary>
    public List<string> _array_21 = new List<string>();
    /// <summary>
    /// Holds each undo record's cards_pos, kept at the same index as the card name in _array_21.
    /// </summary>
    public List<Vector3> _array_22 = new List<Vector3>();
    /// <summary>
    /// _array_23 to _array_43 take the undo record's list_flag, remove_flag, list_index,
    /// list_index_1, temp_pos_var, f_var1 to f_var8 and x_var1 to x_var8, in that order.
    /// </summary>
    public List<int> _array_23 = new List<int>();
    public List<int> _array_24 = new List<int>();
    public List<int> _array_25 = new List<int>();
    public List<int> _array_26 = new List<int>();
    public List<int> _array_27 = new List<int>();
    public List<int> _array_28 = new List<int>();
    public List<int> _array_29 = new List<int>();
    public List<int> _array_30 = new List<int>();
    public List<int> _array_31 = new List<int>();
    public List<int> _array_32 = new List<int>();
    public List<int> _array_33 = new List<int>();
    public List<int> _array_34 = new List<int>();
    public List<int> _array_35 = new List<int>();
    public List<int> _array_36 = new List<int>();
    public List<int> _array_37 = new List<int>();
    public List<int> _array_38 = new List<int>();
    public List<int> _array_39 = new List<int>();
    public List<int> _array_40 = new List<int>();
    public List<int> _array_41 = new List<int>();
    public List<int> _array_42 = new List<int>();
    public List<int> _array_43 = new List<int>();


    /// <summary>
    /// Start and Update are empty, so the lists stay empty until array_finder is called.
    /// </summary>
    private void Start()
    {

    }
    private void Update()
    {
    }
    /// <summary>
    /// Rebuilds all 43 lists from the current game state, source by source, in a fixed order.
    /// </summary>
    public void array_finder()
    {
        // Every list is cleared first, so a repeated call replaces the earlier copy instead of
        // adding to it.
        _array_1.Clear();
        _array_2.Clear();
        _array_3.Clear();
        _array_4.Clear();
        _array_5.Clear();
        _array_6.Clear();
        _array_7.Clear();
        _array_8.Clear();
        _array_9.Clear();
        _array_10.Clear();
        _array_11.Clear();
        _array_12.Clear();
        _array_13.Clear();
        _array_14.Clear();
        _array_15.Clear();
        _array_16.Clear();
        _array_17.Clear();
        _array_18.Clear();
        _array_19.Clear();
        _array_20.Clear();
        _array_21.Clear();
        _array_22.Clear();
        _array_23.Clear();
        _array_24.Clear();
        _array_25.Clear();
        _array_26.Clear();
        _array_27.Clear();
        _array_28.Clear();
        _array_29.Clear();
        _array_30.Clear();
        _array_31.Clear();
        _array_32.Clear();
        _array_33.Clear();
        _array_34.Clear();
        _array_35.Clear();
        _array_36.Clear();
        _array_37.Clear();
        _array_38.Clear();
        _array_39.Clear();
        _array_40.Clear();
        _array_41.Clear();
        _array_42.Clear();
        _array_43.Clear();
        // An empty table skips the loop and leaves _array_1 empty after the clear.
        if (obj.table1.Count != 0)
        {
            for (int i = 0; i < obj.table1.Count; i++)
            {
                // Because the list was just cleared, Insert at i appends, so index i here matches
                // index i in table1. Every card must have at least one child transform, or
                // GetChild(0) fails and the rest of the method is not reached.
                _array_1.Insert(i, obj.table1[i].transform.GetChild(0).name);
            }
        }
        if (obj.table2.Count != 0)
        {
            for (int i = 0; i < obj.table2.Count; i++)
            {
                _array_2.Insert(i, obj.table2[i].transform.GetChild(0).name);
            }
        }
        if (obj.table3.Count != 0)
        {
            for (int i = 0; i < obj.table3.Count; i++)
            {
                _array_3.Insert(i, obj.table3[i].transform.GetChild(0).name);
            }
        }
        if (obj.table4.Count != 0)
        {
            for (int i = 0; i < obj.table4.Count; i++)
            {
                _array_4.Insert(i, obj.table4[i].transform.GetChild(0).name);
            }
        }
        if (obj.table5.Count != 0)
        {
            for (int i = 0; i < obj.table5.Count; i++)
            {
                _array_5.Insert(i, obj.table5[i].transform.GetChild(0).name);
            }
        }
        if (obj.table6.Count != 0)
        {
            for (int i = 0; i < obj.table6.Count; i++)
            {
                _array_6.Insert(i, obj.table6[i].transform.GetChild(0).name);
            }
        }
        if (obj.table7.Count != 0)
        {
            for (int i = 0; i < obj.table7.Count; i++)
            {
                _array_7.Insert(i, obj.table7[i].transform.GetChild(0).name);
            }
        }
        if (obj.table8.Count != 0)
        {
            for (int i = 0; i < obj.table8.Count; i++)
            {
                _array_8.Insert(i, obj.table8[i].transform.GetChild(0).name);
            }
        }
        if (obj.table9.Count != 0)
        {
            for (int i = 0; i < obj.table9.Count; i++)
            {
                _array_9.Insert(i, obj.table9[i].transform.GetChild(0).name);
            }
        }
        if (obj.table10.Count != 0)
        {
            for (int i = 0; i < obj.table10.Count; i++)
            {
                _array_10.Insert(i, obj.table10[i].transform.GetChild(0).name);
            }
        }
        // Stock cards go to _array_11, the list after the ten table lists.
        if (obj.stock.Count != 0)
        {
            for (int i = 0; i < obj.stock.Count; i++)
            {
                _array_11.Insert(i, obj.stock[i].transform.GetChild(0).name);
            }
        }
        // The found piles are static on gameplay and do not go through obj, so they are copied
        // even if the cardgen has no cards.
        if (gameplay.found1.Count != 0)
        {
            for (int i = 0; i < gameplay.found1.Count; i++)
            {
                _array_12.Insert(i, gameplay.found1[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found2.Count != 0)
        {
            for (int i = 0; i < gameplay.found2.Count; i++)
            {
                _array_13.Insert(i, gameplay.found2[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found3.Count != 0)
        {
            for (int i = 0; i < gameplay.found3.Count; i++)
            {
                _array_14.Insert(i, gameplay.found3[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found4.Count != 0)
        {
            for (int i = 0; i < gameplay.found4.Count; i++)
            {
                _array_15.Insert(i, gameplay.found4[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found5.Count != 0)
        {
            for (int i = 0; i < gameplay.found5.Count; i++)
            {
                _array_16.Insert(i, gameplay.found5[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found6.Count != 0)
        {
            for (int i = 0; i < gameplay.found6.Count; i++)
            {
                _array_17.Insert(i, gameplay.found6[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found7.Count != 0)
        {
            for (int i = 0; i < gameplay.found7.Count; i++)
            {
                _array_18.Insert(i, gameplay.found7[i].transform.GetChild(0).name);
            }
        }
        if (gameplay.found8.Count != 0)
        {
            for (int i = 0; i < gameplay.found8.Count; i++)
            {
                _array_19.Insert(i, gameplay.found8[i].transform.GetChild(0).name);
            }
        }
        // The hint cards come from the static remainingcards.for_hint and fill _array_20.
        if (remainingcards.for_hint.Count != 0)
        {
            for (int i = 0; i < remainingcards.for_hint.Count; i++)
            {
                _array_20.Insert(i, remainingcards.for_hint[i].transform.GetChild(0).name);
            }
        }
       //undo
            if (undo.undo_var != 0)
            {
                // Records are read from index 1 to undo_var inclusive, and index 0 is never read.
                // For example, undo_var 3 reads undo_array[1], [2] and [3] into positions 0, 1 and
                // 2, so undo_array must have more than undo_var entries.
                for (int i = 1; i <= undo.undo_var; i++)
                {
                    // The 23 undo lists each get exactly one entry per record in the same pass, so
                    // a given index points to the same record in every one of them. Inserting at
                    // i-1 appends because the lists were cleared and i rises by one each step.
                    _array_21.Insert(i - 1, undo.undo_array[i].cards.transform.GetChild(0).name);
                    // The position is copied as a Vector3 value, while every other field goes into
                    // an int list.
                    _array_22.Insert(i - 1, undo.undo_array[i].cards_pos);
                    _array_23.Insert(i - 1, undo.undo_array[i].list_flag);
                    _array_24.Insert(i - 1, undo.undo_array[i].remove_flag);
                    _array_25.Insert(i - 1, undo.undo_array[i].list_index);
                    _array_26.Insert(i - 1, undo.undo_array[i].list_index_1);
                    _array_27.Insert(i - 1, undo.undo_array[i].temp_pos_var);
                    _array_28.Insert(i - 1, undo.undo_array[i].f_var1);
                    _array_29.Insert(i - 1, undo.undo_array[i].f_var2);
                    _array_30.Insert(i - 1, undo.undo_array[i].f_var3);
                    _array_31.Insert(i - 1, undo.undo_array[i].f_var4);
                    _array_32.Insert(i - 1, undo.undo_array[i].f_var5);
                    _array_33.Insert(i - 1, undo.undo_array[i].f_var6);
                    _array_34.Insert(i - 1, undo.undo_array[i].f_var7);
                    _array_35.Insert(i - 1, undo.undo_array[i].f_var8);
                    _array_36.Insert(i - 1, undo.undo_array[i].x_var1);
                    _array_37.Insert(i - 1, undo.undo_array[i].x_var2);
                    _array_38.Insert(i - 1, undo.undo_array[i].x_var3);
                    _array_39.Insert(i - 1, undo.undo_array[i].x_var4);
                    _array_40.Insert(i - 1, undo.undo_array[i].x_var5);
                    _array_41.Insert(i - 1, undo.undo_array[i].x_var6);
                    _array_42.Insert(i - 1, undo.undo_array[i].x_var7);
                    _array_43.Insert(i - 1, undo.undo_array[i].x_var8);
                }
            }
        
        
    }
}
