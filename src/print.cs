/*
 * Logs the top entry of each of cardgen's ten lists, table1 to table10: its world position, the
 * list's number and the entry itself. An empty list logs a line reading "null" instead. print_fn
 * changes no state, and it reads the lists only through the obj reference.
 */
using UnityEngine;

public class print : MonoBehaviour
{

    /// <summary>
    /// The cardgen instance whose table lists are read; it must be assigned before print_fn runs.
    /// </summary>
    public cardgen obj;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// The last index, Count - 1, is taken as the top of each list; the Count check avoids reading
    /// index -1 on an empty list.
    /// </summary>
    public void print_fn()
    {
        if (obj.table1.Count != 0)
        {
            // Joins the position, the list's number and the element's string form into one log
            // line.
            print(obj.table1[obj.table1.Count - 1].transform.position + "      1    " + obj.table1[obj.table1.Count - 1] );
        }
        else
        {
            print("     1   =   null ");
        }

        if (obj.table2.Count != 0)
        {
            print(obj.table2[obj.table2.Count - 1].transform.position + "     2    " + obj.table2[obj.table2.Count - 1]);
        }
        else
        {
            print("     2   =   null ");
        }

        if (obj.table3.Count != 0)
        {
            print(obj.table3[obj.table3.Count - 1].transform.position + "     3    " + obj.table3[obj.table3.Count - 1]);
        }
        else
        {
            print("     3   =   null ");
        }

        if (obj.table4.Count != 0)
        {
            print(obj.table4[obj.table4.Count - 1].transform.position + "     4    " + obj.table4[obj.table4.Count - 1]);
        }
        else
        {
            print("     4   =   null ");
        }

        if (obj.table5.Count != 0)
        {
            print(obj.table5[obj.table5.Count - 1].transform.position + "     5    " + obj.table5[obj.table5.Count - 1]);
        }
        else
        {
            print("     5   =   null ");
        }

        if (obj.table6.Count != 0)
        {
            print(obj.table6[obj.table6.Count - 1].transform.position + "     6    " + obj.table6[obj.table6.Count - 1]);
        }
        else
        {
            print("     6   =   null ");
        }

        if (obj.table7.Count != 0)
        {
            print(obj.table7[obj.table7.Count - 1].transform.position + "     7    " + obj.table7[obj.table7.Count - 1]);
        }
        else
        {
            print("     7   =   null ");
        }

        if (obj.table8.Count != 0)
        {
            print(obj.table8[obj.table8.Count - 1].transform.position + "     8    " + obj.table8[obj.table8.Count - 1]);
        }
        else
        {
            print("     8   =   null ");
        }

        if (obj.table9.Count != 0)
        {
            print(obj.table9[obj.table9.Count - 1].transform.position + "     9    " + obj.table9[obj.table9.Count - 1]);
        }
        else
        {
            print("     9   =   null ");
        }

        if (obj.table10.Count != 0)
        {
            print(obj.table10[obj.table10.Count - 1].transform.position + "     10   " + obj.table10[obj.table10.Count - 1]);
        }
        else
        {
            print("     10   =   null ");
        }
     }

}
