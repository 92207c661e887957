using UnityEngine;

/// <summary>
/// Table backgrounds, card faces and card backs. Each pick is saved: "theme_var_3" for the
/// background, "theme_var_1" for the faces and "theme_var_2" for the backs, which cardgen applies
/// again at start. x_var (background) and x_var1 (backs) are 0 when nothing is chosen, 1 while the
/// Christmas one is on and 2 once the player picked another, so that 25 December keeps the pick.
/// </summary>
public class theme : MonoBehaviour
{
    public static int x_var, x_var1;
    public cardgen obj;
    public audio_manager _audio;
    public GameObject theme_pop_up, background;
    public Sprite[] backgrounds;
    public Sprite xmas_background;
    // Each face set holds the 52 faces in face-name order (1 to 52); both decks share them.
    public Sprite[] faces1, faces2, faces3, faces4;
    public Sprite cardback1, cardback2, cardback3, cardback4, cardback5;

    public void thm1() { table_bg(1); }
    public void thm2() { table_bg(2); }
    public void thm3() { table_bg(3); }
    public void thm4() { table_bg(4); }
    public void thm5() { table_bg(5); }
    public void thm6() { table_bg(6); }

    public void xmas_bg()
    {
        background.GetComponent<SpriteRenderer>().sprite = xmas_background;
    }

    void table_bg(int n)
    {
        background.GetComponent<SpriteRenderer>().sprite = backgrounds[n - 1];
        PlayerPrefs.SetInt("theme_var_3", n);
        x_var = 2;
        PlayerPrefs.SetInt("xmas_int", x_var);
    }

    public void card_img() { card_faces(faces1, 1); }
    public void card_img1() { card_faces(faces2, 2); }
    public void card_img2() { card_faces(faces3, 3); }
    public void card_img3() { card_faces(faces4, 4); }

    void card_faces(Sprite[] faces, int n)
    {
        for (int i = 0; i < 104; i++)
        {
            Transform face = obj.card_array_tmp_first[i].transform.GetChild(1);
            face.GetComponent<SpriteRenderer>().sprite = faces[int.Parse(face.name) - 1];
        }
        PlayerPrefs.SetInt("theme_var_1", n);
    }

    public void card_back_img() { card_backs(cardback1); save_back(1); }
    public void card_back_img1() { card_backs(cardback2); save_back(2); }
    public void card_back_img2() { card_backs(cardback3); save_back(3); }
    public void card_back_img3() { card_backs(cardback4); save_back(4); }

    public void xmas_cardback()
    {
        card_backs(cardback5);
    }

    void card_backs(Sprite back)
    {
        for (int i = 0; i < 104; i++)
        {
            obj.card_array_tmp_first[i].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = back;
        }
    }

    void save_back(int n)
    {
        PlayerPrefs.SetInt("theme_var_2", n);
        x_var1 = 2;
        PlayerPrefs.SetInt("xmas_int1", x_var1);
    }

    public void theme_open()
    {
        if (cardgen.hint_inter == 0 && win_script.won_flag != 8)
        {
            _audio.AudioClipPlay(_audio.clk_sound);
            theme_pop_up.SetActive(true);
            gameplay.for_hint_flag = 1;
            cardgen.pop_up_int = 1;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().size = new Vector2(14f, 8.5f);
            GameObject.Find("pop_up_collider").transform.position = GameObject.Find("mid_pos").transform.position;
        }
    }

    public void theme_close()
    {
        if (theme_pop_up.activeSelf)
        {
            theme_pop_up.SetActive(false);
            GameObject.Find("pop_up_collider").GetComponent<BoxCollider2D>().enabled = false;
            cardgen.pop_up_int = 0;
        }
    }
}
