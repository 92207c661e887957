using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every column above the "bound" object. A column whose cards at the normal 0.45 step
/// would reach below it is closed up evenly, and one that fits again gets the normal step back.
/// Only the y of a card changes.
/// </summary>
public class shrink : MonoBehaviour
{
    public cardgen obj;

    public void shrinking()
    {
        arrange(obj.table1, 0);
        arrange(obj.table2, 1);
        arrange(obj.table3, 2);
        arrange(obj.table4, 3);
        arrange(obj.table5, 4);
        arrange(obj.table6, 5);
        arrange(obj.table7, 6);
        arrange(obj.table8, 7);
        arrange(obj.table9, 8);
        arrange(obj.table10, 9);
    }

    public void arrange_shrink()
    {
        arrange(obj.table10, 9);
    }

    void arrange(List<GameObject> column, int index)
    {
        if (column.Count == 0)
            return;
        // The first card sits on its table marker; each later card one step lower.
        float top = obj.table[index].transform.position.y;
        float bound = GameObject.Find("bound").transform.position.y;
        float step = 0.45f;
        // For example, 14 cards from y 3.6 would end at -2.25; with the bound at -1.8 the step
        // becomes 5.4 / 14, and the last card rests one step above the bound.
        if (top - step * (column.Count - 1) < bound)
            step = (top - bound) / column.Count;
        for (int i = 0; i < column.Count; i++)
        {
            Vector3 p = column[i].transform.position;
            column[i].transform.position = new Vector3(p.x, top - step * i, p.z);
        }
    }
}
