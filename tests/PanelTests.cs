/// <summary>The panels and settings: new deal, replay, options, rules, statistics, quit, back and Escape.</summary>
public class PanelTests
{
    const string Start = Table.Deal, Tip = Table.Tip;

    [Fact]
    public void NewDealAsksOnceThenDealsAFreshGame()
    {
        var t = new Table();
        // Only the first new_deal shows the new_ question, which shut closes. A second press shows
        // no pop-up, hint_stop.popups opens pop_ups and closes clears it.
        t.Run("--seed 1", Start, Tip, "wait 1", "tap diamond_1", "wait 1",
            "press pop_up_script.new_deal", "wait 1", "show", "press pop_up_script.shut", "wait 1", "show",
            "press pop_up_script.new_deal", "wait 1", "tap hintcollider", "wait 1", "show",
            "press hint_stop.popups", "wait 1", "show", "press hint_stop.closes", "wait 1", "show",
            "press hint_stop.popups", Start, "show");
        Assert.Equal(new[] { "new_", "none", "none", "pop_ups", "none", "none" }, t.All("pop-ups:"));
        string[] first = t.All("column 1:");
        // Column 1 differs between the first and last show, so a new deal was laid out.
        Assert.NotEqual(first[0], first[^1]);
        string[] moves = t.All("text movetext:");
        // The tap on diamond_1 counted one move, and the fresh deal starts again at 0.
        Assert.Equal(("Moves : 1", "Moves : 0"), (moves[0], moves[^1]));
        t.NoErrors();

        // The fresh deal is the one saved, and the question is not asked again.
        t.Run("--seed 1", "wait 3", "show", "press hint_stop.popups", Start, "show");
        string[] next = t.All("column 1:");
        // Without Start, the stored game comes back, and its column 1 equals the last one of the
        // run before.
        Assert.Equal(first[^1], next[0]);
        // hint_stop.popups followed by Start then deals another game without asking.
        Assert.NotEqual(next[0], next[1]);
        Assert.Equal(new[] { "none", "none" }, t.All("pop-ups:"));
    }

    [Fact]
    public void NewDealInChallengeBetsAfterOneWarning()
    {
        var t = new Table();
        // WarningNo leaves the 250 coins and the deal as they were.
        t.Run("--challenge 100 60 250 --seed 1", Start, Tip, "wait 1", "press hint_stop.new_game", "wait 1", "show",
            "press hint_stop.WarningNo", "wait 1", "show");
        Assert.Contains("pop-ups: WarningPopUp", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        Assert.Equal("250", t.Last("coins:"));
        string old = t.Last("column 1:");

        // No coin figure is given, so the 250 carry over. WarningYes takes the 100 bet, leaving
        // 150, and ToggleWarning turns the warning off.
        t.Run("--challenge 100 60 --seed 1", "wait 3", "press hint_stop.new_game", "toggle hint_stop.ToggleWarning",
            "press hint_stop.WarningYes", Start, "show");
        Assert.Equal("150", t.Last("coins:"));
        Assert.NotEqual(old, t.Last("column 1:"));

        // Once told not to warn, the bet is taken at once.
        t.Run("--challenge 100 60 --seed 1", "wait 3", "press hint_stop.new_game", Start, "show");
        // With the warning off, 150 less another 100 leaves 50, taken without a pop-up.
        Assert.Equal("50", t.Last("coins:"));
        Assert.Equal("none", t.Last("pop-ups:"));
        t.NoErrors();
    }

    [Fact]
    public void ReplayLaysOutTheSameDealAgain()
    {
        var t = new Table();
        t.Run("--seed 1", Start, Tip, "wait 1", "show");
        string[] deal = t.Columns();

        // Tapping rem_1 deals one card to the waste, taking the stock from 64 to 63 with club_1 on
        // top. Replay restores 64 cards, an empty waste, the same columns and zero moves and time.
        t.Run("--seed 1", "wait 3", "tap diamond_1", "wait 1", "tap rem_1", "wait 1",
            "press replay.popup", "wait 1", "show", "press replay.close", "wait 1", "show",
            "press replay.popup", "wait 1", "press replay.replay_button", "wait 1", "show");
        Assert.Contains("pop-ups: pop_up", t.Output);
        Assert.Contains("stock: 63 waste: 1 top club_1", t.Output);
        Assert.Equal(deal, t.Columns());
        Assert.Equal("64 waste: 0 top -", t.Last("stock:"));
        Assert.Equal("Moves : 0", t.Last("text movetext:"));
        Assert.Equal("Time : 00:00:00", t.Last("text timetext:"));
        Assert.Equal("none", t.Last("pop-ups:"));

        // After replay, the stock deals the same club_1 first again.
        t.Run("--seed 1", "wait 3", "tap rem_1", "wait 1", "show");
        Assert.Equal("63 waste: 1 top club_1", t.Last("stock:"));
        t.NoErrors();
    }

    [Fact]
    public void SoundAndVibrationTogglesAreSavedAndRestored()
    {
        var t = new Table();
        // The toggles are pressed in this run and read back in the next, so their states must be
        // saved between runs.
        t.Run("--seed 1", Start, Tip, "wait 1", "press pop_up_script.options", "wait 1", "show",
            "toggle pop_up_script.sound", "toggle vibrate.vibrate_off_on", "press pop_up_script.opt_shut", "wait 1", "show");
        Assert.Contains("pop-ups: opt", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));

        // Muted with vibration on: a card with no place only vibrates.
        t.Run("--seed 1", "wait 3", "tap spade_12", "wait 1",
            "press pop_up_script.options", "toggle pop_up_script.sound", "toggle vibrate.vibrate_off_on");
        Assert.Contains("vibrate", t.Output);
        Assert.DoesNotContain("sound error_sound", t.Output);

        t.Run("--seed 1", "wait 3", "tap spade_12", "wait 1");
        Assert.Contains("sound error_sound", t.Output);
        Assert.DoesNotContain("vibrate", t.Output);
        t.NoErrors();

        // Once options closes, a card where the panel was takes a tap again.
        var columns = Table.Empty(10);
        columns[4] = Enumerable.Range(1, 12).Reverse().ToList();   // spade king down to 2
        // Only the first foundation starts filled, with card 0, and ids 13 to 103 form the stock.
        // Together the three lists hold each id from 0 to 103 once.
        var founds = Table.Empty(8);
        founds[0].Add(0);
        t.Save(Table.Layout(columns, founds, Enumerable.Range(13, 91).ToList()));
        t.Run("--seed 1", "wait 1", "press pop_up_script.options", "wait 1", "press pop_up_script.opt_shut", "wait 1",
            "tap spade_2", "wait 1", "show");
        // spade_2 reaches foundation 1 only if the closed options panel no longer catches the tap.
        Assert.Equal("spade_2 (2)", t.Last("foundation 1:"));
    }

    [Fact]
    public void RulesOpenAndClose()
    {
        var t = new Table();
        t.Run("--seed 1", Start, Tip, "wait 1", "press pop_up_script.rules", "wait 1", "show",
            "press pop_up_script.shut_rules", "wait 1", "show");
        Assert.Contains("pop-ups: rul", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        t.NoErrors();
    }

    [Fact]
    public void StatisticsShowWhatIsStored()
    {
        var t = new Table();
        t.Run("--seed 1", Start, Tip, "wait 1", "press pop_up_script.Statistics", "wait 1", "show");
        Assert.Equal("statistics", t.Last("pop-ups:"));
        // Nothing is stored yet, so the wins text is not written.
        Assert.Null(t.Last("text wins:"));

        // The appended lines use the tab-separated i format the PlayerPrefs stub reads. Timing
        // 3725000 ms is 3725 seconds, shown as 01:02:05.
        File.AppendAllText(Path.Combine(t.Data, "playerprefs.txt"), "i\twins\t3\ni\tmoving\t140\ni\ttiming\t3725000\n");
        t.Run("--seed 1", "wait 3", "press pop_up_script.Statistics", "wait 1", "show",
            "press pop_up_script.shut_statistics", "wait 1", "show");
        Assert.Contains("text wins: 3", t.Output);
        Assert.Contains("text moves: 140", t.Output);
        Assert.Contains("text times: 01:02:05", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        // The wins text is written once, when the panel opens, and not again when it shuts.
        Assert.Equal(1, t.Output.Split("text wins:").Length - 1);
        t.NoErrors();
    }

    [Fact]
    public void QuitAsksThenEndsTheRun()
    {
        var t = new Table();
        t.Run("--seed 1", Start, Tip, "wait 1", "press cardgen.quit_game", "wait 1", "show",
            "press cardgen.no", "wait 1", "show", "press cardgen.quit_game", "press cardgen.quit", "show");
        Assert.Contains("pop-ups: pops", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        Assert.EndsWith("quit", t.Output.TrimEnd());
        t.NoErrors();
    }

    [Fact]
    public void EscapeClosesPopUpsElseGoesBack()
    {
        var t = new Table();
        // Two pop-ups are open at once, and one Escape closes both. A further Escape with none
        // open asks for scene 0.
        t.Run("--seed 1", Start, Tip, "wait 1", "press pop_up_script.new_deal", "press pop_up_script.options", "wait 1", "show",
            "key escape", "wait 1", "show", "wait 1", "key escape", "wait 1");
        Assert.Contains("pop-ups: new_ opt", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        Assert.EndsWith("scene 0 requested (that scene is not in this code)", t.Output.TrimEnd());

        // Challenge: the warning first; once told not to warn, the coins are reported and the lobby asked for.
        var c = new Table();
        // In challenge, Escape shows BackButtonWarning and NoBackButton closes it. A second
        // Escape, with ToggleWarning set and YesBackButton pressed, asks for scene 1.
        c.Run("--online --challenge 100 60 500 --seed 1", Start, Tip, "wait 1", "key escape", "wait 1", "show",
            "press cardgen.NoBackButton", "wait 1", "show", "key escape", "wait 1",
            "toggle cardgen.ToggleWarning", "press cardgen.YesBackButton", "wait 1");
        Assert.Contains("pop-ups: BackButtonWarning", c.Output);
        Assert.Equal("none", c.Last("pop-ups:"));
        Assert.EndsWith("scene 1 requested (that scene is not in this code)", c.Output.TrimEnd());

        // No coin figure is given, so the earlier 500 carry over to the coins board. With the
        // warning turned off, Escape goes straight to scene 1.
        c.Run("--online --challenge 100 60 --seed 1", Start, "press leaderboard.LeaderBoardCoin", "key escape", "wait 1");
        Assert.Contains("leaderboard LEADERBOARD_COINS_ID: local_player 500", c.Output);
        Assert.EndsWith("scene 1 requested (that scene is not in this code)", c.Output.TrimEnd());
        c.NoErrors();
    }
}
