/// <summary>The deal and a tap, through the program as a user starts it.</summary>
public class TableTests
{
    [Fact]
    public void DealsTenColumnsOfFourAndShowsTheTipOnce()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 8", "show");
        for (int c = 1; c <= 10; c++) Assert.Equal(4, t.Column(c).Length);
        Assert.Equal("64 waste: 0 top -", t.Last("stock:"));
        Assert.Contains("do_u_know", t.Last("pop-ups:"));
        t.NoErrors();

        // Only the column tops take a press: the covered bottom card of column 1 stays put.
        t.Run("--seed 1", "wait 1", "tap club_10", "wait 1", "show");
        Assert.Equal("club_10 spade_11 diamond_8 heart_6", t.Last("column 1:"));
        Assert.Equal("Moves : 0", t.Last("text movetext:"));
    }

    [Fact]
    public void TapPlaysACardWhereItFitsElseSoundsAnError()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 8", "press cardgen.do_close", "wait 1",
            "tap diamond_1", "wait 1", "show",
            "tap spade_12", "wait 1", "show");
        Assert.Equal("diamond_1 (1)", t.Last("foundation 4:"));
        Assert.Equal("club_2 club_13 spade_11", t.Last("column 5:"));
        Assert.Contains("sound error_sound", t.Output);
        Assert.Equal("club_9 spade_8 diamond_13 spade_12", t.Last("column 3:"));
        Assert.Equal("Moves : 1", t.Last("text movetext:"));
        t.NoErrors();

        // A tap while a hint still runs finds its place afresh and keeps a card that has none.
        t = new Table();
        t.Run("--seed 41", Table.Deal, Table.Tip, "tap heart_1", "wait 1", "press hint.HintButton", "wait 0.1",
            "drag heart_6 heart_7", "wait 0.3", "tap heart_6", "wait 1", "show");
        Assert.Equal("heart_10 club_10 diamond_4 heart_7 heart_6", t.Last("column 10:"));
    }
}
