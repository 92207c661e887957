/// <summary>The game's own missing parts: auto-finish, closing up long columns, themes, statistics.</summary>
public class RuleTests
{
    static List<int> KingToAce(int deck, int suit) => Table.Suit(deck, suit).AsEnumerable().Reverse().ToList();

    [Fact]
    public void AutoFinishPlaysOutOneSuitColumnsAndWins()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 1");
        // Eight columns each hold one suit from king down to ace; stock and foundations are empty.
        var columns = Table.Empty(10);
        for (int c = 0; c < 8; c++) columns[c] = KingToAce(c / 4, c % 4);
        t.Save(Table.Layout(columns, Table.Empty(8), new List<int>()));
        t.Run("--seed 1", "wait 30", "show");
        for (int f = 1; f <= 8; f++) Assert.EndsWith("_13 (13)", t.Last("foundation " + f + ":"));
        Assert.Equal("", t.Last("column 1:"));
        Assert.Contains("sound win_sound", t.Output);
        t.NoErrors();
    }

    [Fact]
    public void LongColumnClosesUpAboveTheBoundAndStillTakesCards()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 1");
        // Column 1: three hearts of the second deck, then spades king to 3: fourteen cards, which
        // at the normal step would end below the bound (y -1.8). Column 2: the other deck's 2 of
        // spades. The rest is stock.
        var columns = Table.Empty(10);
        columns[0] = KingToAce(1, 1).Take(3).Concat(KingToAce(0, 0).Take(11)).ToList();
        columns[1] = new List<int> { 52 + 1 };
        var stock = Enumerable.Range(0, 104).Except(columns[0]).Except(columns[1]).ToList();
        t.Save(Table.Layout(columns, Table.Empty(8), stock));
        t.Run("--seed 1", "wait 1", "press print.print_fn", "tap spade_2", "wait 1", "press print.print_fn", "show");
        string[] tops = t.All("(").Where(l => l.Contains("      1    ")).ToArray();
        Assert.Equal(2, tops.Length);
        Assert.Contains("spade_3", tops[0]);
        Assert.Contains("spade_2", tops[1]);
        foreach (string top in tops) Assert.True(float.Parse(top.Split(',')[1]) > -1.8f, top);
        Assert.EndsWith("spade_3 spade_2", t.Last("column 1:"));
        Assert.Equal("", t.Last("column 2:"));
        t.NoErrors();
    }

    [Fact]
    public void PickedThemeIsOnTheTableAfterARestart()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 8", "press theme.theme_open", "wait 1", "show",
            "press theme.thm3", "press theme.card_img2", "press theme.card_back_img1", "tap hintcollider", "wait 1", "show");
        Assert.Contains("theme_pop_up", t.All("pop-ups:")[0]);
        Assert.Equal("none", t.Last("pop-ups:"));
        Assert.Equal("background backgrounds_2, faces faces3_0, backs cardback2", t.Last("look:"));
        t.Run("--seed 1", "wait 1", "show");
        Assert.Equal("background backgrounds_2, faces faces3_0, backs cardback2", t.Last("look:"));
    }

    [Fact]
    public void StatisticsKeepTheWinsAndTheFewestMovesAndShortestTime()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 1");
        SAVE save = Table.NearWon();
        // Wins the saved game after some seconds, then opens the statistics at the next start.
        void WinAndShowStatistics(string wait)
        {
            t.Save(save);
            t.Run("--seed 1", wait, "tap rem_1", "wait 1", "tap diamond_13", "wait 1");
            t.Run("--seed 1", "wait 8", "press pop_up_script.Statistics", "show");
        }
        WinAndShowStatistics("wait 3");
        Assert.Equal("1", t.Last("text wins:"));
        Assert.Equal("2", t.Last("text moves:"));
        Assert.Equal("00:00:03", t.Last("text times:"));

        // A slower second win with more moves keeps the first one's figures.
        save.save_move = 10;
        WinAndShowStatistics("wait 6");
        Assert.Equal("2", t.Last("text wins:"));
        Assert.Equal("2", t.Last("text moves:"));
        Assert.Equal("00:00:03", t.Last("text times:"));
        t.NoErrors();
    }
}
