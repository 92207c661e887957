/*
 * Holds one saved game as a serializable object. It keeps plain counters for foundations, time,
 * moves, score and undo, and stores cards as strings in lists. There are lists per tableau column,
 * per foundation, for the stock, for hints, for undo history and for the replay deal. Every list
 * starts empty rather than null.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Marks the class for serializers that require the attribute.
/// </summary>
[System.Serializable]

public class SAVE
{
    //cards
    public int save_f1;
    public int save_f2;
    public int save_f3;
    public int save_f4;
    public int save_f5;
    public int save_f6;
    public int save_f7;
    public int save_f8;

    /// <summary>
    /// The names match gameplay.f1–f8 and x1–x8, which replay_button resets to 1/14/27/40 and to 0.
    /// </summary>
    public int save_x1;
    public int save_x2;
    public int save_x3;
    public int save_x4;
    public int save_x5;
    public int save_x6;
    public int save_x7;
    public int save_x8;

    public int save_p;
    public int save_sec;
    public int save_min;
    public int save_hr;
    public int save_move;
    public int save_score;
    public int save_undovariable;

    /// <summary>
    /// Each card's position is split into separate x, y and z float lists, with card strings, tags
    /// and a rotation flag stored beside them. Nothing here keeps their lengths in step, so code
    /// that writes or reads them must.
    /// </summary>
    public List<float> save_positionx = new List<float>();
    public List<float> save_positiony = new List<float>();
    public List<float> save_positionz = new List<float>();
    public List<string> save_card = new List<string>();
    public List<string> save_tag = new List<string>();
    public List<bool> save_rotation = new List<bool>();

    /// <summary>
    /// Ten tableau lists, matching cardgen's table1–table10.
    /// </summary>
    public List<string>save_table1 = new List<string>();
    public List<string>save_table2 = new List<string>();
    public List<string>save_table3 = new List<string>();
    public List<string>save_table4 = new List<string>();
    public List<string>save_table5 = new List<string>();
    public List<string>save_table6 = new List<string>();
    public List<string>save_table7 = new List<string>();
    public List<string>save_table8 = new List<string>();
    public List<string>save_table9 = new List<string>();
    public List<string>save_table10 = new List<string>();

    /// <summary>
    /// Eight foundation lists, matching gameplay.found1–found8.
    /// </summary>
    public List<string>save_found1 = new List<string>();
    public List<string>save_found2 = new List<string>();
    public List<string>save_found3 = new List<string>();
    public List<string>save_found4 = new List<string>();
    public List<string>save_found5 = new List<string>();
    public List<string>save_found6 = new List<string>();
    public List<string>save_found7 = new List<string>();
    public List<string>save_found8 = new List<string>();

    public List<string> save_stock = new List<string>();

    public List<string> save_hint = new List<string>();

    //undo

    public List<float> save_undopositionx = new List<float>();
    /// <summary>
    /// Undo positions are also stored as one float list per axis, next to the undo card strings.
    /// </summary>
    public List<float> save_undopositiony = new List<float>();
    public List<float> save_undopositionz = new List<float>();
    public List<string> save_undocard = new List<string>();

    /// <summary>
    /// Integer flags and indices recorded for each undo entry.
    /// </summary>
    public List<int> save_undolistflag = new List<int>();
    public List<int> save_undoremoveflag = new List<int>();
    public List<int> save_undolistindex = new List<int>();
    public List<int> save_undolistindex1 = new List<int>();
    public List<int> save_undotemppos = new List<int>();

    /// <summary>
    /// Per-entry copies of the f values, one list for each of the eight.
    /// </summary>
    public List<int> save_undof1 = new List<int>();
    public List<int> save_undof2 = new List<int>();
    public List<int> save_undof3 = new List<int>();
    public List<int> save_undof4 = new List<int>();
    public List<int> save_undof5 = new List<int>();
    public List<int> save_undof6 = new List<int>();
    public List<int> save_undof7 = new List<int>();
    public List<int> save_undof8 = new List<int>();

    /// <summary>
    /// Per-entry copies of the x values, one list for each of the eight.
    /// </summary>
    public List<int> save_undox1 = new List<int>();
    public List<int> save_undox2 = new List<int>();
    public List<int> save_undox3 = new List<int>();
    public List<int> save_undox4 = new List<int>();
    public List<int> save_undox5 = new List<int>();
    public List<int> save_undox6 = new List<int>();
    public List<int> save_undox7 = new List<int>();
    public List<int> save_undox8 = new List<int>();

    //replay cards

    public List<string> save_replay_playingcard = new List<string>();
    public List<string> save_replay_remaincard = new List<string>();

}
