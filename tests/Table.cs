using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the built table program as a user would: a child process with its own data folder, fed
/// commands one a line. Runs of one Table share the folder, so a later run is a restart.
/// </summary>
sealed class Table
{
    /// <summary>Long enough for the deal to settle; the first deal ever then shows the tip, closed by Tip.</summary>
    public const string Deal = "wait 8", Tip = "press cardgen.do_close";

    public readonly string Data = Directory.CreateTempSubdirectory("table").FullName;
    public string Output = "";

    public string Run(string options, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "play.dll"));
        start.ArgumentList.Add("--data");
        start.ArgumentList.Add(Data);
        foreach (string o in options.Split(' ', StringSplitOptions.RemoveEmptyEntries)) start.ArgumentList.Add(o);
        using Process p = Process.Start(start);
        Task<string> output = p.StandardOutput.ReadToEndAsync(), errors = p.StandardError.ReadToEndAsync();
        foreach (string c in commands) p.StandardInput.WriteLine(c);
        p.StandardInput.Close();
        Assert.True(p.WaitForExit(120_000), "the table did not finish");
        Output = output.Result + errors.Result;
        return Output;
    }

    /// <summary>The rest of every line of the output that starts with this prefix, in order.</summary>
    public string[] All(string prefix) =>
        Output.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length).Trim()).ToArray();

    /// <summary>The rest of the last line of the output that starts with this prefix.</summary>
    public string Last(string prefix) => All(prefix).LastOrDefault();

    public string[] Column(int n) => Last("column " + n + ":").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    public string[] Columns() => Enumerable.Range(1, 10).Select(c => Last("column " + c + ":")).ToArray();
    public int Number(string prefix) => int.Parse(Regex.Match(Last(prefix), @"-?\d+").Value);

    public void NoErrors() => Assert.DoesNotContain("error:", Output);

    /// <summary>Writes a saved game, as the game writes it, for the next start to restore.</summary>
    public void Save(SAVE data)
    {
        using FileStream f = File.Create(Path.Combine(Data, "gamesave.save"));
        new BinaryFormatter().Serialize(f, data);
    }

    static readonly string[] Suits = { "spade", "heart", "club", "diamond" };

    /// <summary>
    /// A save with the cards laid out as given: each card is its index in the game's build order
    /// (0 to 103: spades, hearts, clubs, diamonds of the first deck, then the second), each column
    /// bottom to top, each foundation ace first; the stock is face down.
    /// </summary>
    public static SAVE Layout(List<int>[] columns, List<int>[] foundations, List<int> stock)
    {
        var s = new SAVE();
        var place = new Dictionary<int, (float x, float y, float z, bool down)>();
        for (int c = 0; c < columns.Length; c++)
            for (int j = 0; j < columns[c].Count; j++)
                place[columns[c][j]] = (-7.2f + 1.6f * c, 3.6f - 0.45f * j, -0.001f * j, false);
        for (int f = 0; f < 8; f++)
            for (int j = 0; j < foundations[f].Count; j++)
                place[foundations[f][j]] = (-7.2f + 1.6f * f, -3.6f, -0.1f - 0.01f * j, false);
        for (int j = 0; j < stock.Count; j++) place[stock[j]] = (5.6f, -3.6f, -0.001f * (j + 1), true);
        for (int k = 0; k < 104; k++)
        {
            var (x, y, z, down) = place[k];
            s.save_card.Add("back_" + (k + 1));
            s.save_positionx.Add(x);
            s.save_positiony.Add(y);
            s.save_positionz.Add(z);
            s.save_tag.Add(Suits[k % 52 / 13]);
            s.save_rotation.Add(down);
        }
        List<string> Names(List<int> cards) => cards.Select(k => "back_" + (k + 1)).ToList();
        List<string>[] tables = { s.save_table1, s.save_table2, s.save_table3, s.save_table4, s.save_table5,
            s.save_table6, s.save_table7, s.save_table8, s.save_table9, s.save_table10 };
        for (int c = 0; c < columns.Length; c++) tables[c].AddRange(Names(columns[c]));
        List<string>[] founds = { s.save_found1, s.save_found2, s.save_found3, s.save_found4,
            s.save_found5, s.save_found6, s.save_found7, s.save_found8 };
        for (int f = 0; f < 8; f++) founds[f].AddRange(Names(foundations[f]));
        s.save_stock.AddRange(Names(stock));
        // A foundation expects the face after its top: suit block start plus the cards on it.
        int[] next = foundations.Select((f, i) => 1 + 13 * (i % 4) + f.Count).ToArray();
        (s.save_f1, s.save_f2, s.save_f3, s.save_f4, s.save_f5, s.save_f6, s.save_f7, s.save_f8) =
            (next[0], next[1], next[2], next[3], next[4], next[5], next[6], next[7]);
        (s.save_x1, s.save_x2, s.save_x3, s.save_x4, s.save_x5, s.save_x6, s.save_x7, s.save_x8) =
            (foundations[0].Count, foundations[1].Count, foundations[2].Count, foundations[3].Count,
             foundations[4].Count, foundations[5].Count, foundations[6].Count, foundations[7].Count);
        s.save_replay_playingcard.AddRange(Names(columns.SelectMany(c => c).ToList()));
        s.save_replay_remaincard.AddRange(Names(stock));
        return s;
    }

    /// <summary>Suit s (0 spade to 3 diamond) of deck d, ace first.</summary>
    public static List<int> Suit(int d, int s) => Enumerable.Range(52 * d + 13 * s, 13).ToList();

    /// <summary>All foundations full but the second deck's king of diamonds, which is alone in the stock.</summary>
    public static SAVE NearWon()
    {
        List<int>[] f = Enumerable.Range(0, 8).Select(i => Suit(i / 4, i % 4)).ToArray();
        f[7].RemoveAt(12);
        return Layout(Empty(10), f, new List<int> { 103 });
    }

    public static List<int>[] Empty(int n) => Enumerable.Range(0, n).Select(_ => new List<int>()).ToArray();
}
