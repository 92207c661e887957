/*
 * Writes the current game to one binary file in the app's persistent data folder and reads it
 * back. SavingGame copies the card objects held by obj, the pile and undo lists of obj11, and
 * static counters on gameplay, remainingcards, time and undo into a new SAVE object, which
 * SaveGame serializes with BinaryFormatter. LoadGame deserializes the same file through SaveBinder
 * and writes each value back to the same place it came from. Cards are stored by the name of their
 * first child and found again with GameObject.Find, whose parent is then taken as the card, so
 * these names must be unique and present in the scene when loading. Parallel lists are written and
 * read by a shared index, so their order on both sides must stay matched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


/// <summary>
/// Start and Update are empty; all of the work happens in SaveGame, SavingGame and LoadGame.
/// </summary>
public class savegame : MonoBehaviour
{
    /// <summary>
    /// Supplies card_array_tmp_first, playing_cards and remain_cards when saving, and receives
    /// table1 to table10, stock, playing_cards and remain_cards when loading.
    /// </summary>
    public cardgen obj ;
    /// <summary>
    /// Source of every pile list and undo list read by SavingGame, from _array_1 to _array_43;
    /// LoadGame does not write back to it.
    /// </summary>
    public finding_array obj11;
    /// <summary>
    /// Used only at the end of LoadGame to call collider1_on.
    /// </summary>
    public gameplay obj1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	
	/// <summary>
	/// Does nothing when win_script.won_flag equals 8 or challenge mode is on. Otherwise the
	/// existing file is deleted and a new one holding SavingGame's snapshot takes its place, so the
	/// file keeps only the latest state.
	/// </summary>
	public void SaveGame()
	{
				if (win_script.won_flag != 8 && Menu.IsChallengeMode == false)
		{
			if (File.Exists (Application.persistentDataPath + "/gamesave.save")) {
				File.Delete (Application.persistentDataPath + "/gamesave.save");
			}
			// The snapshot is built after the old file is deleted and before the new one is
			// created, so an exception thrown inside SavingGame leaves no save file at all.
			SAVE data = SavingGame ();
			BinaryFormatter formatter = new BinaryFormatter ();
			FileStream stream = File.Create (Application.persistentDataPath + "/gamesave.save");
			// LoadGame reads this file through SaveBinder, which accepts only SAVE, primitives,
			// string, object, ArrayList, and arrays or List<> of those. Any new field added to
			// SAVE must use one of these types, or every later load will throw.
			formatter.Serialize (stream, data);
			stream.Close ();
		}

	}

    //only lets the save data types be read back from the save file
    private sealed class SaveBinder : SerializationBinder
    {
        /// <summary>
        /// The formatter calls this for each type name it meets in the stream. The name is resolved
        /// against its assembly, and a name that does not resolve or fails IsAllowed raises
        /// SerializationException, which aborts Deserialize in LoadGame.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // This overload of Type.GetType returns null for an unknown name rather than throwing,
            // which the null test on the next line relies on.
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected type in save file: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Checks a type recursively. For List&lt;float&gt;, the generic-list branch passes and the
        /// recursion tests float, which is primitive, so the result is true. For float[][], it
        /// unwraps twice to float and returns true. For List&lt;Vector3&gt;, Vector3 is neither
        /// primitive nor listed, so the result is false.
        /// </summary>
        private static bool IsAllowed(System.Type type)
        {
            if (type == typeof(SAVE) || type.IsPrimitive || type == typeof(string) || type == typeof(object) || type == typeof(ArrayList))
            {
                return true;
            }
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsAllowed(type.GetGenericArguments()[0]);
            }
            return false;
        }
    }

    /// <summary>
    /// Builds a fresh SAVE from the live scene and static state and returns it without touching the
    /// disk; SaveGame is the caller that writes it.
    /// </summary>
    public SAVE SavingGame()
    {
        SAVE play_data = new SAVE();
        

        // For each k among the first 104 cards, save_card[k], the three position lists,
        // save_tag[k] and save_rotation[k] all describe the same card, and LoadGame reads them
        // back by that same k. Insert at k appends, because each list already holds exactly k
        // entries at that point.
        for (int k = 0; k < 104; k++)
        {
            // The child's name, not the card's own name, is the lookup key. LoadGame finds that
            // child by name and moves its parent.
            play_data.save_card.Insert(k, obj.card_array_tmp_first[k].transform.GetChild(0).name);   //saves all the cards in order of their index.
            Vector3 pos = obj.card_array_tmp_first[k].transform.position;
            play_data.save_positionx.Insert(k, pos.x);
            play_data.save_positiony.Insert(k, pos.y);
            play_data.save_positionz.Insert(k, pos.z);
            play_data.save_tag.Insert(k, obj.card_array_tmp_first[k].tag); //if the card was black or red

            //sets bool value to true or false for the saving of rotation of the cards, because rotation cannot be saved using binary formatter in C#.
            if ((obj.card_array_tmp_first[k].transform.rotation.eulerAngles.y < -5 || obj.card_array_tmp_first[k].transform.rotation.eulerAngles.y >= 5))
            {
                play_data.save_rotation.Insert(k, true);
            }
            else
            {
                play_data.save_rotation.Insert(k, false);
            }
           

        }
        // Every list is emptied before it is filled below with Add, so each one holds exactly the
        // entries of this snapshot, in source order.
        play_data.save_table1.Clear();
        play_data.save_table2.Clear();
        play_data.save_table3.Clear();
        play_data.save_table4.Clear();
        play_data.save_table5.Clear();
        play_data.save_table6.Clear();
        play_data.save_table7.Clear();
        play_data.save_table8.Clear();
        play_data.save_table9.Clear();
        play_data.save_table10.Clear();
        play_data.save_stock.Clear();
        play_data.save_found1.Clear();
        play_data.save_found2.Clear();
        play_data.save_found3.Clear();
        play_data.save_found4.Clear();
        play_data.save_found5.Clear();
        play_data.save_found6.Clear();
        play_data.save_found7.Clear();
        play_data.save_found8.Clear();
        play_data.save_hint.Clear();

        //list is cleared here so that the new set of arraylist is not added on undo or addcomponent of card.
        play_data.save_undocard.Clear();
        play_data.save_undopositionx.Clear();
        play_data.save_undopositiony.Clear();
        play_data.save_undopositionz.Clear();
        play_data.save_undolistflag.Clear();
        play_data.save_undoremoveflag.Clear();
        play_data.save_undolistindex.Clear();
        play_data.save_undolistindex1.Clear();
        play_data.save_undotemppos.Clear();
        play_data.save_undof1.Clear();
        play_data.save_undof2.Clear();
        play_data.save_undof3.Clear();
        play_data.save_undof4.Clear();
        play_data.save_undof5.Clear();
        play_data.save_undof6.Clear();
        play_data.save_undof7.Clear();
        play_data.save_undof8.Clear();

        // _array_1 to _array_10 go, in order, into save_table1 to save_table10. LoadGame turns
        // these back into obj.table1 to obj.table10 with the same element order.
        foreach (string a in obj11._array_1)                    //insert all the arraylist values in save_table arraylist in C#
        {
            play_data.save_table1.Add(a);

        }
        foreach (string a in obj11._array_2)
        {
            play_data.save_table2.Add(a);

        }
        foreach (string a in obj11._array_3)
        {
            play_data.save_table3.Add(a);

        }
        foreach (string a in obj11._array_4)
        {
            play_data.save_table4.Add(a);

        }
        foreach (string a in obj11._array_5)
        {
            play_data.save_table5.Add(a);

        }
        foreach (string a in obj11._array_6)
        {
            play_data.save_table6.Add(a);

        }
        foreach (string a in obj11._array_7)
        {
            play_data.save_table7.Add(a);

        }
        foreach (string a in obj11._array_8)
        {
            play_data.save_table8.Add(a);

        }
        foreach (string a in obj11._array_9)
        {
            play_data.save_table9.Add(a);

        }
        foreach (string a in obj11._array_10)
        {
            play_data.save_table10.Add(a);
           

        }

        // _array_11 becomes save_stock, which LoadGame rebuilds as obj.stock with colliders
        // enabled.
        foreach (string a in obj11._array_11)               //insert all the arraylist values in save_stock arraylist in C#
        {
            play_data.save_stock.Add(a);

        }


        // _array_12 to _array_19 go into save_found1 to save_found8, which LoadGame restores into
        // the static lists gameplay.found1 to gameplay.found8.
        foreach (string a in obj11._array_12)
        {
            play_data.save_found1.Add(a);
            
        }

        foreach (string a in obj11._array_13)
        {
            play_data.save_found2.Add(a);
            

        }

        foreach (string a in obj11._array_14)
        {
            play_data.save_found3.Add(a);

        }

        foreach (string a in obj11._array_15)
        {
            play_data.save_found4.Add(a);

        }

        foreach (string a in obj11._array_16)
        {
            play_data.save_found5.Add(a);


        }
        foreach (string a in obj11._array_17)
        {
            play_data.save_found6.Add(a);

        }
        foreach (string a in obj11._array_18)
        {
            play_data.save_found7.Add(a);

        }
        foreach (string a in obj11._array_19)
        {
            play_data.save_found8.Add(a);

        }

        //for hint function when game is resumed.
        foreach (string a in obj11._array_20)
        {
            // _array_20 becomes save_hint, rebuilt in LoadGame as remainingcards.for_hint.
            play_data.save_hint.Add(a);

        }

        //x & f values stored in save_f and save_x
        play_data.save_f1 = gameplay.f1;
        // These are plain static values copied into the snapshot. LoadGame assigns them back in
        // the same pairs, so a counter added here must also be added there.
        play_data.save_f2 = gameplay.f2;
        play_data.save_f3 = gameplay.f3;
        play_data.save_f4 = gameplay.f4;
        play_data.save_f5 = gameplay.f5;
        play_data.save_f6 = gameplay.f6;
        play_data.save_f7 = gameplay.f7;
        play_data.save_f8 = gameplay.f8;

        play_data.save_x1 = gameplay.x1;
        play_data.save_x2 = gameplay.x2;
        play_data.save_x3 = gameplay.x3;
        play_data.save_x4 = gameplay.x4;
        play_data.save_x5 = gameplay.x5;
        play_data.save_x6 = gameplay.x6;
        play_data.save_x7 = gameplay.x7;
        play_data.save_x8 = gameplay.x8;

        // Restored into remainingcards.p by LoadGame.
        play_data.save_p = remainingcards.p;

        //for time 
        play_data.save_sec = time.sec;
        // Restored into time.sec, time.min and time.hr in the same order by LoadGame.
        play_data.save_min = time.min;
        play_data.save_hr = time.hr;

        //for move and score
        play_data.save_move = time.move_var;
        // Move count and score are restored to time.move_var and time.score_var.
        play_data.save_score = time.score_var;


        // for saving undo function values such as card transform, tag, f and x.
        foreach (string a in obj11._array_21)
        {
            // Entry k of _array_21 names the card for undo step k. LoadGame writes step k into
            // undo.undo_array[k + 1], leaving slot 0 for the fixed values it sets itself.
            play_data.save_undocard.Add(a);

        }
        
        foreach (Vector3 a in obj11._array_22)
        {
            // Each Vector3 is split into three floats at the same index, because the load-side
            // binder accepts primitives but not Vector3. LoadGame rebuilds the vector from
            // save_undopositionx[k], save_undopositiony[k] and save_undopositionz[k].
            Vector3 temp = a;
            play_data.save_undopositionx.Add(temp.x);
            play_data.save_undopositiony.Add(temp.y);
            play_data.save_undopositionz.Add(temp.z);

        }

        // _array_23 to _array_35 fill the flag, index, temp-position and f_var lists. LoadGame
        // reads every one of them with the index k up to save_undocard.Count, so each must have at
        // least as many entries as _array_21.
        foreach (int a in obj11._array_23)
        {
            play_data.save_undolistflag.Add(a);

        }
        foreach (int a in obj11._array_24)
        {
            play_data.save_undoremoveflag.Add(a);

        }
        foreach (int a in obj11._array_25)
        {
            play_data.save_undolistindex.Add(a);

        }
        foreach (int a in obj11._array_26)
        {
            play_data.save_undolistindex1.Add(a);

        }
        foreach (int a in obj11._array_27)
        {
            play_data.save_undotemppos.Add(a);

        }
        foreach (int a in obj11._array_28)
        {
            play_data.save_undof1.Add(a);

        }
        foreach (int a in obj11._array_29)
        {
            play_data.save_undof2.Add(a);

        }
        foreach (int a in obj11._array_30)
        {
            play_data.save_undof3.Add(a);

        }
        foreach (int a in obj11._array_31)
        {
            play_data.save_undof4.Add(a);

        }
        foreach (int a in obj11._array_32)
        {
            play_data.save_undof5.Add(a);

        }
        foreach (int a in obj11._array_33)
        {
            play_data.save_undof6.Add(a);

        }
        foreach (int a in obj11._array_34)
        {
            play_data.save_undof7.Add(a);

        }
        foreach (int a in obj11._array_35)
        {
            play_data.save_undof8.Add(a);

        }
        foreach (int a in obj11._array_36)
        {
            // _array_36 to _array_43 fill save_undox1 to save_undox8, read back into x_var1 to
            // x_var8 of the same undo slot.
            play_data.save_undox1.Add(a);

        }
        foreach (int a in obj11._array_37)
        {
            play_data.save_undox2.Add(a);

        }
        foreach (int a in obj11._array_38)
        {
            play_data.save_undox3.Add(a);

        }
        foreach (int a in obj11._array_39)
        {
            play_data.save_undox4.Add(a);

        }
        foreach (int a in obj11._array_40)
        {
            play_data.save_undox5.Add(a);

        }
        foreach (int a in obj11._array_41)
        {
            play_data.save_undox6.Add(a);

        }
        foreach (int a in obj11._array_42)
        {
            play_data.save_undox7.Add(a);

        }
        foreach (int a in obj11._array_43)
        {
            play_data.save_undox8.Add(a);

        }
        // The undo counter itself is restored into undo.undo_var after the undo array has been
        // rebuilt.
        play_data.save_undovariable = undo.undo_var;
        
        foreach(GameObject a in obj.playing_cards)
        {
            // Both lists are stored by child name and rebuilt, in the same order, at the end of
            // LoadGame.
            play_data.save_replay_playingcard.Add(a.transform.GetChild(0).gameObject.name);
        }
        foreach(GameObject a in obj.remain_cards)
        {
            play_data.save_replay_remaincard.Add(a.transform.GetChild(0).gameObject.name);
        }
        //finally returns play_data
        return play_data;

    }

    /// <summary>
    /// When no save file exists, restoration is skipped and only collider1_on runs. Otherwise the
    /// file is deserialized, and cards, table piles, stock, foundations, hint list, counters, undo
    /// slots and the two card lists are restored in that order. An exception from Deserialize or
    /// the cast leaves this method before collider1_on is called.
    /// </summary>
    public void LoadGame()
    {

        if (File.Exists(Application.persistentDataPath + "/gamesave.save"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder must be set before Deserialize, so every type named in the file is
            // checked while the object graph is being built.
            formatter.Binder = new SaveBinder();
            FileStream stream = File.Open(Application.persistentDataPath + "/gamesave.save", FileMode.Open);
            // The cast fails unless the root object in the file is a SAVE. The file is closed
            // even when Deserialize or the cast throws.
            SAVE data;
            try
            {
                data = (SAVE)formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }

            // Each card list is read for indexes 0 to 103, so a file holding fewer entries throws
            // ArgumentOutOfRangeException here.
            for (int k = 0; k < 104; k++)       //for cards in its positions and tags
            {

                Vector3 pos = new Vector3(data.save_positionx[k], data.save_positiony[k], data.save_positionz[k]);
                // The "" + turns the stored entry into the string Find expects. Find only searches
                // active objects and returns null when no name matches. The position and tag go on
                // the parent, which is the card object that SavingGame read them from.
                GameObject.Find("" + data.save_card[k]).transform.parent.transform.position = pos;  //for positioning
                GameObject.Find("" + data.save_card[k]).transform.parent.tag = data.save_tag[k];    //for tags

                // Only two orientations come back from a save: true sets the constructed
                // quaternion and false sets identity, whatever exact angle the card had when
                // saved.
                if (data.save_rotation[k] == true)                      //rotation of cards if which are face up are saved in binary format
                {
                    GameObject.Find("" + data.save_card[k]).transform.parent.transform.rotation = new Quaternion(0, 180, 0, 0);

                }
                else if (data.save_rotation[k] == false)
                {
                    GameObject.Find("" + data.save_card[k]).transform.parent.transform.rotation = Quaternion.identity;
                }
        }
            
            //beginning of game play piles table1 to table10 and stock are fetched from the save file
            if (data.save_table1.Count != 0)                //if the pile is not empty 
            {
                obj.table1.Clear();                         //copies the list from save_table1

                for (int k = 0; k < data.save_table1.Count; k++)
                {

                    obj.table1.Add(GameObject.Find("" + data.save_table1[k]).transform.parent.gameObject);
                    // The collider switched off belongs to the named child object, not to the
                    // parent card that was added to the list.
                    GameObject.Find("" + data.save_table1[k]).GetComponent<BoxCollider2D>().enabled = false;  //all trigger and cards which are in plays positions are turned off moving upon loading.

                }
            }
            else {
                obj.table1.Clear();                         //if the pile is empty then it is cleared.
            }

            // table2 to table10 repeat the table1 pattern: clear, refill with parents found by
            // child name, and disable each child's BoxCollider2D.
            if (data.save_table2.Count != 0)
            {
                obj.table2.Clear();

                for (int k = 0; k < data.save_table2.Count; k++)
                {

                    obj.table2.Add(GameObject.Find("" + data.save_table2[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table2[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table2.Clear();
            }

            if (data.save_table3.Count != 0)
            {
                obj.table3.Clear();

                for (int k = 0; k < data.save_table3.Count; k++)
                {

                    obj.table3.Add(GameObject.Find("" + data.save_table3[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table3[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table3.Clear();
            }


            if (data.save_table4.Count != 0)
            {
                obj.table4.Clear();

                for (int k = 0; k < data.save_table4.Count; k++)
                {

                    obj.table4.Add(GameObject.Find("" + data.save_table4[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table4[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table4.Clear();
            }

            if (data.save_table5.Count != 0)
            {
                obj.table5.Clear();

                for (int k = 0; k < data.save_table5.Count; k++)
                {

                    obj.table5.Add(GameObject.Find("" + data.save_table5[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table5[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table5.Clear();
            }

            if (data.save_table6.Count != 0)
            {
                obj.table6.Clear();

                for (int k = 0; k < data.save_table6.Count; k++)
                {

                    obj.table6.Add(GameObject.Find("" + data.save_table6[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table6[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table6.Clear();
            }

            if (data.save_table7.Count != 0)
            {
                obj.table7.Clear();

                for (int k = 0; k < data.save_table7.Count; k++)
                {

                    obj.table7.Add(GameObject.Find("" + data.save_table7[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table7[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table7.Clear();
            }

            if (data.save_table8.Count != 0)
            {
                obj.table8.Clear();

                for (int k = 0; k < data.save_table8.Count; k++)
                {

                    obj.table8.Add(GameObject.Find("" + data.save_table8[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table8[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table8.Clear();
            }

            if (data.save_table9.Count != 0)
            {
                obj.table9.Clear();

                for (int k = 0; k < data.save_table9.Count; k++)
                {

                    obj.table9.Add(GameObject.Find("" + data.save_table9[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table9[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table9.Clear();
            }

            if (data.save_table10.Count != 0)
            {
                obj.table10.Clear();

                for (int k = 0; k < data.save_table10.Count; k++)
                {

                    obj.table10.Add(GameObject.Find("" + data.save_table10[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_table10[k]).GetComponent<BoxCollider2D>().enabled = false;

                }
            }
            else
            {
                obj.table10.Clear();
            }

            if (data.save_stock.Count != 0)                         //works if stock is not empty
            {
                obj.stock.Clear();

                for (int k = 0; k < data.save_stock.Count; k++)
                {

                    obj.stock.Add(GameObject.Find("" + data.save_stock[k]).transform.parent.gameObject);
                    // Stock cards are the only pile whose child colliders are enabled on load,
                    // while table cards have theirs disabled.
                    GameObject.Find("" + data.save_stock[k]).GetComponent<BoxCollider2D>().enabled = true;     //the only collider turned on

                }
            }
            else
            {
                obj.stock.Clear();                              //if stock is empty then stock array is cleared 
            }

            //found functions fetching
            if (data.save_found1.Count != 0)            //if found1 is not empty
            {
                // Foundation lists are static on gameplay rather than fields of obj. Besides the
                // named child's collider, the collider on the parent's child at index 1 is also
                // disabled, so each card must have at least two children or GetChild throws.
                gameplay.found1.Clear();

                for (int k = 0; k < data.save_found1.Count; k++)
                {
                    gameplay.found1.Add(GameObject.Find("" + data.save_found1[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found1[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found1[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found1.Clear();                    //if empty clears
            }


            // found2 to found8 follow the same steps as found1, each with its own saved list.
            if (data.save_found2.Count != 0)
            {
                gameplay.found2.Clear();

                for (int k = 0; k < data.save_found2.Count; k++)
                {
                    gameplay.found2.Add(GameObject.Find("" + data.save_found2[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found2[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found2[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found2.Clear();
            }
            if (data.save_found3.Count != 0)
            {
                gameplay.found3.Clear();

                for (int k = 0; k < data.save_found3.Count; k++)
                {
                    gameplay.found3.Add(GameObject.Find("" + data.save_found3[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found3[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found3[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found3.Clear();
            }
            if (data.save_found4.Count != 0)
            {
                gameplay.found4.Clear();

                for (int k = 0; k < data.save_found4.Count; k++)
                {
                    gameplay.found4.Add(GameObject.Find("" + data.save_found4[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found4[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found4[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found4.Clear();
            }
            if (data.save_found5.Count != 0)
            {
                gameplay.found5.Clear();

                for (int k = 0; k < data.save_found5.Count; k++)
                {
                    gameplay.found5.Add(GameObject.Find("" + data.save_found5[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found5[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found5[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found5.Clear();
            }
            if (data.save_found6.Count != 0)
            {
                gameplay.found6.Clear();

                for (int k = 0; k < data.save_found6.Count; k++)
                {
                    gameplay.found6.Add(GameObject.Find("" + data.save_found6[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found6[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found6[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found6.Clear();
            }
            if (data.save_found7.Count != 0)
            {
                gameplay.found7.Clear();

                for (int k = 0; k < data.save_found7.Count; k++)
                {
                    gameplay.found7.Add(GameObject.Find("" + data.save_found7[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found7[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found7[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found7.Clear();
            }
            if (data.save_found8.Count != 0)
            {
                gameplay.found8.Clear();

                for (int k = 0; k < data.save_found8.Count; k++)
                {
                    gameplay.found8.Add(GameObject.Find("" + data.save_found8[k]).transform.parent.gameObject);
                    GameObject.Find("" + data.save_found8[k]).GetComponent<BoxCollider2D>().enabled = false;
                    GameObject.Find("" + data.save_found8[k]).transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameplay.found8.Clear();
            }

            //save_hint fetching for hint function in game
            if (data.save_hint.Count != 0)
            {
                // The hint list is rebuilt from parents found by name, with no collider changes.
                remainingcards.for_hint.Clear();

                for (int k = 0; k < data.save_hint.Count; k++)
                {
                    remainingcards.for_hint.Add(GameObject.Find("" + data.save_hint[k]).transform.parent.gameObject);


                }
            }
            else
            {
                remainingcards.for_hint.Clear();
            }

            //save_f and save_x retrieve
            gameplay.f1 = data.save_f1;
            // Restores the eight f values and then the eight x values saved in SavingGame, pairing
            // save_fN with gameplay.fN and save_xN with gameplay.xN.
            gameplay.f2 = data.save_f2;
            gameplay.f3 = data.save_f3;
            gameplay.f4 = data.save_f4;
            gameplay.f5 = data.save_f5;
            gameplay.f6 = data.save_f6;
            gameplay.f7 = data.save_f7;
            gameplay.f8 = data.save_f8;
            

            gameplay.x1 = data.save_x1;
            gameplay.x2 = data.save_x2;
            gameplay.x3 = data.save_x3;
            gameplay.x4 = data.save_x4;
            gameplay.x5 = data.save_x5;
            gameplay.x6 = data.save_x6;
            gameplay.x7 = data.save_x7;
            gameplay.x8 = data.save_x8;

            // Scalar values are copied back directly, with no range checks.
            remainingcards.p = data.save_p;

            //time fetch for clock in game
            time.sec = data.save_sec;
            time.min = data.save_min;
            time.hr = data.save_hr;

            //for move and score fetched for display
            time.move_var = data.save_move;
            time.score_var = data.save_score;



            //insert the card into undo array.
            for (int k = 0; k < data.save_undocard.Count; k++)
            {
                // Saved entry k fills slot k + 1. For example, three saved entries fill slots 1, 2
                // and 3. undo.undo_array must therefore be longer than save_undocard.Count, and
                // slots past the saved count keep their earlier contents.
                undo.undo_array[k + 1].cards = GameObject.Find("" + data.save_undocard[k]).transform.parent.gameObject;
                // The position is rebuilt from the three float lists written at the same index in
                // SavingGame.
                Vector3 pos = new Vector3(data.save_undopositionx[k], data.save_undopositiony[k], data.save_undopositionz[k]);
                undo.undo_array[k + 1].cards_pos = pos;
                undo.undo_array[k + 1].list_flag = data.save_undolistflag[k];
                undo.undo_array[k + 1].remove_flag = data.save_undoremoveflag[k];
                undo.undo_array[k + 1].list_index = data.save_undolistindex[k];
                undo.undo_array[k + 1].list_index_1 = data.save_undolistindex1[k];
                undo.undo_array[k + 1].temp_pos_var = data.save_undotemppos[k];
                undo.undo_array[k + 1].f_var1 = data.save_undof1[k];
                undo.undo_array[k + 1].f_var2 = data.save_undof2[k];
                undo.undo_array[k + 1].f_var3 = data.save_undof3[k];
                undo.undo_array[k + 1].f_var4 = data.save_undof4[k];
                undo.undo_array[k + 1].f_var5 = data.save_undof5[k];
                undo.undo_array[k + 1].f_var6 = data.save_undof6[k];
                undo.undo_array[k + 1].f_var7 = data.save_undof7[k];
                undo.undo_array[k + 1].f_var8 = data.save_undof8[k];
                undo.undo_array[k + 1].x_var1 = data.save_undox1[k];
                undo.undo_array[k + 1].x_var2 = data.save_undox2[k];
                undo.undo_array[k + 1].x_var3 = data.save_undox3[k];
                undo.undo_array[k + 1].x_var4 = data.save_undox4[k];
                undo.undo_array[k + 1].x_var5 = data.save_undox5[k];
                undo.undo_array[k + 1].x_var6 = data.save_undox6[k];
                undo.undo_array[k + 1].x_var7 = data.save_undox7[k];
                undo.undo_array[k + 1].x_var8 = data.save_undox8[k];

            }
            //inital value for undo stored manually, because this value was not assigned in gameplay script when saved.
            undo.undo_array[0].f_var1 = 1;
            // Only f_var1 to f_var8 of slot 0 are set here. The card, position, flags, indexes and
            // x values of slot 0 keep whatever they held before loading.
            undo.undo_array[0].f_var2 = 14;
            undo.undo_array[0].f_var3 = 27;
            undo.undo_array[0].f_var4 = 40;
            undo.undo_array[0].f_var5 = 1;
            undo.undo_array[0].f_var6 = 14;
            undo.undo_array[0].f_var7 = 27;
            undo.undo_array[0].f_var8 = 40;

            //undo variable fetched
            undo.undo_var = data.save_undovariable;
            // Both lists are emptied and then refilled in saved order with parent cards found by
            // child name, mirroring the foreach loops at the end of SavingGame.
            obj.playing_cards.Clear();
            obj.remain_cards.Clear();

            for(int k = 0; k < data.save_replay_playingcard.Count; k++)
            {
                obj.playing_cards.Add(GameObject.Find("" + data.save_replay_playingcard[k]).transform.parent.gameObject);

            }

            for(int k = 0; k < data.save_replay_remaincard.Count; k++)
            {
                obj.remain_cards.Add(GameObject.Find("" + data.save_replay_remaincard[k]).transform.parent.gameObject);
            }



        }
        // Runs whether or not a save file was found, but not when Deserialize or a lookup above
        // throws.
        obj1.collider1_on();                        //turns the gamepiles collider on
    }
}
