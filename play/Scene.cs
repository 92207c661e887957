// The table scene (index 2) as the engine would load it: its objects, the scripts on them and the
// scripts' inspector fields. Art is blank placeholder sprites. A script field gets the scene's one
// instance of its type; a GameObject, Text, Button, Toggle or Image field gets the scene object of
// its name, so fields that several scripts name alike share one object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scene
{
    // Panels and effects that stay hidden until a script shows them.
    public static readonly string[] Hidden = {
        "do_u_know", "TouchAgainQuit", "CollectPopUp", "pops", "MoreGames", "LeaderBoardPop", "Loader", "LeaveTable",
        "NoCoin", "Shop", "BackButtonWarning", "Blocker", "VideoRewardedPopUp", "CoinAnimation", "PopUpGameOver",
        "CoinLoss", "AutomaticHint", "WarningPopUp", "pop_ups", "pop1", "pop2", "new_", "opt", "rul", "statistics",
        "pop_up", "image1", "image2", "image3", "image4", "image5", "thank_image", "rate_pop_up", "final_pop_up",
        "TimeOver", "Winner", "Loser", "CoinAnimation1", "CoinAnimation2", "effect", "pop_up_bg", "won_anim",
        "won_anim1", "theme_pop_up", "Flag", "ShopObjects_0", "ShopObjects_1", "ShopObjects_2" };

    // Fields that name one scene object under another name.
    static readonly Dictionary<string, string> Alias = new Dictionary<string, string> {
        ["ChallengePopUp"] = "PopUpGameOver", ["LeaderBoard"] = "LeaderBoardPop", ["undo_but"] = "undo_on" };

    // Lengths of the arrays that the scripts index.
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int> {
        ["img"] = 104, ["MessageTextArray"] = 4, ["star"] = 4, ["backgrounds"] = 6, ["faces1"] = 52, ["faces2"] = 52,
        ["faces3"] = 52, ["faces4"] = 52, ["ClassicModeButtons"] = 8, ["ChallengeModeButtons"] = 4,
        ["TextFields"] = 3, ["ShopObjects"] = 3, ["table"] = 10, ["found"] = 8 };

    /// <summary>
    /// Only the first object made under a name is kept, so Obj and wiring see the first of the ten
    /// table_glow objects.
    /// </summary>
    static Dictionary<string, GameObject> named;
    /// <summary>
    /// One script per type; Script&lt;T&gt; replaces an earlier entry, and the assembly loop adds
    /// only types still missing.
    /// </summary>
    static Dictionary<Type, MonoBehaviour> scripts;

    public static T Instance<T>() where T : MonoBehaviour => (T)Instance(typeof(T));
    /// <summary>
    /// Null for types with no instance, such as remainingcards, Menu, ListBox and LobbyButtons, so
    /// Wire leaves such fields null.
    /// </summary>
    public static MonoBehaviour Instance(Type type) => scripts.TryGetValue(type, out var s) ? s : null;

    /// <summary>
    /// Every object and script exists before Wire runs, the prefab fields are set before it so it
    /// keeps them, and Hidden objects are turned off last.
    /// </summary>
    public static void Build(int index)
    {
        Engine.BeginLoad();
        // Fresh maps each build, so a rebuild never hands out objects of the previous scene.
        named = new Dictionary<string, GameObject>();
        scripts = new Dictionary<Type, MonoBehaviour>();
        var wired = new List<MonoBehaviour>();

        // Tagged MainCamera so Camera.main finds it for Program's screen points.
        Make("Main Camera", null, 0, 0, -100).AddComponent<Camera>().tag = "MainCamera";
        Sprite(Make("background", null, 0, 0, 60));

        // Columns along the top, the bound twelve steps below them, foundations, stock and waste below it.
        GameObject tables = Make("tables", null, 0, 0, 0);
        // Column i sits at x = -8.8 + 1.6i: column 1 at -7.2, column 10 at 7.2, each with a hidden
        // glow child.
        for (int i = 1; i <= 10; i++)
            Sprite(Make("table_glow", Make("table_" + i, tables, -8.8f + 1.6f * i, 3.6f, 0), -8.8f + 1.6f * i, 3.6f, 0.5f)).enabled = false;
        // The bound lands at y -1.8, the line that shrink keeps the columns above.
        Make("bound", null, 0, 3.6f - 12 * 0.45f, 0);
        GameObject foundations = Make("foundations", null, 0, 0, 0);
        for (int i = 1; i <= 8; i++) Make("found_" + i, foundations, -8.8f + 1.6f * i, -3.6f, 0);
        Make("foundation_base", foundations, 0, -3.6f, 0.5f);
        GameObject stocks = Make("stocks", null, 5.6f, -3.6f, 0.5f);
        Sprite(stocks).enabled = false;
        GameObject stock = Make("stock", stocks, 5.6f, -3.6f, 1f);
        Sprite(stock).enabled = false;
        // The collider and sprite start off; registering button here keeps the assembly loop from
        // adding a second one.
        Box(stock, 1.2f, 1.6f).enabled = false;
        wired.Add(Script<button>(stock));
        Sprite(Make("arrow", stocks, 5.6f, -3.6f, 1f)).enabled = false;
        Sprite(Make("stock_glow", Make("rem_1", stocks, 5.6f, -3.6f, 0), 5.6f, -3.6f, 0.5f)).enabled = false;
        Make("rem_2", stocks, 7.2f, -3.6f, 0);
        Sprite(Make("protection", null, 7.2f, -3.6f, 0));

        GameObject baseCard = Make("base_card", null, 0, 30, 0);
        Make("base_back", baseCard, 0, 30, 0);
        Make("base_front", baseCard, 0, 30, 0);
        Make("mid_pos", null, 0, 0, -60);
        Make("new_pos", null, 0, 1, -60);
        Make("opt_pos", null, 0, -1, -60);
        // Off at start; theme_open turns it on, resizes it to 14 by 8.5 and moves it to mid_pos.
        Box(Make("pop_up_collider", null, 0, 0, -60), 9, 5).enabled = false;
        // Its place is a corner clear of the cards and of the pop-ups' colliders, so a tap there is a
        // tap on the table; the box still covers the whole table.
        GameObject hintcollider = Make("hintcollider", null, -8.5f, 4.7f, 50);
        // The offset brings the box's centre back to the origin, so the 20 by 12 box spans x -10
        // to 10 and y -6 to 6 while the object itself sits in the corner.
        Box(hintcollider, 20, 12).offset = new Vector2(8.5f, -4.7f);
        wired.Add(Script<hint_stop>(hintcollider));
        GameObject cardpos = Make("cardpos", null, 5.6f, -3.6f, 0);
        // A Transform field named pos on any script gets cardpos, through Value.
        wired.Add(Script<cardgen>(cardpos));
        wired.Add(Script<ForVideoAd>(Make("ForVideoAd", null, 0, 0, 0)));
        wired.Add(Script<ad_Interstial>(Make("ForInterstitial", null, 0, 0, 0)));
        // Made now so the TextFields array's first element, named TextFields_0, is this object
        // with its CoinsTextDisplay child.
        Make("CoinsTextDisplay", Make("TextFields_0", null, 0, 0, 0), 0, 0, 0).AddComponent<Text>();
        GameObject audio = Make("audio", null, 0, 0, 0);
        foreach (string source in new[] { "gamesounds_source", "bg_source", "bg_source1" })
            Make(source, audio, 0, 0, 0).AddComponent<AudioSource>();

        GameObject host = Make("scripts", null, 0, 0, 0);
        // Every other MonoBehaviour type gets one instance on the scripts host; remainingcards
        // lives only on the card prefab, and Menu, ListBox and LobbyButtons hold only statics.
        foreach (Type t in typeof(cardgen).Assembly.GetTypes())
            if (typeof(MonoBehaviour).IsAssignableFrom(t) && !scripts.ContainsKey(t) && t != typeof(remainingcards)
                && t != typeof(Menu) && t != typeof(ListBox) && t != typeof(LobbyButtons))
            {
                var s = (MonoBehaviour)host.AddComponent(t);
                scripts[t] = s;
                wired.Add(s);
            }

        BuildWinAnimations();

        // The card prefab: child 0 the back, a little behind the face once the card turns up; the
        // face prefab becomes child 1 in cardgen.
        GameObject card = new GameObject("card");
        GameObject back = new GameObject("back");
        back.transform.SetParent(card.transform);
        back.transform.localPosition = new Vector3(0, 0, 0.01f);
        Sprite(back);
        Box(back, 1.2f, 1.6f);
        wired.Add(back.AddComponent<remainingcards>());
        Sprite(Make("back_glow", back, 0, 0, 0.01f)).enabled = false;
        GameObject front = new GameObject("front");
        Sprite(front);
        Box(front, 1.2f, 1.6f);
        wired.Add(front.AddComponent<gameplay>());
        // The marker is the face's first child, inactive; autofinish turns it on for a card that
        // reaches a foundation.
        Sprite(Make("marker", front, 0, 0, -0.001f)).gameObject.SetActive(false);
        Engine.MakePrefab(card);
        Engine.MakePrefab(front);
        cardgen table = Instance<cardgen>();
        table.card = card;
        table.front = front;

        foreach (MonoBehaviour s in wired) Wire(s);
        // Wire filled these arrays with objects named ClassicModeButtons_0 and so on; each gets a
        // Button if it lacks one.
        foreach (GameObject b in table.ClassicModeButtons) Part(b, typeof(Button));
        foreach (GameObject b in table.ChallengeModeButtons) Part(b, typeof(Button));
        // The coin costs sit on the challenge undo and hint buttons, the shop's items in the shop.
        Obj("UndoCoin").transform.SetParent(Obj("ChallengeModeButtons_0").transform);
        Obj("HintCoin").transform.SetParent(Obj("ChallengeModeButtons_1").transform);
        // ShopObjects_0 to ShopObjects_2 are also in Hidden, so they are hidden with the rest.
        foreach (Image item in table.ShopObjects) item.transform.SetParent(Obj("Shop").transform);
        Obj("Blocker").AddComponent<BoxCollider2D>().size = new Vector2(20, 12);
        Obj("rul").transform.localScale = new Vector3(0.95f, 0.95f, 1f);
        foreach (string text in new[] { "wins", "moves", "times" }) Obj(text).transform.SetParent(Obj("statistics").transform);
        foreach (string part in new[] { "image1", "image2", "image3", "image4", "image5", "thank_image", "rate_image", "submit_button", "remind_button" })
            Obj(part).transform.SetParent(Obj("rate_pop_up").transform);
        // Every Hidden name goes through Obj, so a panel no field names still exists, inactive.
        foreach (string name in Hidden) Obj(name).SetActive(false);
        Engine.EndLoad();
    }

    static void BuildWinAnimations()
    {
        GameObject smiley = Make("winning_animation", null, 0, 1, -4);
        Markers(Make("face", smiley, 0, 1, -4), 26, i => Ring(i, 26, 3.5f, 1));
        // Mouth x runs -1.65 to 1.65 in 0.3 steps; y is -0.2 at both ends and dips toward -1.2 in
        // the middle, where sin(i·π/11) nears 1.
        Markers(Make("mouth", smiley, 0, 0, -4), 12, i => new Vector3(-1.65f + 0.3f * i, -0.2f - (float)Math.Sin(i * Math.PI / 11), -4));
        Markers(Make("eye", smiley, 0, 2, -4), 2, i => new Vector3(-1.2f + 2.4f * i, 2, -4));
        Markers(Make("crown", smiley, 0, 4.6f, -4), 12, i => new Vector3(-2.75f + 0.5f * i, 4.6f + 0.3f * (i % 2), -4));
        Make("smiley_glow", smiley, 0, 1, -4);
        // The smiley's five children are face, mouth, eye, crown and smiley_glow, so all start
        // hidden.
        for (int i = 0; i < 5; i++) smiley.transform.GetChild(i).gameObject.SetActive(false);
        Sprite(Make("last_parent", null, 0, 0, 0));

        GameObject star = Make("star (0)", null, 0, 0, -15);
        Markers(star, 6, i => Ring(i, 6, 0.5f, 0));
        // Integer division places them: i 1 at (-2, 2.5), 2 at (2, 2.5), 3 at (6, -2.5), 4 at (-6,
        // -2.5).
        for (int i = 1; i <= 4; i++) Make("star (" + i + ")", null, -6 + 4 * (i % 4), 2.5f - 5 * (i / 3), -15);
        // Each arm is a line of 17 markers, the arms a fifth of a turn apart, radius 0.3 to 3.5;
        // Ring gives z -4, so they sit at -4 whatever their parent's z.
        for (int arm = 1; arm <= 5; arm++)
            Markers(Make("star" + arm, null, 0, 0, -15), 17, i => Ring(arm - 1, 5, 0.3f + 0.2f * i, 0));
        Make("center0", null, 0, 0, -15);
        for (int i = 1; i <= 15; i++) Make("pos" + i, null, Ring(i, 15, 4, 0).x, Ring(i, 15, 4, 0).y, -15);

        // Both swords climb 0.24 per marker from y -3 to 3, sword1 from x -3 to 3 and sword2 from
        // 3 to -3, so their lines cross at the origin.
        for (int s = 1; s <= 2; s++)
            Markers(Make("sword" + s, null, 0, 0, -6), 26, i => new Vector3(s == 1 ? -3 + 0.24f * i : 3 - 0.24f * i, -3 + 0.24f * i, -6));

        GameObject ship = Make("Ship", null, 0, 1.18f, -5);
        foreach (string part in new[] { "mainblue", "mainred", "rail1", "rail2", "penta", "red3", "top" })
            Markers(Make(part, ship, 0, 1.18f, -5), 4, i => new Vector3(-1.5f + i, 1.18f, -5));

        GameObject butterfly = Make("butterfly", null, -6, -2, -2);
        butterfly.tag = "butterfly";
        foreach (string wing in new[] { "left", "right" })
        {
            GameObject w = Make("wing_" + wing, butterfly, -6, -2, -2);
            w.tag = wing;
            Sprite(Make("wing_card", w, -6, -2, -2));
        }
        Make("butterfly (1)", null, 6, -2, -2);
        Make("a", null, -7, -4, -2);
        Make("b", null, 7, 4, -2);
    }

    /// <summary>
    /// Angle i/count of a full turn, clockwise from the top: i 0 gives (0, y + radius).
    /// </summary>
    static Vector3 Ring(int i, int count, float radius, float y) =>
        new Vector3(radius * (float)Math.Sin(2 * Math.PI * i / count), y + radius * (float)Math.Cos(2 * Math.PI * i / count), -4);

    static void Markers(GameObject parent, int count, Func<int, Vector3> at)
    {
        for (int i = 0; i < count; i++)
        {
            Vector3 p = at(i);
            Make(parent.name + "_" + i, parent, p.x, p.y, p.z);
        }
    }

    /// <summary>
    /// Parents first, then sets the position, so the given coordinates are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, z);
        if (!named.ContainsKey(name)) named[name] = go;
        return go;
    }

    static SpriteRenderer Sprite(GameObject go)
    {
        var r = go.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite("blank");
        return r;
    }

    static BoxCollider2D Box(GameObject go, float w, float h)
    {
        var b = go.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h);
        return b;
    }

    static T Script<T>(GameObject go) where T : MonoBehaviour, new()
    {
        T s = go.AddComponent<T>();
        scripts[typeof(T)] = s;
        return s;
    }

    // A plain scene object of that name, made on first use.
    static GameObject Obj(string name)
    {
        // Unregistered names get an unparented object at z -50 with a blank sprite.
        if (named.TryGetValue(name, out var go)) return go;
        go = Make(name, null, 0, 0, -50);
        Sprite(go);
        return go;
    }

    static Component Part(GameObject go, Type type)
    {
        // An existing component is reused, so fields of one type and name share one component.
        Component c = go.GetComponent(type);
        if (c != null) return c;
        c = go.AddComponent(type);
        // A toggle shows its state with the image of its first child and of that child's child.
        if (c is Toggle)
        {
            GameObject background = Make("Background", go, 0, 0, -50);
            background.AddComponent<Image>();
            Make("Checkmark", background, 0, 0, -50).AddComponent<Image>();
        }
        return c;
    }

    static void Wire(MonoBehaviour s)
    {
        // Walks from the script's type up to MonoBehaviour, each level's public instance fields
        // once; fields already set are kept, aliases pick the object name, and an array field gets
        // Sizes' length, 0 when absent.
        for (Type t = s.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(s) != null) continue;
                string name = Alias.TryGetValue(f.Name, out var other) ? other : f.Name;
                object value = Value(f.FieldType, name, f.Name == "pos");
                if (f.FieldType.IsArray)
                {
                    Type e = f.FieldType.GetElementType();
                    var array = Array.CreateInstance(e, Sizes.TryGetValue(f.Name, out int n) ? n : 0);
                    // table and found map to table_1 to table_10 and found_1 to found_8, the
                    // objects Build made; others are named field_i, as img_0 to img_103.
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(Value(e, f.Name == "table" ? "table_" + (i + 1) : f.Name == "found" ? "found_" + (i + 1) : name + "_" + i, false), i);
                    value = array;
                }
                // Null values, from unknown types or scripts with no instance, leave the field
                // untouched.
                if (value != null) f.SetValue(s, value);
            }
    }

    static object Value(Type type, string name, bool cardPosition)
    {
        // MonoBehaviour and Transform are tested before Component, since both are Components;
        // otherwise a script or Transform field would go through Part.
        if (typeof(MonoBehaviour).IsAssignableFrom(type)) return Instance(type);
        if (type == typeof(GameObject)) return Obj(name);
        if (type == typeof(Transform)) return cardPosition ? named["cardpos"].transform : Obj(name).transform;
        if (typeof(Component).IsAssignableFrom(type)) return Part(Obj(name), type);
        if (type == typeof(Sprite)) return new Sprite(name);
        if (type == typeof(AudioClip)) return new AudioClip(name);
        return null;
    }
}
