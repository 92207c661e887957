/*
 * Plays a set of end-of-game celebration animations by moving real or cloned cards onto hidden
 * layout objects that are looked up by name, using LeanTween for the motion and coroutines or
 * repeating invokes for the timing. The smiley sequence runs winning_smili, then win_transform,
 * then rotation on the cards held in the static gameplay.found1 to found8 arrays and
 * obj.card_array_tmp_first. The star and rate sequences build star shapes from clones and record
 * them in delete or delete1. The butterfly, sword and ship sequences record what they spawn in
 * one. cancel destroys everything in one and resets the butterfly counters, while StopAll only
 * halts coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class winning_anim : MonoBehaviour {

    /// <summary>
    /// Template that the sword and ship sequences clone; every clone starts at this object's own
    /// position before it is tweened to its slot.
    /// </summary>
    public GameObject card;
    /// <summary>
    /// Source of the 104 entries in card_array_tmp_first used by the smiley sequence and of the img
    /// sprites, which butterfly_move reads up to index 48.
    /// </summary>
    public cardgen obj;
    /// <summary>
    /// Shown and tweened by ShipAnimation; cancel hides it and puts it back at (0, 6, 0).
    /// </summary>
    public GameObject Flag;
    public GameObject Ship;
    /// <summary>
    /// Supplies cardback1, cardback2, cardback3 and cardback5, the sprites ShipAnimation gives to
    /// each group of ship cards.
    /// </summary>
    public theme objects;
    /// <summary>
    /// Only indices 2 (rate sequence) and 3 (star sequence) are read, so the array needs at least
    /// four entries.
    /// </summary>
    public Sprite[] star;

    /// <summary>
    /// Cached once in Start; SwordAnimation reads children 0 to 25 of each sword, so each needs at
    /// least 26 pre-placed slots.
    /// </summary>
    private GameObject sword1;
    private GameObject sword2;

    /// <summary>
    /// Set by ship_animation on every call rather than in Start, so these groups only need to be
    /// active when the ship sequence begins.
    /// </summary>
    private GameObject mainblue;
    private GameObject mainred;
    private GameObject rail1;
    private GameObject rail2;
    private GameObject penta;
    private GameObject red3;
    private GameObject top;
    /// <summary>
    /// Overwritten by the butterfly coroutine on every 0.6-second flap cycle, so any values set in
    /// the Inspector do not last.
    /// </summary>
    public GameObject[] right;
    public GameObject[] left;
    public GameObject[] butter;

    /// <summary>
    /// Collects the star clones made by play, play_it and instantiate_star; this class only adds to
    /// it and never removes or destroys its entries.
    /// </summary>
    public List<GameObject> delete = new List<GameObject>();
    /// <summary>
    /// Holds the five "star (0)" clones made at the end of each play_it run; this class only adds
    /// to it.
    /// </summary>
    public List<GameObject> delete1 = new List<GameObject>();
    /// <summary>
    /// Everything cancel destroys: butterfly pairs, sword cards and ship cards. butterfly_move also
    /// re-targets every entry here, not just the butterflies.
    /// </summary>
    public List < GameObject > one  = new List<GameObject>();
    /// <summary>
    /// Counts the background stars placed by instantiate_star, from 0 up to 15; star_animation sets
    /// it back to 0.
    /// </summary>
    private int cancel_invoke;
    /// <summary>
    /// Ten control points for the spline the whole card parent follows near the end of the smiley
    /// sequence.
    /// </summary>
    private Vector3[] smili_pos = new Vector3[10];

    /// <summary>
    /// h is the sprite offset for the next butterfly pair, and count_inst counts butter_generate
    /// calls; cancel resets both to zero.
    /// </summary>
    private int h, count_inst;

    // Use this for initialization
    void Start () {
        // GameObject.Find only returns active objects, so both swords must be active when Start
        // runs or SwordAnimation will fail on these cached references.
        sword1 = GameObject.Find("sword1");
        sword2 = GameObject.Find("sword2");
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    //-------------------------------Smiley--------------------------------------------

    public void winning_smili()
    {
        // Points 1 to 5 circle around above point 0, and point 6 returns to point 0's exact
        // position. Points 7 to 9 then run left along y = -2.18 out to x = -11.47, so the cards
        // leave the view on that line.
        smili_pos[0] = new Vector3(0.35f, -2.18f,-4f);
        smili_pos[1] = new Vector3(-4.27f, -0.885f, -4f);
        smili_pos[2] = new Vector3(-4.27f, 3.525f, -4f);
        smili_pos[3] = new Vector3(0.35f, 4.82f, -4f);
        smili_pos[4] = new Vector3(4.97f, 3.525f, -4f);
        smili_pos[5] = new Vector3(4.97f, -0.885f, -4f);
        smili_pos[6] = new Vector3(0.35f, -2.18f, -4f);
        smili_pos[7] = new Vector3(-4.69f, -2.18f, -4f);
        smili_pos[8] = new Vector3(-7.47f, -2.18f, -4f);
        smili_pos[9] = new Vector3(-11.47f, -2.18f, -4f);

        // Turns on the first five children of "winning_animation"; rotation turns the same five
        // off at its end, so the layout objects used below must be among them.
        for (int a = 0; a < 5; a++) {
            GameObject.Find("winning_animation").transform.GetChild(a).gameObject.SetActive(true);
        }

        // Reparenting all 104 cards under "last_parent" lets the later scale, spline move and
        // spins on that single object carry every card together.
        for (int i = 0; i < 104; i++)
        {
            obj.card_array_tmp_first[i].transform.parent = GameObject.Find("last_parent").gameObject.transform;
        }
        StartCoroutine(win_transform());
    }

    /// <summary>
    /// Arranges the found cards into a face: 26 cards in the face ring, 24 in the mouth, 24 in the
    /// crown and 4 as eyes. Each pair of arrays (2/6, 4/8, 3/7, 1/5) is sent to the same slots, so
    /// two cards stack on each spot.
    /// </summary>
    IEnumerator win_transform()
    {
        // Rotation and scale snap to the slot right away, while position tweens over 0.05 s. The
        // wait at the end of each step staggers the cards so they arrive one slot at a time.
        for (int a = 0; a < 13; a++)
        {
            LeanTween.move(gameplay.found2[a], GameObject.Find("face").transform.GetChild(a).gameObject.transform.position, 0.05f);
            gameplay.found2[a].transform.rotation = GameObject.Find("face").transform.GetChild(a).gameObject.transform.rotation;
            gameplay.found2[a].transform.localScale = GameObject.Find("face").transform.GetChild(a).gameObject.transform.localScale;

            LeanTween.move(gameplay.found6[a], GameObject.Find("face").transform.GetChild(a).gameObject.transform.position, 0.05f);
            gameplay.found6[a].transform.rotation = GameObject.Find("face").transform.GetChild(a).gameObject.transform.rotation;
            gameplay.found6[a].transform.localScale = GameObject.Find("face").transform.GetChild(a).gameObject.transform.localScale;
            yield return new WaitForSeconds(0.05f);
        }

        // found4 and found8 fill face children 13 to 25, so "face" needs 26 children in a ring
        // that rotation later walks around.
        for (int a = 0; a < 13; a++)
        {
            LeanTween.move(gameplay.found4[a], GameObject.Find("face").transform.GetChild(a + 13).gameObject.transform.position, 0.05f);
            gameplay.found4[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13).gameObject.transform.rotation;
            gameplay.found4[a].transform.localScale = GameObject.Find("face").transform.GetChild(a + 13).gameObject.transform.localScale;

            LeanTween.move(gameplay.found8[a], GameObject.Find("face").transform.GetChild(a + 13).gameObject.transform.position, 0.05f);
            gameplay.found8[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13).gameObject.transform.rotation;
            gameplay.found8[a].transform.localScale = GameObject.Find("face").transform.GetChild(a + 13).gameObject.transform.localScale;
            yield return new WaitForSeconds(0.05f);
        }

        // Mouth cards only get position and scale here; their rotation is tweened in a later pass.
        for (int a = 0; a < 12; a++)
        {
            LeanTween.move(gameplay.found3[a], GameObject.Find("mouth").transform.GetChild(a).gameObject.transform.position, 0.05f);
            gameplay.found3[a].transform.localScale = GameObject.Find("mouth").transform.GetChild(a).gameObject.transform.localScale;

            LeanTween.move(gameplay.found7[a], GameObject.Find("mouth").transform.GetChild(a).gameObject.transform.position, 0.05f);
            gameplay.found7[a].transform.localScale = GameObject.Find("mouth").transform.GetChild(a).gameObject.transform.localScale;
            yield return new WaitForSeconds(0.05f);
        }

        // Index 12 of found1, found5, found3 and found7 is kept out of the crown and mouth loops,
        // which only go to 11, and these cards form the two eyes.
        LeanTween.move(gameplay.found1[12], GameObject.Find("eye").transform.GetChild(0).gameObject.transform.position, 0.05f);
        gameplay.found1[12].transform.rotation = GameObject.Find("eye").transform.GetChild(0).gameObject.transform.rotation;
        gameplay.found1[12].transform.localScale = GameObject.Find("eye").transform.GetChild(0).gameObject.transform.localScale;

        LeanTween.move(gameplay.found5[12], GameObject.Find("eye").transform.GetChild(0).gameObject.transform.position, 0.05f);
        gameplay.found5[12].transform.rotation = GameObject.Find("eye").transform.GetChild(0).gameObject.transform.rotation;
        gameplay.found5[12].transform.localScale = GameObject.Find("eye").transform.GetChild(0).gameObject.transform.localScale;
        yield return new WaitForSeconds(0.05f);

        LeanTween.move(gameplay.found3[12], GameObject.Find("eye").transform.GetChild(1).gameObject.transform.position, 0.05f);
        gameplay.found3[12].transform.rotation = GameObject.Find("eye").transform.GetChild(1).gameObject.transform.rotation;
        gameplay.found3[12].transform.localScale = GameObject.Find("eye").transform.GetChild(1).gameObject.transform.localScale;

        LeanTween.move(gameplay.found7[12], GameObject.Find("eye").transform.GetChild(1).gameObject.transform.position, 0.05f);
        gameplay.found7[12].transform.rotation = GameObject.Find("eye").transform.GetChild(1).gameObject.transform.rotation;
        gameplay.found7[12].transform.localScale = GameObject.Find("eye").transform.GetChild(1).gameObject.transform.localScale;
        yield return new WaitForSeconds(0.05f);

        // Crown cards move at 0.1 s per pair, twice as slow as the face cards, and take their slot
        // rotation in the next loop rather than here.
        for (int a = 0; a < 12; a++)
        {
            LeanTween.move(gameplay.found1[a], GameObject.Find("crown").transform.GetChild(a).gameObject.transform.position, 0.1f);
            gameplay.found1[a].transform.localScale = GameObject.Find("crown").transform.GetChild(a).gameObject.transform.localScale;

            LeanTween.move(gameplay.found5[a], GameObject.Find("crown").transform.GetChild(a).gameObject.transform.position, 0.1f);
            gameplay.found5[a].transform.localScale = GameObject.Find("crown").transform.GetChild(a).gameObject.transform.localScale;
            yield return new WaitForSeconds(0.1f);
        }

        // Crown rotations are applied in a separate pass after all crown cards have arrived, so
        // the crown forms flat first and then tilts card by card.
        for (int a = 0; a < 12; a++)
        {
            Vector3 ang = GameObject.Find("crown").transform.GetChild(a).gameObject.transform.rotation.eulerAngles;
            LeanTween.rotate(gameplay.found1[a], ang, 0.1f);
            LeanTween.rotate(gameplay.found5[a], ang, 0.1f);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.24f);

        for (int a = 0; a < 12; a++)
        {
            Vector3 ang = GameObject.Find("mouth").transform.GetChild(a).gameObject.transform.rotation.eulerAngles;
            LeanTween.rotate(gameplay.found3[a], ang, 0.1f);
            LeanTween.rotate(gameplay.found7[a], ang, 0.1f);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.24f);

        // The vector is the axis passed to rotateAround. Each eye card turns a full 360 degrees
        // over 1.5 s, and the equal wait lets the spin finish before rotation begins.
        Vector3 ang1 = new Vector3(-90, 0, 0);
        LeanTween.rotateAround(gameplay.found1[12], ang1, 360, 1.5f);
        LeanTween.rotateAround(gameplay.found5[12], ang1, 360, 1.5f);
        LeanTween.rotateAround(gameplay.found3[12], ang1, 360, 1.5f);
        LeanTween.rotateAround(gameplay.found7[12], ang1, 360, 1.5f);
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(rotation());
    }

    /// <summary>
    /// Animates the finished face. For 20 steps it flattens and re-tilts the crown and mouth,
    /// restarts the eye spins and shifts every face-ring card one slot further around the 26-slot
    /// ring. Afterwards it shrinks the card parent, sends it along the spline with five full turns,
    /// and then parks and resets every card.
    /// </summary>
    IEnumerator rotation()
    {
        // Twenty steps with one 0.1 s wait each, so the ring animation lasts about 2 s and card a
        // ends on slot (a + 20) mod 26.
        for (int k = 0; k < 20; ++k) {
            k %= 26;
            for(int a = 0; a < 12; a++)
            {
                // Crown cards go flat to (0, 0, 0) and mouth cards to (0, 0, 90) over 0.2 s. After
                // only 0.1 s the next loop starts tweening them back to their slot angles, which
                // gives a quick twitch.
                LeanTween.rotate(gameplay.found1[a], new Vector3(0, 0, 0), 0.2f);
                LeanTween.rotate(gameplay.found5[a], new Vector3(0, 0, 0), 0.2f);
                LeanTween.rotate(gameplay.found3[a], new Vector3(0, 0, 90), 0.2f);
                LeanTween.rotate(gameplay.found7[a], new Vector3(0, 0, 90), 0.2f);
            }
            yield return new WaitForSeconds(0.1f);

            for (int a = 0; a < 12; a++)
            {
                Vector3 ang = GameObject.Find("crown").transform.GetChild(a).gameObject.transform.rotation.eulerAngles;
                Vector3 ang1 = GameObject.Find("mouth").transform.GetChild(a).gameObject.transform.rotation.eulerAngles;
                LeanTween.rotate(gameplay.found1[a], ang, 0.2f);
                LeanTween.rotate(gameplay.found5[a], ang, 0.2f);
                LeanTween.rotate(gameplay.found3[a], ang1, 0.2f);
                LeanTween.rotate(gameplay.found7[a], ang1, 0.2f);      
            }
            // A new 1-second, 360-degree eye spin is started on every 0.1 s step.
            Vector3 ang3 = new Vector3(-90, 0, 0);
            LeanTween.rotateAround(gameplay.found1[12], ang3, 360, 1f);
            LeanTween.rotateAround(gameplay.found5[12], ang3, 360, 1f);
            LeanTween.rotateAround(gameplay.found3[12], ang3, 360, 1f);
            LeanTween.rotateAround(gameplay.found7[12], ang3, 360, 1f);

            // Slot index is a + 1 + k for found2/found6 and a + 14 + k for found4/found8, minus 26
            // once it passes 25. For example, with k = 5 and a = 8, found2 goes to child 14 and
            // found4 goes to 27 − 26 = 1. With k = 19 and a = 12, found2 goes to 32 − 26 = 6 and
            // found4 to 45 − 26 = 19.
            for (int a = 0; a < 13; a++)
            {
                // Neither index has passed the last slot (25), so both sets use unwrapped
                // positions.
                if ((a + 14 + k) <= 25)
                {
                    LeanTween.move(gameplay.found2[a], GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.position, 0.1f);
                    gameplay.found2[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found4[a], GameObject.Find("face").transform.GetChild(a + 13 + 1 + k).gameObject.transform.position, 0.1f);
                    gameplay.found4[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13 + 1 + k).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found6[a], GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.position, 0.1f);
                    gameplay.found6[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found8[a], GameObject.Find("face").transform.GetChild(a + 13 + 1 + k).gameObject.transform.position, 0.1f);
                    gameplay.found8[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13 + 1 + k).gameObject.transform.rotation;
                }
                else if ((a + 1 + k) <= 25)
                {
                    LeanTween.move(gameplay.found2[a], GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.position, 0.1f);
                    gameplay.found2[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found4[a], GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.position, 0.1f);
                    gameplay.found4[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found6[a], GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.position, 0.1f);
                    gameplay.found6[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 1 + k).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found8[a], GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.position, 0.1f);
                    gameplay.found8[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.rotation;
                }
                else if ((a + 1 + k) > 25)
                {
                    LeanTween.move(gameplay.found2[a], GameObject.Find("face").transform.GetChild(a + 1 + k - 26).gameObject.transform.position, 0.1f);
                    gameplay.found2[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 1 + k - 26).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found4[a], GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.position, 0.1f);
                    gameplay.found4[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found6[a], GameObject.Find("face").transform.GetChild(a + 1 + k - 26).gameObject.transform.position, 0.1f);
                    gameplay.found6[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 1 + k - 26).gameObject.transform.rotation;

                    LeanTween.move(gameplay.found8[a], GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.position, 0.1f);
                    gameplay.found8[a].transform.rotation = GameObject.Find("face").transform.GetChild(a + 13 + 1 + k - 26).gameObject.transform.rotation;
                }
            }
        }
        // One extra second, then the eyes snap back to their slot rotations so the repeated spins
        // leave no leftover tilt.
        yield return new WaitForSeconds(1f);
        gameplay.found3[12].transform.rotation = GameObject.Find("eye").transform.GetChild(1).gameObject.transform.rotation;
        gameplay.found7[12].transform.rotation = GameObject.Find("eye").transform.GetChild(1).gameObject.transform.rotation;
        gameplay.found1[12].transform.rotation = GameObject.Find("eye").transform.GetChild(0).gameObject.transform.rotation;
        gameplay.found5[12].transform.rotation = GameObject.Find("eye").transform.GetChild(0).gameObject.transform.rotation;

        // Halves the size of the whole card group over 0.4 s before it moves along the spline.
        LeanTween.scale(GameObject.Find("last_parent").gameObject, new Vector3(0.5f, 0.5f, 0.5f), 0.4f);

        // Crown cards are parked at (100, 100, 100) before the group moves, so only face, mouth
        // and eye cards travel along the path.
        for (int a = 0; a < 12; a++)
        {
            gameplay.found1[a].transform.position = new Vector3(100, 100, 100);
            gameplay.found5[a].transform.position = new Vector3(100, 100, 100);
        }
        yield return new WaitForSeconds(0.4f);
        // The 5 s spline matches five back-to-back 1 s full turns about the axis (0, 0, 90), so
        // the group keeps spinning for the whole path.
        LeanTween.moveSpline(GameObject.Find("last_parent").gameObject, smili_pos, 5f);
        LeanTween.rotateAround(GameObject.Find("last_parent").gameObject, new Vector3(0, 0, 90), 360f, 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.rotateAround(GameObject.Find("last_parent").gameObject, new Vector3(0, 0, 90), 360f, 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.rotateAround(GameObject.Find("last_parent").gameObject, new Vector3(0, 0, 90), 360f, 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.rotateAround(GameObject.Find("last_parent").gameObject, new Vector3(0, 0, 90), 360f, 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.rotateAround(GameObject.Find("last_parent").gameObject, new Vector3(0, 0, 90), 360f, 1f);
        yield return new WaitForSeconds(1f);
        // Every card is parked at (100, 100, 100) at scale 1, clearing the scaled-down look so the
        // cards can be reused. "last_parent" itself keeps its 0.5 scale.
        for (int i = 0; i < 104; i++)
        {
            obj.card_array_tmp_first[i].transform.position = new Vector3(100, 100, 100);
            obj.card_array_tmp_first[i].transform.localScale = new Vector3(1, 1, 1);
        }
        yield return new WaitForSeconds(1.5f);

        // Turns off the same five children that winning_smili turned on.
        for (int a = 0; a < 5; a++)
        {
            GameObject.Find("winning_animation").transform.GetChild(a).gameObject.SetActive(false);
        }
    }








    // -------------------------------- Star ----------------------------------------

    public void star_animation()
    {
        // Restarts the background-star count so instantiate_star can again place stars at pos1 to
        // pos15; rate_animation does not reset it.
        cancel_invoke = 0;
        for (int a = 0; a < 6; a++)
        {
            GameObject.Find("star (0)").transform.GetChild(a).gameObject.SetActive(true);
        }
        StartCoroutine(play());
    }
    
    /// <summary>
    /// Builds a five-armed star from 17 rows of five clones plus one centre piece, each flying from
    /// below to a slot under "star1" to "star5" or "center0". It then pulses the whole star's size
    /// and starts the background stars.
    /// </summary>
    IEnumerator play()
    {
        // Each of "star1" to "star5" needs at least 17 children, one per row, and the 0.12 s wait
        // makes the star grow one row at a time.
        for (int a = 0; a < 17; a++)
        {
            // Clones of the object named "last_parent" all start at (0, -10, -15) and are recorded
            // in delete as soon as they are made.
            GameObject star1 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star2 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star3 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star4 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star5 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            delete.Add(star1);
            delete.Add(star2);
            delete.Add(star3);
            delete.Add(star4);
            delete.Add(star5);

            star1.GetComponent<SpriteRenderer>().sprite = star[3];
            // Parenting happens before the slot's localScale is copied, so that scale is applied
            // relative to "star (0)".
            star1.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star1, GameObject.Find("star1").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star1.transform.rotation = GameObject.Find("star1").transform.GetChild(a).gameObject.transform.rotation;
            star1.transform.localScale = GameObject.Find("star1").transform.GetChild(a).gameObject.transform.localScale;


            star2.GetComponent<SpriteRenderer>().sprite = star[3];
            star2.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star2, GameObject.Find("star2").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star2.transform.rotation = GameObject.Find("star2").transform.GetChild(a).gameObject.transform.rotation;
            star2.transform.localScale = GameObject.Find("star2").transform.GetChild(a).gameObject.transform.localScale;

            star3.GetComponent<SpriteRenderer>().sprite = star[3];
            star3.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star3, GameObject.Find("star3").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star3.transform.rotation = GameObject.Find("star3").transform.GetChild(a).gameObject.transform.rotation;
            star3.transform.localScale = GameObject.Find("star3").transform.GetChild(a).gameObject.transform.localScale;

            star4.GetComponent<SpriteRenderer>().sprite = star[3];
            star4.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star4, GameObject.Find("star4").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star4.transform.rotation = GameObject.Find("star4").transform.GetChild(a).gameObject.transform.rotation;
            star4.transform.localScale = GameObject.Find("star4").transform.GetChild(a).gameObject.transform.localScale;

            star5.GetComponent<SpriteRenderer>().sprite = star[3];
            star5.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star5, GameObject.Find("star5").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star5.transform.rotation = GameObject.Find("star5").transform.GetChild(a).gameObject.transform.rotation;
            star5.transform.localScale = GameObject.Find("star5").transform.GetChild(a).gameObject.transform.localScale;

            yield return new WaitForSeconds(0.12f);
        }
        // The 86th piece, after 17 × 5, fills the centre slot "center0".
        GameObject star11 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
        star11.GetComponent<SpriteRenderer>().sprite = star[3];
        star11.transform.parent = GameObject.Find("star (0)").gameObject.transform;
        LeanTween.move(star11, GameObject.Find("center0").gameObject.transform.position, 0.12f);
        star11.transform.rotation = GameObject.Find("center0").gameObject.transform.rotation;
        star11.transform.localScale = GameObject.Find("center0").gameObject.transform.localScale;

        delete.Add(star11);
        yield return new WaitForSeconds(0.12f);

        // Scales the star to 1.5, back to 1, then down to 0.5, one second each, so the background
        // stars only begin about 3 s after the centre piece lands.
        LeanTween.scale(GameObject.Find("star (0)").gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.scale(GameObject.Find("star (0)").gameObject, new Vector3(1f, 1f, 1f), 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.scale(GameObject.Find("star (0)").gameObject, new Vector3(0.5f, 0.5f, 0.5f), 1f);
        yield return new WaitForSeconds(1f);
        // The first call comes 0.3 s from now and then one every 0.3 s, until instantiate_star
        // cancels the invoke itself.
        InvokeRepeating("instantiate_star", 0.3f, 0.3f);

    }

    void instantiate_star()
    {
        // cancel_invoke restarts with each star_animation. Once it reaches 15, the repeating
        // invoke is cancelled.
        if (cancel_invoke < 15)
        {
            cancel_invoke++;
            // The same random factor in [0.05, 0.35] is used for x and y, so each background star
            // keeps its proportions; z stays at 1.
            float scale = Random.Range(0.05f, 0.35f);
            // The counter is incremented first, so the names used are "pos1" to "pos15". Each
            // clone copies the whole current "star (0)", including its child pieces.
            GameObject star = Instantiate(GameObject.Find("star (0)"), GameObject.Find("pos" + cancel_invoke).transform.position, Quaternion.Euler(0, 0, 0));
            delete.Add(star);
            star.transform.localScale = new Vector3(scale, scale, 1f);
        }
        else
        {
            // Runs on the 16th call, so exactly 15 background stars are made per star_animation
            // once the counter has been reset.
            CancelInvoke("instantiate_star");
        }
    }

    // --------------------- Rate -----------------------------------

    public void rate_animation()
    {
        // Uses the same six children and the same build as star_animation, but it does not reset
        // cancel_invoke or start the background-star invoke.
        for (int a = 0; a < 6; a++)
        {
            GameObject.Find("star (0)").transform.GetChild(a).gameObject.SetActive(true);
        }
        StartCoroutine(play_it());
    }

    /// <summary>
    /// Same 86-piece build as play, using sprite star[2]. Instead of the pulse, it ends by making
    /// five full clones of the finished star.
    /// </summary>
    IEnumerator play_it()
    {
        for (int a = 0; a < 17; a++)
        {
            GameObject star1 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star2 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star3 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star4 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            GameObject star5 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
            delete.Add(star1);
            delete.Add(star2);
            delete.Add(star3);
            delete.Add(star4);
            delete.Add(star5);

            // star[2] sets the rate star's look apart from the star sequence's star[3].
            star1.GetComponent<SpriteRenderer>().sprite = star[2];
            star1.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star1, GameObject.Find("star1").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star1.transform.rotation = GameObject.Find("star1").transform.GetChild(a).gameObject.transform.rotation;
            star1.transform.localScale = GameObject.Find("star1").transform.GetChild(a).gameObject.transform.localScale;


            star2.GetComponent<SpriteRenderer>().sprite = star[2];
            star2.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star2, GameObject.Find("star2").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star2.transform.rotation = GameObject.Find("star2").transform.GetChild(a).gameObject.transform.rotation;
            star2.transform.localScale = GameObject.Find("star2").transform.GetChild(a).gameObject.transform.localScale;

            star3.GetComponent<SpriteRenderer>().sprite = star[2];
            star3.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star3, GameObject.Find("star3").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star3.transform.rotation = GameObject.Find("star3").transform.GetChild(a).gameObject.transform.rotation;
            star3.transform.localScale = GameObject.Find("star3").transform.GetChild(a).gameObject.transform.localScale;

            star4.GetComponent<SpriteRenderer>().sprite = star[2];
            star4.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star4, GameObject.Find("star4").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star4.transform.rotation = GameObject.Find("star4").transform.GetChild(a).gameObject.transform.rotation;
            star4.transform.localScale = GameObject.Find("star4").transform.GetChild(a).gameObject.transform.localScale;

            star5.GetComponent<SpriteRenderer>().sprite = star[2];
            star5.transform.parent = GameObject.Find("star (0)").gameObject.transform;
            LeanTween.move(star5, GameObject.Find("star5").transform.GetChild(a).gameObject.transform.position, 0.12f);
            star5.transform.rotation = GameObject.Find("star5").transform.GetChild(a).gameObject.transform.rotation;
            star5.transform.localScale = GameObject.Find("star5").transform.GetChild(a).gameObject.transform.localScale;

            yield return new WaitForSeconds(0.12f);
        }
        GameObject star11 = Instantiate(GameObject.Find("last_parent"), new Vector3(0, -10, -15), Quaternion.Euler(0, 0, 0));
        star11.GetComponent<SpriteRenderer>().sprite = star[2];
        star11.transform.parent = GameObject.Find("star (0)").gameObject.transform;
        LeanTween.move(star11, GameObject.Find("center0").gameObject.transform.position, 0.12f);
        star11.transform.rotation = GameObject.Find("center0").gameObject.transform.rotation;
        star11.transform.localScale = GameObject.Find("center0").gameObject.transform.localScale;

        delete.Add(star11);
        yield return new WaitForSeconds(0.12f);

        // All five clones are placed at the same point (0, 0, -85) and go into delete1 rather than
        // delete.
        GameObject star_1 = Instantiate(GameObject.Find("star (0)"), new Vector3(0, 0, -85), Quaternion.Euler(0, 0, 0));
        delete1.Add(star_1);
        GameObject star_2 = Instantiate(GameObject.Find("star (0)"), new Vector3(0, 0, -85), Quaternion.Euler(0, 0, 0));
        delete1.Add(star_2);
        GameObject star_3 = Instantiate(GameObject.Find("star (0)"), new Vector3(0, 0, -85), Quaternion.Euler(0, 0, 0));
        delete1.Add(star_3);
        GameObject star_4 = Instantiate(GameObject.Find("star (0)"), new Vector3(0, 0, -85), Quaternion.Euler(0, 0, 0));
        delete1.Add(star_4);
        GameObject star_5 = Instantiate(GameObject.Find("star (0)"), new Vector3(0, 0, -85), Quaternion.Euler(0, 0, 0));
        delete1.Add(star_5);
    }


    // ------------------------------- Stop All Coroutine---------------------------------

    public void StopAll() {

        // Halts every coroutine on this component. Repeating invokes such as instantiate_star or
        // butter_generate keep running; cancel is what stops butter_generate.
        StopAllCoroutines();
    }









    //--------------------------Butterfly--------------------------------
    public void butterfly_anim()
    {
        // The coroutine never ends on its own, so it runs until StopAll or cancel stops it.
        StartCoroutine(butterfly());
    }

    IEnumerator butterfly()
    {
        // Schedules a butterfly pair every second starting after 1 s; butter_generate caps it at
        // 10 pairs but the invoke keeps firing until cancel.
        InvokeRepeating("butter_generate", 1f, 1f);
        // Tagged objects are looked up again on every 0.6 s cycle, so butterflies spawned since
        // the last cycle start flapping too.
        while (true)
        {
            right = GameObject.FindGameObjectsWithTag("right");
            left = GameObject.FindGameObjectsWithTag("left");
            butter = GameObject.FindGameObjectsWithTag("butterfly");

            foreach(GameObject go in right)
            {
                // First half of a flap: wings and bodies return to (0, 0, 0) over 0.3 s.
                LeanTween.rotate(go, new Vector3(0, 0, 0), 0.3f);
            }
            foreach (GameObject go in left)
            {
                LeanTween.rotate(go, new Vector3(0, 0, 0), 0.3f);
            }
            foreach (GameObject go in butter)
            {
                LeanTween.rotate(go, new Vector3(0, 0, 0), 0.3f);
            }
            yield return new WaitForSeconds(0.3f);

            // Second half: right wings open to +45 and left wings to -45 around y, and bodies tilt
            // 15 degrees around x.
            foreach (GameObject go in right)
            {
                LeanTween.rotate(go, new Vector3(0, 45, 0), 0.3f);
            }
            foreach (GameObject go in left)
            {
                LeanTween.rotate(go, new Vector3(0, -45, 0), 0.3f);
            }
            foreach (GameObject go in butter)
            {
                LeanTween.rotate(go, new Vector3(15, 0, 0), 0.3f);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    void butter_generate()
    {
        // count_inst keeps rising on every call, even after the limit, so only the first 10 calls
        // start butterfly_move until cancel resets it.
        count_inst++;
        if (count_inst <= 10) {
            StartCoroutine(butterfly_move());
        }
     }

    /// <summary>
    /// Spawns a pair of butterflies whose wings are card sprites. h picks the cards h, h+13, h+26
    /// and h+39, so 10 calls reach index 48 of obj.img. h is reset only by cancel().
    /// </summary>
    IEnumerator butterfly_move()
    {

        // Both new butterflies are clones of "butterfly"; the second one is placed at the position
        // of "butterfly (1)".
        GameObject go_butter1 = Instantiate(GameObject.Find("butterfly"), GameObject.Find("butterfly").transform.position, Quaternion.Euler(0, 0, 0));
        SpriteRenderer s =go_butter1.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>();
        // Each butterfly's two child parts each hold a sprite child; the two wings of one
        // butterfly get cards 26 apart, and the second butterfly is offset by 13.
        s.sprite = obj.img[h];

        SpriteRenderer s2 = go_butter1.transform.GetChild(1).transform.GetChild(0).GetComponent<SpriteRenderer>();
        s2.sprite = obj.img[h+26];
        one.Add(go_butter1);

        GameObject go_butter2 = Instantiate(GameObject.Find("butterfly"), GameObject.Find("butterfly (1)").transform.position, Quaternion.Euler(0, 0, 0));
        SpriteRenderer s3 = go_butter2.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>();
        s3.sprite = obj.img[h + 13];

        SpriteRenderer s4 = go_butter2.transform.GetChild(1).transform.GetChild(0).GetComponent<SpriteRenderer>();
        s4.sprite = obj.img[h+13+26];
        one.Add(go_butter2);

        // Advancing h once per pair means pair n uses img[n], img[n + 13], img[n + 26] and img[n +
        // 39].
        h++;

        // Every entry in one gets a new target, so each new pair also sends earlier butterflies
        // and any sword or ship cards still listed to new random spots.
        foreach (GameObject go in one)
        {
            // x and y are drawn separately between the positions of "a" and "b", which act as
            // opposite corners of the area, and z is fixed at -2.
            float inst_posx = Random.Range(GameObject.Find("a").transform.position.x, GameObject.Find("b").transform.position.x);
            float inst_posy = Random.Range(GameObject.Find("a").transform.position.y, GameObject.Find("b").transform.position.y);

            LeanTween.move(go, new Vector3(inst_posx, inst_posy, -2), 1.5f);
            // The zero-length wait suspends the coroutine between entries, so the targets are
            // handed out across several frames rather than all at once.
            yield return new WaitForSeconds(0.0f);
        }
    }

    /// <summary>
    /// Stops the butterfly invoke and all coroutines, then destroys everything listed in one:
    /// butterflies, sword cards and ship cards. It also puts the flag and ship back where
    /// ship_animation expects them, and restarts the butterfly counters. The delete and delete1
    /// lists are not touched here.
    /// </summary>
    public void cancel()
    {
        // Cancelling the invoke before stopping coroutines ensures no new butterfly pair is
        // scheduled after the cleanup.
        CancelInvoke("butter_generate");
        StopAllCoroutines();
        print("sssss");
        // Destroys every butterfly, sword card and ship card; clones tracked in delete and delete1
        // are left in place.
        foreach (GameObject go in one)
        {
            Destroy(go);
        }

        Flag.transform.position = new Vector3(0, 6, 0);
        Ship.transform.position = new Vector3(0, 1.18f, -5);
        Flag.SetActive(false);
        // The list is cleared after the loop so it no longer holds references to the destroyed
        // objects.
        one.Clear();
        // With both counters at zero, the next butterfly_anim again spawns up to 10 pairs starting
        // from img[0].
        count_inst = 0;
        h = 0;

    }




    //-----------------------------sword-------------------------------------

    public void sword_animation()
    {
        StartCoroutine(SwordAnimation());
    }

    /// <summary>
    /// Builds two swords from 26 pairs of back-of-card clones, one pair every 0.05 s, then tilts
    /// both swords after a 2 s pause.
    /// </summary>
    IEnumerator SwordAnimation()
    {
        yield return new WaitForSeconds(0f);

        // Clones are parented to the swords as they are made. Because they are added after the
        // pre-placed slots, GetChild(i) for i below 26 still returns a slot and never a clone.
        for (int i = 0; i < 26; i++)
        {
            int j = i;
            if (j > 12)
            {
                j += 13;
            }

            // Both clones show the sprite of the scene object "back_1" and are listed in one so
            // that cancel destroys them.
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));
            GameObject t = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));
            c.GetComponent<SpriteRenderer>().sprite = GameObject.Find("back_1").GetComponent<SpriteRenderer>().sprite;
            t.GetComponent<SpriteRenderer>().sprite = GameObject.Find("back_1").GetComponent<SpriteRenderer>().sprite;
            // Position and scale tween over 0.5 s while rotation takes only 0.05 s, so each card
            // turns to its slot angle almost at once and then slides in.
            LeanTween.move(c, sword1.transform.GetChild(i).transform.position, 0.5f);
            LeanTween.scale(c, sword1.transform.GetChild(i).transform.localScale, 0.5f);
            LeanTween.rotate(c, sword1.transform.GetChild(i).transform.rotation.eulerAngles, 0.05f);
            // SetParent keeps the world position, so the move tween still heads to the slot, and
            // the card later turns with its sword.
            c.transform.SetParent(sword1.transform);
            one.Add(c);

            LeanTween.move(t, sword2.transform.GetChild(i).transform.position, 0.5f);
            LeanTween.scale(t, sword2.transform.GetChild(i).transform.localScale, 0.5f);
            LeanTween.rotate(t, sword2.transform.GetChild(i).transform.rotation.eulerAngles, 0.05f);
            t.transform.SetParent(sword2.transform);
            one.Add(t);

            yield return new WaitForSeconds(0.05f);
        }
        Vector3 p1 = sword1.transform.position;
        Vector3 p2 = sword2.transform.position;

        Vector3 a1 = sword1.transform.eulerAngles;
        Vector3 a2 = sword2.transform.eulerAngles;

        yield return new WaitForSeconds(2f);

        // Rotating the sword parents carries every card under them, swinging the two blades to z =
        // -25 and z = 65.
        LeanTween.rotate(sword1, new Vector3(0, 0, -25), 0.05f);
        LeanTween.rotate(sword2, new Vector3(0, 0, 65), 0.05f);
    }



    //------------------------------Ship-------------------------------------

    public void ship_animation()
    {
        // These seven groups must be active now, since GameObject.Find returns only active
        // objects; their children are the ship's card slots.
        mainblue = GameObject.Find("mainblue");
        mainred = GameObject.Find("mainred");
        rail1 = GameObject.Find("rail1");
        rail2 = GameObject.Find("rail2");
        penta = GameObject.Find("penta");
        red3 = GameObject.Find("red3");
        top = GameObject.Find("top");
        StartCoroutine(ShipAnimation());
    }

    /// <summary>
    /// Fills each ship group's slots with card clones, one every 0.02 s, in the order main blue,
    /// main red, penta, rail1, red3, top, rail2. It then raises the flag and slides the ship to
    /// local x = -13.
    /// </summary>
    IEnumerator ShipAnimation()
    {
        yield return new WaitForSeconds(0f);
        // The child counts are read before any clone is parented under a group. The loops
        // therefore cover only the pre-placed slots, even though each SetParent adds another
        // child.
        int mainblueCount = mainblue.transform.childCount;
        int mainredCount = mainred.transform.childCount;
        int pentaCount = penta.transform.childCount;
        int rail1Count = rail1.transform.childCount;
        int red3Count = red3.transform.childCount;
        int topCount = top.transform.childCount;
        int rail2Count = rail2.transform.childCount;

        for (int i = 0; i < mainblueCount; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            // Card backs by group: cardback1 for mainblue and top, cardback3 for mainred and red3,
            // cardback5 for penta, and cardback2 for both rails.
            c.GetComponent<SpriteRenderer>().sprite = objects.cardback1;
            LeanTween.move(c, mainblue.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, mainblue.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, mainblue.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(mainblue.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        for (int i = 0; i < mainredCount; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            c.GetComponent<SpriteRenderer>().sprite = objects.cardback3;
            LeanTween.move(c, mainred.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, mainred.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, mainred.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(mainred.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        for (int i = 0; i < pentaCount; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            c.GetComponent<SpriteRenderer>().sprite = objects.cardback5;
            LeanTween.move(c, penta.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, penta.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, penta.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(penta.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        for (int i = 0; i < rail1Count; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            c.GetComponent<SpriteRenderer>().sprite = objects.cardback2;
            LeanTween.move(c, rail1.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, rail1.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, rail1.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(rail1.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        for (int i = 0; i < red3Count; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            c.GetComponent<SpriteRenderer>().sprite = objects.cardback3;
            LeanTween.move(c, red3.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, red3.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, red3.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(red3.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        for (int i = 0; i < topCount; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            c.GetComponent<SpriteRenderer>().sprite = objects.cardback1;
            LeanTween.move(c, top.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, top.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, top.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(top.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        for (int i = 0; i < rail2Count; i++)
        {
            GameObject c = Instantiate(card, card.transform.position, Quaternion.Euler(0, 0, 0));

            c.GetComponent<SpriteRenderer>().sprite = objects.cardback2;
            LeanTween.move(c, rail2.transform.GetChild(i).transform.position, 0.02f);
            LeanTween.scale(c, rail2.transform.GetChild(i).transform.localScale, 0.02f);
            LeanTween.rotate(c, rail2.transform.GetChild(i).transform.rotation.eulerAngles, 0.02f);
            c.transform.SetParent(rail2.transform);
            one.Add(c);
            yield return new WaitForSeconds(0.02f);
        }

        // The flag is shown and eased to y = 1 over 1 s, starting from where cancel last placed
        // it, then nudged to y = 1.18.
        Flag.SetActive(true);
        LeanTween.move(Flag, new Vector3(0, 1f, 0), 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.move(Flag, new Vector3(0, 1.18f, 0), 0.1f);

        yield return new WaitForSeconds(1f);
        // One second after the flag settles, the ship slides to local x = -13 over 5 s; cancel
        // moves it back to (0, 1.18, -5).
        LeanTween.moveLocalX(Ship, -13f, 5f);
    }

}
