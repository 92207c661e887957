/*
 * Suggests a move to the player and animates it. hint_button calls hint_calc, which snapshots the
 * top card of each of ten tables, plus the last remainingcards.for_hint card, into the parallel
 * lists final, prevfinal and fin_int. It then starts the wait coroutine, which reads only that
 * snapshot. wait first animates clones of cards that match the foundation values gameplay.f1 to
 * gameplay.f8. It then animates clones of cards that fit onto another slot's top card. Failing
 * both, it highlights an empty table or the stock, or shows a no-moves message. In challenge mode
 * the cost is charged through CoinMovement, once per hint and only when a suggestion is shown; the
 * static hint_play blocks a second hint while one runs, and gameplay.for_hint_flag stops a run
 * early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hint : MonoBehaviour
{
    /// <summary>
    /// Plays the click sound when a free hint starts; challenge-mode hints play no sound here.
    /// </summary>
    public audio_manager _audio;
    /// <summary>
    /// Static, so one flag is shared by every hint component in the scene rather than kept per
    /// instance.
    /// </summary>
    static bool CoinMove = false;
    /// <summary>
    /// Shown after each charge; CoinMovement turns it on and OffAnimation turns it off 0.7 seconds
    /// later.
    /// </summary>
    public GameObject CoinLoss;
    /// <summary>
    /// AutomaticHint is hidden when a manual hint starts. MessageText's SpriteRenderer shows a
    /// picture alongside the text in mov_cards, and off_fn sets that sprite to null.
    /// </summary>
    public GameObject AutomaticHint, MessageText;
    /// <summary>
    /// wait indexes it 0 to 3: 0 for the free tableau message, 1 for no useful moves, 2 for restore
    /// the stock, 3 for draw from the stock. It therefore needs at least four entries.
    /// </summary>
    public Sprite[] MessageTextArray;
    /// <summary>
    /// Snapshot from hint_calc, parallel to prevfinal and fin_int. Slots 0 to 9 hold the top card
    /// of table1 to table10, slot 10 holds the last card of remainingcards.for_hint, and fake_card
    /// stands in for any empty source.
    /// </summary>
    public List<GameObject> final = new List<GameObject>();
    /// <summary>
    /// Cards already animated toward a foundation in the current run. The tableau pass skips any
    /// source found here, and wait clears the list at its end.
    /// </summary>
    List<GameObject> firstplay_hint = new List<GameObject>();
    /// <summary>
    /// Card under each slot's top card, or fake_card when there is none. Unlike final it is never
    /// cleared. Each hint_calc inserts at indices 0 to 10 in order, so the current snapshot always
    /// sits ahead of older entries.
    /// </summary>
    public List<GameObject> prevfinal = new List<GameObject>();
    /// <summary>
    /// Number for each slot of final, derived from the card's position in card_array_tmp_first, or
    /// 1000 for an empty source. Its count bounds every slot loop in wait and off_fn.
    /// </summary>
    public List<int> fin_int = new List<int>();
    public GameObject dummy, dummyposition;
    /// <summary>
    /// Made interactable whenever a hint starts.
    /// </summary>
    public Button but;
    /// <summary>
    /// Placeholder for empty slots, looked up by name in Start, so Start must run before hint_calc.
    /// Comparisons against it decide which tables count as empty.
    /// </summary>
    GameObject fake_card;
    /// <summary>
    /// The clone currently moving on screen; each animation destroys it before the next clone is
    /// made.
    /// </summary>
    public static GameObject hint_card;
	/// <summary>
	/// Set to 1 when a loop stops because gameplay.for_hint_flag became 1, so the enclosing loop
	/// and the later stages stop too. It is reset to 0 after use and at the end of wait.
	/// </summary>
	public static int break_flag=0;
    /// <summary>
    /// Source of the tables, the stock, card_array_tmp_first and the coin balance.
    /// </summary>
    public cardgen obj;
    /// <summary>
    /// color_on is called on it whenever pop_up_script.highlight_int changes, at each suggestion
    /// and at the end of wait.
    /// </summary>
    public gameplay obj1;
    /// <summary>
    /// Must be 0 for either entry guard to pass. It starts at 1, so no hint can begin until it is
    /// set to 0; wait sets it to 0 when it finishes.
    /// </summary>
    public static int hint_play = 1;
    /// <summary>
    /// Text line for the free tableau, stock and no-moves messages; off_fn resets it to a single
    /// space.
    /// </summary>
    public Text mov_cards;
    /// <summary>
    /// These are fields, not locals. wait's loops and off_fn all use k, so calling off_fn inside a
    /// k loop leaves k equal to fin_int.Count.
    /// </summary>
    int j, k;
    /// <summary>
    /// Set per source in the tableau pass to the number of times its card appears in
    /// firstplay_hint.
    /// </summary>
    int no_play=0;
    /// <summary>
    /// Count of suggestions shown in the current run. The fallbacks after the tableau pass run only
    /// while it is still 0.
    /// </summary>
    int hint_int=0;

    // Start is called before the first frame update
    void Start()
    {
        // Runs before any hint is possible and fills the placeholder that hint_calc and off_fn
        // compare against.
        fake_card = GameObject.Find("base_card").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Builds the snapshot that wait reads. Each block inserts at a fixed index, so final and
    /// fin_int must hold exactly that many entries when it runs; an out-of-range index would throw.
    /// wait clears both lists after every run to keep that true.
    /// </summary>
    public void hint_calc()
    {
        // A nonempty table gives its last card, taken as the top card, to slot 0.
        if (obj.table1.Count >= 1)
        {
            final.Insert(0, obj.table1[obj.table1.Count - 1].gameObject);
            // With only one card on the table there is nothing beneath it, so fake_card is stored
            // instead.
            if (obj.table1.Count >= 2)
                prevfinal.Insert(0, obj.table1[obj.table1.Count - 2].gameObject);
            else
                prevfinal.Insert(0, fake_card);
            // Scans all 104 entries of card_array_tmp_first, so that array needs at least that
            // many. Both halves map onto 2 to 53: index 0 gives 2, 51 gives 53, 52 gives 2 and 103
            // gives 53. If the card is not found, nothing is inserted into fin_int for this slot.
            for (int t = 0; t < 104; t++)
            {
                if (final[0] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(0, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(0, t - 50);
                    }
                }

            }
        }
        else
        {
            // An empty table gets fake_card in final and prevfinal and 1000 in fin_int. The
            // tableau pass then compares that 1000 against target card names.
            final.Insert(0, fake_card);
            fin_int.Insert(0, 1000);
            prevfinal.Insert(0, fake_card);
        }
        // Tables 2 to 10 repeat the same steps for slots 1 to 9.
        if (obj.table2.Count >= 1)
        {
            final.Insert(1, obj.table2[obj.table2.Count - 1].gameObject);
            if (obj.table2.Count >= 2)
                prevfinal.Insert(1, obj.table2[obj.table2.Count - 2].gameObject);
            else
                prevfinal.Insert(1, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[1] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(1, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(1, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(1, fake_card);
            fin_int.Insert(1, 1000);
            prevfinal.Insert(1, fake_card);
        }
        if (obj.table3.Count >= 1)
        {
            final.Insert(2, obj.table3[obj.table3.Count - 1].gameObject);
            if (obj.table3.Count >= 2)
                prevfinal.Insert(2, obj.table3[obj.table3.Count - 2].gameObject);
            else
                prevfinal.Insert(2, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[2] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(2, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(2, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(2, fake_card);
            fin_int.Insert(2, 1000);
            prevfinal.Insert(2, fake_card);
        }
        if (obj.table4.Count >= 1)
        {
            final.Insert(3, obj.table4[obj.table4.Count - 1].gameObject);
            if (obj.table4.Count >= 2)
                prevfinal.Insert(3, obj.table4[obj.table4.Count - 2].gameObject);
            else
                prevfinal.Insert(3, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[3] == obj.card_array_tmp_first[t].gameObject)
                {

                    if (t <= 51)
                    {
                        fin_int.Insert(3, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(3, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(3, fake_card);
            fin_int.Insert(3, 1000);
            prevfinal.Insert(3, fake_card);
        }
        if (obj.table5.Count >= 1)
        {
            final.Insert(4, obj.table5[obj.table5.Count - 1].gameObject);
            if (obj.table5.Count >= 2)
                prevfinal.Insert(4, obj.table5[obj.table5.Count - 2].gameObject);
            else
                prevfinal.Insert(4, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[4] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(4, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(4, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(4, fake_card);
            fin_int.Insert(4, 1000);
            prevfinal.Insert(4, fake_card);
        }
        if (obj.table6.Count >= 1)
        {
            final.Insert(5, obj.table6[obj.table6.Count - 1].gameObject);
            if (obj.table6.Count >= 2)
                prevfinal.Insert(5, obj.table6[obj.table6.Count - 2].gameObject);
            else
                prevfinal.Insert(5, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[5] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(5, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(5, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(5, fake_card);
            fin_int.Insert(5, 1000);
            prevfinal.Insert(5, fake_card);
        }
        if (obj.table7.Count >= 1)
        {
            final.Insert(6, obj.table7[obj.table7.Count - 1].gameObject);
            if (obj.table7.Count >= 2)
                prevfinal.Insert(6, obj.table7[obj.table7.Count - 2].gameObject);
            else
                prevfinal.Insert(6, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[6] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(6, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(6, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(6, fake_card);
            fin_int.Insert(6, 1000);
            prevfinal.Insert(6, fake_card);
        }
        if (obj.table8.Count >= 1)
        {
            final.Insert(7, obj.table8[obj.table8.Count - 1].gameObject);
            if (obj.table8.Count >= 2)
                prevfinal.Insert(7, obj.table8[obj.table8.Count - 2].gameObject);
            else
                prevfinal.Insert(7, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[7] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(7, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(7, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(7, fake_card);
            fin_int.Insert(7, 1000);
            prevfinal.Insert(7, fake_card);
        }
        if (obj.table9.Count >= 1)
        {
            final.Insert(8, obj.table9[obj.table9.Count - 1].gameObject);
            if (obj.table9.Count >= 2)
                prevfinal.Insert(8, obj.table9[obj.table9.Count - 2].gameObject);
            else
                prevfinal.Insert(8, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[8] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(8, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(8, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(8, fake_card);
            fin_int.Insert(8, 1000);
            prevfinal.Insert(8, fake_card);
        }
        if (obj.table10.Count >= 1)
        {
            final.Insert(9, obj.table10[obj.table10.Count - 1].gameObject);

            if (obj.table10.Count >= 2)
                prevfinal.Insert(9, obj.table10[obj.table10.Count - 2].gameObject);
            else
                prevfinal.Insert(9, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[9] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(9, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(9, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(9, fake_card);
            fin_int.Insert(9, 1000);
            prevfinal.Insert(9, fake_card);
        }
        // Slot 10 comes from the static remainingcards.for_hint list. It gets no card-beneath
        // entry, so prevfinal always receives fake_card here.
        if (remainingcards.for_hint.Count != 0)
        {
            final.Insert(10, remainingcards.for_hint[remainingcards.for_hint.Count - 1]);
            prevfinal.Insert(10, fake_card);
            for (int t = 0; t < 104; t++)
            {
                if (final[10] == obj.card_array_tmp_first[t].gameObject)
                {
                    if (t <= 51)
                    {
                        fin_int.Insert(10, t + 2);
                    }
                    else if (t > 51)
                    {
                        fin_int.Insert(10, t - 50);
                    }
                }

            }
        }
        else
        {
            final.Insert(10, fake_card);
            fin_int.Insert(10, 1000);
            prevfinal.Insert(10, fake_card);
        }
    }
    /// <summary>
    /// Entry point for the hint button. A hint starts only when no other activity is flagged: card
    /// generation, the won state 8, autofinish, remaining-card and button interaction, undo, and a
    /// running hint.
    /// </summary>
    public void HintButton()
    {
        if (cardgen.hint_inter == 0 && win_script.won_flag != 8 && autofinish.block == 0 && remainingcards.interact_1 == 0 && button.button_down == 0 && undo_script.inter == 0 && hint_play == 0)
        {
            // Outside challenge mode the hint is free: a cost of 0 makes CoinMovement do nothing.
            if (!Menu.IsChallengeMode)
            {
                hint_button(0);
                _audio.AudioClipPlay(_audio.clk_sound);
            }
            else
            {
                // The cost is a tenth of the bet, truncated by integer division. A bet of 250
                // costs 25, and a bet below 10 costs 0, which makes the hint free.
                var hintCoin = ListBox.BetAmount / 10;
                // The balance is only checked here. The deduction happens later in CoinMovement,
                // once a suggestion is actually shown; with too few coins the shop video ad is
                // offered instead.
                if (obj.coin >= hintCoin)
                    hint_button(hintCoin);
                else
                    obj.ShopVideoAd();
            }
        }

    }

    /// <summary>
    /// Deducts the coins at most once per hint, even though several branches of wait call this.
    /// CoinMove stays true until off_fn or the end of wait resets it.
    /// </summary>
    void CoinMovement(int HintCoin)
    {
        if (HintCoin > 0 && !CoinMove)
        {
            CoinMove = true;
            obj.coin = obj.coin - HintCoin;
            obj.DisplayCoin();
            // Turning it off before turning it on re-enables it even when it is already active.
            CoinLoss.SetActive(false);
            CoinLoss.SetActive(true);
            // Hides it again after 0.7 seconds through OffAnimation.
            Invoke("OffAnimation", 0.7f);
        }
    }

    void OffAnimation()
    {
        CoinLoss.SetActive(false);
    }

    /// <summary>
    /// Starts a hint with the given cost. It repeats HintButton's guard, so a direct call while a
    /// hint runs does nothing.
    /// </summary>
    public void hint_button(int HintCoin)
    {
        if (cardgen.hint_inter == 0 && win_script.won_flag != 8 && autofinish.block == 0 && remainingcards.interact_1 == 0 && button.button_down == 0 && undo_script.inter == 0 && hint_play == 0)
        {

            but.interactable = true;

            // Clears the stop signal, so any 1 that wait later sees was set after this point.
            gameplay.for_hint_flag = 0;
            time.sec_temp = 0;


            // A manual hint replaces the automatic one, which is hidden first.
            AutomaticHint.SetActive(false);
            // The snapshot must exist before wait reads final, fin_int and prevfinal.
            hint_calc();

            // Marks a hint as running before the coroutine starts, so a second press is refused by
            // both guards.
            hint_play = 1;

            // Passes the cost along so the coroutine can charge it when it shows something.
            StartCoroutine(wait(HintCoin));
        }
    }
    /// <summary>
    /// Runs as a coroutine so each suggestion can animate before the next one. The order is:
    /// foundation pass, then tableau pass, then the empty table, stock and no-moves fallbacks, then
    /// a reset of all shared state. The tableau pass runs whether or not foundation hints were
    /// found.
    /// </summary>
    IEnumerator wait(int HintCoin)
    {
        // Yields once before the search begins.
        yield return new WaitForSeconds(0f);

        // Foundation pass over every slot, including slot 10. The else-chain tests spade, heart,
        // club and diamond against f1 to f4, then against f5 to f8, so a slot gets at most one
        // foundation hint. Every matching slot is animated in turn, so one run can show several
        // cards.
        for (k = 0; k < fin_int.Count; k++)
        {
            // A slot matches when the name of its card's second child equals the foundation value
            // as text and its tag names the suit. For example, f1 equal to 5 needs a spade whose
            // second child is named "5".
            if (final[k].transform.GetChild(1).name == "" + gameplay.f1 && final[k].tag == "spade")

            {

                // Switches highlighting off for the animation; the end of wait sets it back to 1
                // and calls color_on again.
                pop_up_script.highlight_int = 0;
                obj1.color_on();
                // Recorded so the tableau pass does not also suggest this card.
                firstplay_hint.Add(final[k]);
                hint_int++;
				
                // The clone starts at the card's position, shifted 2 units toward negative z.
                Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));


                // The clone is for display only: its gameplay script and both colliders are
                // disabled so it cannot receive clicks. The sprite under its first child's first
                // child is switched on.
                hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
				

                // The target is the matching foundation object, found by name and pushed 10 units
                // further toward negative z.
                Vector3 hint_pos2 = GameObject.Find("found_1").transform.position;
                hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

				
                // Vector2.Distance drops z, so only the x and y separation sets the duration.
                float distance = Vector2.Distance(hint_pos1, hint_pos2);
                // For example, a distance of 5 gives 0.7 seconds, so the coroutine waits 0.7 + 0.8
                // = 1.5 seconds before destroying the clone.
                float HintCardSpeed = HintCardSpeedCalculation(distance);
                CoinMovement(HintCoin);
                LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                // The real card never moves; only the clone travels and is removed.
                Destroy(hint_card);
            }
            else
            {
                // Checked each time a suit test fails. A 1 here stops the whole run, and
                // break_flag makes the tableau pass and all fallbacks skip.
                if (gameplay.for_hint_flag == 1)
                {
                    gameplay.for_hint_flag = 0;
                    break_flag = 1;
                    break;


                }

                // Same steps as the spade branch, aimed at found_2.
                if (final[k].transform.GetChild(1).name == "" + gameplay.f2 && final[k].tag == "heart")
                {

                    pop_up_script.highlight_int = 0;
                    obj1.color_on();
                    firstplay_hint.Add(final[k]);
                    hint_int++;
                    Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                    hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                    hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                    hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                    hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                    hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;


                    Vector3 hint_pos2 = GameObject.Find("found_2").transform.position;

                    hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                    float distance = Vector2.Distance(hint_pos1, hint_pos2);

                    float HintCardSpeed = HintCardSpeedCalculation(distance);
                    CoinMovement(HintCoin);
                    LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                    yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                    Destroy(hint_card);

                }
                else
                {
                    if (gameplay.for_hint_flag == 1)
                    {
                        gameplay.for_hint_flag = 0;
                        break_flag = 1;
                        break;


                    }

                    if (final[k].transform.GetChild(1).name == "" + gameplay.f3 && final[k].tag == "club")
                    {

                        pop_up_script.highlight_int = 0;
                        obj1.color_on();
                        firstplay_hint.Add(final[k]);
                        hint_int++;
                        Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                        hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                        hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                        hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                        hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                        hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                        Vector3 hint_pos2 = GameObject.Find("found_3").transform.position;

                        hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                        float distance = Vector2.Distance(hint_pos1, hint_pos2);

                        float HintCardSpeed = HintCardSpeedCalculation(distance);
                        CoinMovement(HintCoin);
                        LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                        yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                        Destroy(hint_card);
                    }
                    else
                    {
                        if (gameplay.for_hint_flag == 1)
                        {
                            gameplay.for_hint_flag = 0;
                            break_flag = 1;
                            break;


                        }

                        if (final[k].transform.GetChild(1).name == "" + gameplay.f4 && final[k].tag == "diamond")
                        {

                            pop_up_script.highlight_int = 0;
                            obj1.color_on();
                            firstplay_hint.Add(final[k]);
                            hint_int++;
                            Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                            hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                            hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                            hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                            hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                            hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                            Vector3 hint_pos2 = GameObject.Find("found_4").transform.position;

                            hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                            float distance = Vector2.Distance(hint_pos1, hint_pos2);

                            float HintCardSpeed = HintCardSpeedCalculation(distance);
                            CoinMovement(HintCoin);
                            LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                            yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                            Destroy(hint_card);
                        }
                        else
                        {
                            if (gameplay.for_hint_flag == 1)
                            {
                                gameplay.for_hint_flag = 0;
                                break_flag = 1;
                                break;


                            }

                            // Second set of foundation values. Each test also requires the value
                            // to differ from its first-set partner, here f1 for spades.
                            if (final[k].transform.GetChild(1).name == "" + gameplay.f5 && gameplay.f1 != gameplay.f5 && final[k].tag == "spade")
                            {

                                pop_up_script.highlight_int = 0;
                                obj1.color_on();
                                firstplay_hint.Add(final[k]);
                                hint_int++;
                                Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                                hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                                hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                                hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                                hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                                hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                                Vector3 hint_pos2 = GameObject.Find("found_5").transform.position;

                                hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                                float distance = Vector2.Distance(hint_pos1, hint_pos2);

                                float HintCardSpeed = HintCardSpeedCalculation(distance);
                                CoinMovement(HintCoin);
                                LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                                yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                                Destroy(hint_card);
                            }
                            else
                            {
                                if (gameplay.for_hint_flag == 1)
                                {
                                    gameplay.for_hint_flag = 0;
                                    break_flag = 1;
                                    break;


                                }

                                if (final[k].transform.GetChild(1).name == "" + gameplay.f6 && gameplay.f2 != gameplay.f6 && final[k].tag == "heart")
                                {

                                    pop_up_script.highlight_int = 0;
                                    obj1.color_on();
                                    firstplay_hint.Add(final[k]);
                                    hint_int++;
                                    Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                                    hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                                    hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                                    hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                                    hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                                    hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                                    Vector3 hint_pos2 = GameObject.Find("found_6").transform.position;

                                    hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                                    float distance = Vector2.Distance(hint_pos1, hint_pos2);

                                    float HintCardSpeed = HintCardSpeedCalculation(distance);
                                    CoinMovement(HintCoin);
                                    LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                                    yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                                    Destroy(hint_card);
                                }
                                else
                                {
                                    if (gameplay.for_hint_flag == 1)
                                    {
                                        gameplay.for_hint_flag = 0;
                                        break_flag = 1;
                                        break;


                                    }

                                    if (final[k].transform.GetChild(1).name == "" + gameplay.f7 && gameplay.f3 != gameplay.f7 && final[k].tag == "club")
                                    {

                                        pop_up_script.highlight_int = 0;
                                        obj1.color_on();
                                        firstplay_hint.Add(final[k]);
                                        hint_int++;
                                        Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                                        hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                                        hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                                        hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                                        hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                                        hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                                        Vector3 hint_pos2 = GameObject.Find("found_7").transform.position;

                                        hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                                        float distance = Vector2.Distance(hint_pos1, hint_pos2);

                                        float HintCardSpeed = HintCardSpeedCalculation(distance);
                                        CoinMovement(HintCoin);
                                        LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                                        yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                                        Destroy(hint_card);
                                    }
                                    else
                                    {
                                        if (gameplay.for_hint_flag == 1)
                                        {
                                            gameplay.for_hint_flag = 0;
                                            break_flag = 1;
                                            break;


                                        }

                                        if (final[k].transform.GetChild(1).name == "" + gameplay.f8 && gameplay.f4 != gameplay.f8 && final[k].tag == "diamond")
                                        {

                                            pop_up_script.highlight_int = 0;

                                            obj1.color_on();
                                            firstplay_hint.Add(final[k]);
                                            hint_int++;
                                            Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                                            hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));

                                            hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                                            hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                                            hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                                            hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
                                            Vector3 hint_pos2 = GameObject.Find("found_8").transform.position;

                                            hint_pos2 = new Vector3(hint_pos2.x, hint_pos2.y, hint_pos2.z - 10f);

                                            float distance = Vector2.Distance(hint_pos1, hint_pos2);

                                            float HintCardSpeed = HintCardSpeedCalculation(distance);
                                            CoinMovement(HintCoin);
                                            LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                                            yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                                            Destroy(hint_card);
                                        }
                                        else
                                        {
                                            // When the last suit test fails, the slot simply gets
                                            // no foundation hint, unless the stop signal is set.
                                            if (gameplay.for_hint_flag == 1)
                                            {
                                                gameplay.for_hint_flag = 0;
                                                break_flag = 1;
                                                break;


                                            }
                                        }
									}
								}
							}
						}
					}
				}
			}
		}

        // The tableau pass and the fallbacks run only when the foundation pass was not stopped.
        if (break_flag == 0)
        {


            for (k = 0; k < fin_int.Count; k++)
            {
				
                // no_play counts this source's matches against cards already hinted for a
                // foundation. Any nonzero count blocks the move test below.
                no_play = 0;
                // Only counts; any nonzero value vetoes this source in the test below.
                for (int s = 0; s < firstplay_hint.Count; s++)
                {
                    if (final[k] == firstplay_hint[s])
                    {
                        no_play++;

                    }
				
                }
				
                // Targets j run over slots 0 to 9 only. The for_hint card can therefore be
                // suggested as a source but never receives a card.
                for (j = 0; j < final.Count - 1; j++)
                {
					

                    if (gameplay.for_hint_flag == 0 && autofinish.block == 0)
                    {



                        // A move is suggested when four conditions hold: target j's card name
                        // equals source k's fin_int as text, both cards share a tag, the card
                        // beneath the source is named differently from the target, and the source
                        // got no foundation hint. A source at card_array_tmp_first index 10 has
                        // fin_int 12, so it matches a same-tag top card whose second child is
                        // named "12".
                        if (final[j].transform.GetChild(1).name == "" + fin_int[k] && final[k].tag == final[j].tag && prevfinal[k].transform.GetChild(1).name != final[j].transform.GetChild(1).name && no_play == 0)
                        {
                            pop_up_script.highlight_int = 0;

                            obj1.color_on();

                            hint_int++;
							
                            Vector3 hint_pos1 = new Vector3(final[k].transform.position.x, final[k].transform.position.y, final[k].transform.position.z - 2f);
                            hint_card = Instantiate(final[k], hint_pos1, Quaternion.Euler(0, 0, 0));


                            hint_card.transform.GetChild(1).GetComponent<gameplay>().enabled = false;
                            hint_card.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                            hint_card.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
                            hint_card.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;


                            // Lands the clone 0.5 below the target's top card and 2 units toward
                            // negative z.
                            Vector3 hint_pos2 = new Vector3(
                                final[j].transform.position.x,
                                final[j].transform.position.y - 0.5f,
                                final[j].transform.position.z - 2f
                                );

                            float distance = Vector2.Distance(hint_pos1, hint_pos2);

                            // Charged before the animation starts, so the balance drops as the
                            // clone begins to move.
                            CoinMovement(HintCoin);
                            float HintCardSpeed = HintCardSpeedCalculation(distance);
                            LeanTween.move(hint_card, hint_pos2, HintCardSpeed);
                            yield return new WaitForSeconds(HintCardSpeed + 0.8f);

                            Destroy(hint_card);
                        }
                        else
                        {
                            if (gameplay.for_hint_flag == 1)
                            {
                                break_flag = 1;
                                gameplay.for_hint_flag = 0;
                                break;
                                // break_out of for loop for if block.
                            }
                        }
                    }
                }



                // A stop inside the j loop is passed on here, and break_flag is reset to 0 as the
                // k loop ends.
                if (break_flag == 1)
                {
                    break_flag = 0;
                    break;
                    // break_out of for loop for found card.
                }
                // The empty-table fallback runs only after the last source, and only when nothing
                // has been suggested.
                if (k == fin_int.Count - 1 && hint_int == 0 && gameplay.for_hint_flag == 0)
                {

                    // Reuses the field k. After this loop k holds the index where it stopped, and
                    // off_fn below moves it to fin_int.Count, which ends the enclosing k loop.
                    for (k = 0; k < fin_int.Count; k++)
                    {
                        // The first empty table among slots 0 to 9 is highlighted through the
                        // sprite on its table object's first child; slot 3, for example, lights
                        // table_4. Only one table is highlighted.
                        if (final[k] == fake_card && k <= 9)
                        {
                            CoinMovement(HintCoin);
                            hint_int++;
                            // GameObject.Find only finds active objects, so table_1 to table_10
                            // must be active under those names.
                            GameObject.Find("table_" + (k + 1)).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                            mov_cards.text = "MOVE CARDS TO FREE TABLEAU";
                            MessageText.GetComponent<SpriteRenderer>().sprite = MessageTextArray[0];
                            break;
                        }
                        else
                        {
                            if (gameplay.for_hint_flag == 1)
                            {
                                gameplay.for_hint_flag = 0;
                                break_flag = 1;
                                break;
                                // break the for loop
                            }
                        }

                    }
					
                    // The highlight stays for one second before off_fn hides it. When no empty
                    // table exists, off_fn runs at once.
                    if(hint_int!=0)
                        yield return new WaitForSeconds(1.0f);
                    off_fn();
					}
                if (break_flag == 1)
                {
                    break_flag = 0;
                    break;
                    // break_out of for loop to found card.
                }

			
			
			}

            // Stock check, reached with no suggestion so far. It needs fin_int to hold more than
            // one entry and the stock to be nonempty.
            if (hint_int == 0 && gameplay.for_hint_flag == 0 && fin_int.Count - 1 != 0 && obj.stock.Count != 0)
            {
                var hap = 0;
                // qa skips the last slot, the for_hint card. A stock card adds to hap when its
                // second child is named fin_int minus 2 for some slot, or any of f1 to f8. A slot
                // with fin_int 12 looks for "10", and an empty one with 1000 looks for "998".
                for (int qa = 0; qa < fin_int.Count - 1; qa++)
                {

                    for (int qe = 0; qe < obj.stock.Count; qe++)
                    {

                        if (obj.stock[qe].transform.GetChild(1).name == "" + (fin_int[qa] - 2))
                        {
                            hap = hap + 1;
                        }
                        else
                        {
                            if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f1)
                            {
                                hap = hap + 1;
                            }
                            else
                            {
                                if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f2)
                                {
                                    hap = hap + 1;
                                }
                                else
                                {
                                    if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f3)
                                    {
                                        hap = hap + 1;
                                    }
                                    else
                                    {
                                        if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f4)
                                        {
                                            hap = hap + 1;
                                        }
                                        else
                                        {
                                            if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f5)
                                            {
                                                hap = hap + 1;
                                            }
                                            else
                                            {
                                                if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f6)
                                                {
                                                    hap = hap + 1;
                                                }
                                                else
                                                {
                                                    if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f7)
                                                    {
                                                        hap = hap + 1;
                                                    }
                                                    else
                                                    {
                                                        if (obj.stock[qe].transform.GetChild(1).name == "" + gameplay.f8)
                                                        {
                                                            hap = hap + 1;
                                                        }
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }

                            }
                        }
                    }
                }

                // Only zero matters. When no stock card matches, the no-moves message shows for
                // 1.5 seconds without any charge, and hint_int is raised so both fallbacks below
                // are skipped.
                if (hap == 0)
                {
                    mov_cards.text = "NO USEFUL MOVES POSSIBLE";
                    MessageText.GetComponent<SpriteRenderer>().sprite = MessageTextArray[1];
                    yield return new WaitForSeconds(1.5f);
                    hint_int=hint_int + 1;
                    off_fn();
					
				
				}
			
			
			}
			
			
            // Stock fallback. Equal, nonzero counts in the stock and for_hint lists give the
            // restore message with sprite 2; otherwise a nonempty stock gives the draw message
            // with sprite 3. Both highlight rem_1 and charge the cost.
            if (hint_int == 0 && gameplay.for_hint_flag == 0)
            {
                int ct1 = obj.stock.Count;
                int ct2 = remainingcards.for_hint.Count;
                if (ct1 == ct2 && ct1 != 0)
                {
                    CoinMovement(HintCoin);
                    GameObject.Find("rem_1").transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                    mov_cards.text = "RESTORE THE STOCK";
                    MessageText.GetComponent<SpriteRenderer>().sprite = MessageTextArray[2];
                    hint_int += 1;
                }
                else
                {
                    if (ct1 != 0)
                    {
                        CoinMovement(HintCoin);
                        GameObject.Find("rem_1").transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                        mov_cards.text = "DRAW CARD FROM THE STOCK";
                        MessageText.GetComponent<SpriteRenderer>().sprite = MessageTextArray[3];
                        hint_int += 1;
                    }
                }
                // Waits and calls off_fn even when the stock is empty and no message was set. In
                // that case hint_int stays 0 and the last fallback runs.
                yield return new WaitForSeconds(1.5f);
                off_fn();
            }
            // Last resort, shown without charging.
            if (hint_int == 0 && gameplay.for_hint_flag == 0)
            {
                mov_cards.text = "NO USEFUL MOVES POSSIBLE";
                MessageText.GetComponent<SpriteRenderer>().sprite = MessageTextArray[1];
                yield return new WaitForSeconds(1.5f);
                off_fn();
            }


        }

        // This reset runs on every exit path, including a stop, so the next press starts from a
        // clean state.
        hint_int = 0;
        no_play = 0;
        CoinMove = false;
        // final and fin_int must be empty for hint_calc's fixed-index inserts to land at slots 0
        // to 10 next time.
        final.Clear();
        fin_int.Clear();
        firstplay_hint.Clear();
        // Only here does a finished hint allow the next one to start.
        hint_play = 0;
        break_flag = 0;
        // Restores the highlighting that each suggestion turned off.
        pop_up_script.highlight_int = 1;
		obj1.color_on();



    }
	
	


    /// <summary>
    /// Hides the table and stock highlights that wait turned on, and clears the message.
    /// </summary>
    public void off_fn()
    {
        CoinMove = false;
        // Works only while fin_int still holds the snapshot. Once wait has cleared it, this loop
        // does nothing and only the rem_1 and message resets apply.
        for (k = 0; k < fin_int.Count; k++)
        {
            // Turns off a table highlight only for empty slots among 0 to 9 whose highlight is on,
            // using the same table_ name as wait.
            if (final[k] == fake_card && k <= 9 && GameObject.Find("table_" + (k + 1)).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled == true)
            {

                GameObject.Find("table_" + (k + 1)).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
                mov_cards.text = " ";
                MessageText.GetComponent<SpriteRenderer>().sprite = null;
            }

        }
        // The rem_1 highlight is left on once the game is won (state 8) or time.LoseVar is true.
        if (win_script.won_flag != 8)
        {
            if (time.LoseVar != true)
            {
                if (GameObject.Find("rem_1").transform.GetChild(0).GetComponent<SpriteRenderer>().enabled == true)
                {
                    GameObject.Find("rem_1").transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
                    mov_cards.text = " ";
                    MessageText.GetComponent<SpriteRenderer>().sprite = null;
                }
            }
        }
        // The message is cleared on every call, whatever was hidden above.
        mov_cards.text = " ";
        MessageText.GetComponent<SpriteRenderer>().sprite = null;
    }


    /// <summary>
    /// Maps a distance to a tween duration in three steps: under 3 gives 0.3 seconds, under 8 gives
    /// 0.7, and anything else gives 1. Distances of 2, 5 and 12 take 0.3, 0.7 and 1 second.
    /// </summary>
    float HintCardSpeedCalculation(float distance)
    {
        return distance < 3 ? 0.3f : distance < 8 ? 0.7f : 1;
    }
}
