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
        int n = face(card);
        if (card.tag == "spade")
            return pile(card, n, ref gameplay.f1, 14, ref gameplay.x1, gameplay.foundation_position, gameplay.found1, 0)
                || pile(card, n, ref gameplay.f5, 14, ref gameplay.x5, gameplay.foundation_position4, gameplay.found5, 4);
        if (card.tag == "heart")
            return pile(card, n, ref gameplay.f2, 27, ref gameplay.x2, gameplay.foundation_position1, gameplay.found2, 1)
                || pile(card, n, ref gameplay.f6, 27, ref gameplay.x6, gameplay.foundation_position5, gameplay.found6, 5);
        if (card.tag == "club")
            return pile(card, n, ref gameplay.f3, 40, ref gameplay.x3, gameplay.foundation_position2, gameplay.found3, 2)
                || pile(card, n, ref gameplay.f7, 40, ref gameplay.x7, gameplay.foundation_position6, gameplay.found7, 6);
        return pile(card, n, ref gameplay.f4, 53, ref gameplay.x4, gameplay.foundation_position3, gameplay.found4, 3)
            || pile(card, n, ref gameplay.f8, 53, ref gameplay.x8, gameplay.foundation_position7, gameplay.found8, 7);
    }

    // f is the face the pile takes next, x its depth slot.
    bool pile(GameObject card, int n, ref int f, int end, ref int x, float[] depth, List<GameObject> found, int index)
    {
        if (n != f || f >= end)
            return false;
        gameplay.found_pos[index].z = depth[x];
        x++;
        found.Add(card);
        f++;
        time.move_var++;
        time.score_var += 50;
        _audio.AudioClipPlay(_audio.foundation_sound);
        card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
        card.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        LeanTween.move(card, gameplay.found_pos[index], 0.2f);
        return true;
    }
}
