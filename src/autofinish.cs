using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finishes a game that only needs moves: once the stock and waste are empty and every column runs
/// down by one in a single suit, the column tops go to their foundations one by one, then the win
/// runs. block is the input lock that the other scripts check; no_finish keeps it from starting
/// twice.
/// </summary>
public class autofinish : MonoBehaviour
{
    public static int block = 0;
    public static int no_finish = 0;
    public cardgen obj;
    public win_script obj14;
    public audio_manager _audio;
    bool finishing;

    public void auto_finish()
    {
        if (no_finish == 1 || obj.stock.Count != 0)
            return;
        int cards = 0;
        foreach (List<GameObject> column in columns())
        {
            for (int i = 1; i < column.Count; i++)
            {
                // Face names run 1 to 52 in suit blocks, so the same tag and a name one lower is
                // the next card down in that suit.
                if (column[i].tag != column[i - 1].tag || face(column[i]) != face(column[i - 1]) - 1)
                    return;
            }
            cards += column.Count;
        }
        if (cards == 0)
            return;
        block = 1;
        no_finish = 1;
        finishing = true;
        StartCoroutine(finish());
    }

    public void closingof()
    {
        if (finishing)
        {
            StopAllCoroutines();
            finishing = false;
            block = 0;
        }
    }

    List<GameObject>[] columns()
    {
        return new List<GameObject>[] { obj.table1, obj.table2, obj.table3, obj.table4, obj.table5,
            obj.table6, obj.table7, obj.table8, obj.table9, obj.table10 };
    }

    int face(GameObject card)
    {
        return int.Parse(card.transform.GetChild(1).name);
    }

    IEnumerator finish()
    {
        bool played = true;
        while (played)
        {
            played = false;
            foreach (List<GameObject> column in columns())
            {
                // Loading a save releases block once more, so it is set again for every card.
                block = 1;
                if (column.Count != 0 && to_foundation(column[column.Count - 1]))
                {
                    column.RemoveAt(column.Count - 1);
                    played = true;
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        finishing = false;
        block = 0;
        obj14.win();
    }

    // The same order and bookkeeping as a tap to a foundation in gameplay.
    bool to_foundation(GameObject card)
    {
        string name = "" + face(card);
        if (card.tag == "spade" && name == "" + gameplay.f1 && gameplay.f1 < 14)
        {
            gameplay.found_pos[0].z = gameplay.foundation_position[gameplay.x1];
            gameplay.x1++;
            gameplay.found1.Add(card);
            gameplay.f1++;
            place(card, 0);
        }
        else if (card.tag == "spade" && name == "" + gameplay.f5 && gameplay.f5 < 14)
        {
            gameplay.found_pos[4].z = gameplay.foundation_position4[gameplay.x5];
            gameplay.x5++;
            gameplay.found5.Add(card);
            gameplay.f5++;
            place(card, 4);
        }
        else if (card.tag == "heart" && name == "" + gameplay.f2 && gameplay.f2 < 27)
        {
            gameplay.found_pos[1].z = gameplay.foundation_position1[gameplay.x2];
            gameplay.x2++;
            gameplay.found2.Add(card);
            gameplay.f2++;
            place(card, 1);
        }
        else if (card.tag == "heart" && name == "" + gameplay.f6 && gameplay.f6 < 27)
        {
            gameplay.found_pos[5].z = gameplay.foundation_position5[gameplay.x6];
            gameplay.x6++;
            gameplay.found6.Add(card);
            gameplay.f6++;
            place(card, 5);
        }
        else if (card.tag == "club" && name == "" + gameplay.f3 && gameplay.f3 < 40)
        {
            gameplay.found_pos[2].z = gameplay.foundation_position2[gameplay.x3];
            gameplay.x3++;
            gameplay.found3.Add(card);
            gameplay.f3++;
            place(card, 2);
        }
        else if (card.tag == "club" && name == "" + gameplay.f7 && gameplay.f7 < 40)
        {
            gameplay.found_pos[6].z = gameplay.foundation_position6[gameplay.x7];
            gameplay.x7++;
            gameplay.found7.Add(card);
            gameplay.f7++;
            place(card, 6);
        }
        else if (card.tag == "diamond" && name == "" + gameplay.f4 && gameplay.f4 < 53)
        {
            gameplay.found_pos[3].z = gameplay.foundation_position3[gameplay.x4];
            gameplay.x4++;
            gameplay.found4.Add(card);
            gameplay.f4++;
            place(card, 3);
        }
        else if (card.tag == "diamond" && name == "" + gameplay.f8 && gameplay.f8 < 53)
        {
            gameplay.found_pos[7].z = gameplay.foundation_position7[gameplay.x8];
            gameplay.x8++;
            gameplay.found8.Add(card);
            gameplay.f8++;
            place(card, 7);
        }
        else
            return false;
        return true;
    }

    void place(GameObject card, int pile)
    {
        time.move_var++;
        time.score_var += 50;
        _audio.AudioClipPlay(_audio.foundation_sound);
        card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
        card.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        LeanTween.move(card, gameplay.found_pos[pile], 0.2f);
    }
}
