/*
 * Wins games through the table program and checks what a user sees: pop-ups, win sounds, coin
 * totals and the printed card positions. Runs on one Table share its data folder, so a save, the
 * win count and the coins carry from one run into the next. WinLast plays out NearWon: tap rem_1
 * turns the lone king of diamonds to the waste, and tapping diamond_13 puts it on the last
 * foundation. Regex only collapses whitespace in the printed log lines.
 */
using System.Text.RegularExpressions;

/// <summary>The classic and challenge wins, their animations and the other animations, as a user drives them.</summary>
public class WinTests
{
    /// <summary>
    /// The first wait gives the restored save time to load before the taps.
    /// </summary>
    static readonly string[] WinLast = { "wait 3", "tap rem_1", "wait 1", "tap diamond_13" };

    [Fact]
    public void PlayingTheLastCardWinsCountsTheWinAndEndsOnTheFinalPopUp()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 1");
        t.Save(Table.NearWon());
        // The win deletes the save, as the file check below requires.
        t.Run("--seed 1 --online", [.. WinLast, "wait 2", "show", "wait 20", "show"]);
        Assert.Contains("sound win_sound", t.Output);
        Assert.Contains("text skip: TOUCH TO SKIP", t.Output);
        Assert.Equal("LeaderBoardPop final_pop_up pop_up_bg", t.Last("pop-ups:"));
        Assert.False(File.Exists(Path.Combine(t.Data, "gamesave.save")));
        t.NoErrors();

        // The next start deals anew.
        t.Run("--seed 1", "wait 8", "show");
        // Four cards in every column show a fresh deal, since the save is gone.
        for (int c = 1; c <= 10; c++) Assert.Equal(4, t.Column(c).Length);
    }

    [Fact]
    public void EachWinCountHasItsAnimationAndNoAfterAWinDealsAnew()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 1");
        t.Save(Table.NearWon());
        // Quits, answers no, then waits 8 s for a fresh deal, ready for the next shortcut win.
        string[] again = { "press cardgen.quit_game", "press cardgen.no", "wait 8" };
        t.Run("--seed 1 --online", [
            .. WinLast, "wait 2", "tap hintcollider", "wait 1", "show",        // win 1: the smiley, skipped
            .. again, "show",
            "press win_script.win_button", "wait 3", "show", "wait 20", "show", // 2: the ship
            .. again, "press win_script.win_button", "wait 12", "show",         // 3: the sword
            .. again, "press win_script.win_button", "wait 2", "show", "wait 15", "show"]); // 0: the stars
        // These are the seven shows in order. "none" follows the tap that skips the smiley, and
        // the third win ends on the rating pop-up instead of the final one.
        Assert.Equal(new[] {
            "final_pop_up pop_up_bg", "none",
            "Flag", "LeaderBoardPop final_pop_up pop_up_bg",
            "rate_pop_up pop_up_bg",
            "effect", "LeaderBoardPop final_pop_up pop_up_bg" }, t.All("pop-ups:"));
        // The prefix swallows "win", so it is put back. The two sounds alternate from win to win.
        Assert.Equal(new[] { "win_sound", "win_sound1", "win_sound", "win_sound1" }, t.All("sound win").Select(l => "win" + l));
        Assert.Equal(4, t.Column(1).Length);
        t.NoErrors();

        // The win shortcut on a first win lays the smiley out of full foundations.
        var first = new Table();
        // A fresh data folder makes this shortcut the first win.
        first.Run("--seed 1", Table.Deal, Table.Tip, "press win_script.win_button", "wait 2", "tap hintcollider", "wait 1", "show");
        Assert.Equal("final_pop_up pop_up_bg", first.Last("pop-ups:"));
        first.NoErrors();
    }

    [Fact]
    public void ChallengeWinPaysAfterTheCoinsAndAsksForARatingEveryThirdWin()
    {
        var t = new Table();
        string[] win = { "wait 8", "press win_script.win_button", "wait 1.1", "show", "wait 2.2", "show" };
        // The third number sets the starting coins: 5000 plus the 2300 won shows as 7300. Later
        // runs leave it out and carry the coins on, so 7300 + 2300 = 9600.
        t.Run("--seed 1 --online --challenge 1000 300 5000", win);
        Assert.Contains("PopUpGameOver Winner", t.Last("pop-ups:"));
        Assert.Equal("05:00", t.Last("text BetTime:"));
        Assert.Equal("04:31", t.Last("text TimeTaken:"));
        Assert.Equal("2300", t.Last("text WinAmount:"));
        Assert.Equal(new[] { "5000", "7300" }, t.All("coins:"));
        t.NoErrors();

        t.Run("--seed 1 --online --challenge 1000 300", win);
        Assert.Equal("9600", t.Last("coins:"));
        t.Run("--seed 1 --online --challenge 1000 300", win);
        // On the third win the rating pop-up is last, and the coins still read 9600.
        Assert.Equal("rate_pop_up", t.Last("pop-ups:"));
        Assert.Equal("9600", t.Last("coins:"));
        t.NoErrors();
    }

    [Fact]
    public void TheOtherAnimationsRunAndTheDebugLogPrintsTheColumnTops()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 8", "press cardgen.do_close", "press print.print_fn",
            "press winning_anim.star_animation", "wait 10", "press winning_anim.butterfly_anim", "wait 12",
            "press winanimate.win_check", "wait 11", "press print.print_fn");
        t.NoErrors();
        // All strips the "(" prefix, so it is put back, whitespace runs collapse and the object
        // suffix goes. Each print_fn prints ten column tops, so two presses give 20 lines.
        string[] log = t.All("(").Select(l => Regex.Replace("(" + l, @"\s+", " ").Replace(" (UnityEngine.GameObject)", "")).ToArray();
        Assert.Equal(20, log.Length);
        // y 2.25 is 3.6 − 3 × 0.45, the slot of the fourth dealt card in column 1.
        Assert.Equal("(-7.20, 2.25, -0.00) 1 heart_6", log[0]);
        // win_check lays cards 0 to 44 out and leaves the rest stacked at its start corner.
        Assert.Equal("(190.00, 540.00, 0.00) 1 heart_6", log[10]);
        Assert.Equal("(-304.00, 653.00, 0.00) 2 spade_1", log[11]);
        Assert.Equal("(590.00, 183.40, 0.00) 10 club_11", log[19]);
    }
}
