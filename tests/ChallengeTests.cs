/// <summary>The challenge table, coins, the shop, the rewarded video, sign-in, rating and more games.</summary>
public class ChallengeTests
{
    const string Start = Table.Deal, Tip = Table.Tip;

    [Fact]
    public void ChallengeCountsDownAndAtZeroLosesThenEscapeTwiceQuits()
    {
        var t = new Table();
        // Going by the asserts, the three numbers after --challenge are bet, seconds and coins:
        // the 100 bet gives the undo price 10, 6 gives the 00:00:06 clock, and 1000 gives the coin
        // text.
        t.Run("--seed 1 --online --challenge 100 6 1000", Start, Tip, "wait 2", "show", "wait 2", "show");
        Assert.Equal("1000", t.Last("text CoinsTextDisplay:"));
        Assert.Equal("10", t.Last("text UndoCoin:"));
        // Two seconds of waiting between the shows take the clock from 6 down to 4.
        Assert.Equal(new[] { "Time Remaining : 00:00:06", "Time Remaining : 00:00:04" },
            t.All("text timetext:"));
        t.NoErrors();

        // Waiting 9 seconds runs the 6-second clock out. The first Escape adds TouchAgainQuit, and
        // a second Escape one second later ends the run.
        t.Run("--seed 1 --online --challenge 100 6 1000", Start, "wait 9", "show", "tap rem_1",
            "key escape", "show", "wait 1", "key escape", "show");
        Assert.Equal(new[] { "PopUpGameOver TimeOver Loser", "TouchAgainQuit PopUpGameOver TimeOver Loser" },
            t.All("pop-ups:"));
        Assert.Equal("Time Remaining : 00:00:00", t.Last("text timetext:"));
        // After the loss, no undo price is written in this run.
        Assert.Null(t.Last("text UndoCoin:"));
        // The loss message, the interstitial and the daily score update must appear in this order.
        Assert.Matches(@"You Lose\r?\ninterstitial ad shown \(stand-in\)\r?\nUpdate dailyScore Success", t.Output);
        // The board is cleared: the stock pile is gone, so there is nothing named rem_1 to tap.
        Assert.Equal(new[] { "no object named rem_1" }, t.All("error:"));
        // The last line is the one the Application.Quit stub prints.
        Assert.EndsWith("quit", t.Output.TrimEnd());
    }

    [Fact]
    public void UndoAndHintCostATenthOfTheBetElseOpenTheNoCoinOffer()
    {
        var t = new Table();
        // At a 100 bet, undo and each hint cost 10, so 1000 falls to 990, then 980, then 970.
        t.Run("--seed 1 --challenge 100 300 1000", Start, Tip, "wait 1", "tap diamond_1", "wait 1",
            "press undo_script.UndoButton", "wait 2", "show", "press hint.HintButton", "wait 3", "show",
            "wait 3", "press hint.HintButton", "wait 3", "show");
        // Each hint costs, also one right after a hint whose card flew to its place.
        Assert.Equal(new[] { "990", "980", "970" }, t.All("coins:"));
        Assert.Equal("970", t.Last("text CoinsTextDisplay:"));
        t.NoErrors();

        var poor = new Table();
        // With 5 coins, the price of 10 can't be paid, so undo and hint each open NoCoin instead.
        poor.Run("--seed 1 --challenge 100 300 5", Start, Tip, "wait 1", "tap diamond_1", "wait 1",
            "press undo_script.UndoButton", "show", "press cardgen.CloseShopVideoAdButton", "show",
            "press hint.HintButton", "show", "press cardgen.CloseShopVideoAd", "press cardgen.CloseLeaveTable", "show");
        Assert.Equal(new[] { "NoCoin", "none", "NoCoin", "none" }, poor.All("pop-ups:"));
        // The refused undo leaves diamond_1 on its foundation and the 5 coins untouched.
        Assert.Equal("diamond_1 (1)", poor.Last("foundation 4:"));
        Assert.Equal("5", poor.Last("text CoinsTextDisplay:"));
        poor.NoErrors();
    }

    [Fact]
    public void ShopShowsItsItemsInTurnUntilClosed()
    {
        var t = new Table();
        // Every 1.5 seconds the shop moves on to its next item, and after the third it wraps back
        // to the first. CloseShop clears it.
        t.Run("--seed 1 --challenge 100 300 1000", Start, Tip, "press cardgen.ShopPopUp", "show",
            "wait 1.5", "show", "wait 1.5", "show", "wait 1.5", "show", "press cardgen.CloseShop", "show");
        Assert.Equal(new[] { "Shop ShopObjects_0", "Shop ShopObjects_1", "Shop ShopObjects_2",
            "Shop ShopObjects_0", "none" }, t.All("pop-ups:"));
        t.NoErrors();
    }

    [Fact]
    public void RewardedVideoAddsCoinsOnceAndRetriesTheRebetCutShortForCoins()
    {
        var t = new Table();
        // hint_stop.popups with 5 coins against a 100 bet opens NoCoin, and the rewarded video is
        // played from there.
        t.Run("--seed 1 --challenge 100 300 5", Start, Tip, "press hint_stop.popups", "press hint_stop.closes",
            "press hint_stop.popups", "show", "press adcolonyadrequest.PlayAd", "wait 1", "show",
            "press ForVideoAd.OkVideoRewarded", "press ForVideoAd.OkVideoRewarded", "wait 1", "show");
        Assert.Contains("pop-ups: NoCoin", t.Output);
        Assert.Contains("rewarded video ad played (stand-in)", t.Output);
        Assert.Contains("pop-ups: VideoRewardedPopUp", t.Output);
        // The reward counts only once, though OkVideoRewarded is pressed twice: 5 plus 2500 gives
        // 2505.
        Assert.Equal("2505", t.Last("text CoinsTextDisplay:"));
        Assert.Equal("2505", t.Last("coins:"));
        // With coins enough, the rebet that NoCoin cut short is tried again and stops at the
        // new-game warning.
        Assert.Equal("WarningPopUp", t.Last("pop-ups:"));
        t.NoErrors();
    }

    /// <summary>
    /// The prefs hold wins 12, moves 150 and time 200000 ms, and the board file holds 9, 170 and
    /// 100000. A merge therefore takes wins and moves from the prefs and the time from the board.
    /// </summary>
    static Table Stored()
    {
        var t = new Table();
        File.WriteAllText(Path.Combine(t.Data, "playerprefs.txt"), "i\twins\t12\ni\tmoving\t150\ni\ttiming\t200000\n");
        File.WriteAllText(Path.Combine(t.Data, "leaderboards.txt"),
            "LEADERBOARD_WINS_ID\t9\nLEADERBOARD_MOVES_ID\t170\nLEADERBOARD_TIME_ID\t100000\n");
        return t;
    }

    [Fact]
    public void SignsInWhenOnlineMergesTheStoredFiguresAndShowsTheBoards()
    {
        var t = Stored();
        t.Run("--seed 1 --online", Start, Tip, "press pop_up_script.Statistics", "show", "press pop_up_script.shut_statistics",
            "press leaderboard.OnShowLeaderBoard", "show", "press leaderboard.LeaderBoardWin", "press leaderboard.LeaderBoardTime",
            "press leaderboard.LeaderBoardMove", "press leaderboard.LeaderBoardCoin", "press cardgen.CloseLB", "show");
        Assert.Contains("Login Sucess", t.Output);
        // The higher wins, the fewer moves and the shorter time of the two.
        Assert.Equal(("12", "150", "00:01:40"), (t.Last("text wins:"), t.Last("text moves:"), t.Last("text times:")));
        Assert.Contains("pop-ups: LeaderBoardPop", t.Output);
        // Each board button prints the best from leaderboards.txt. So wins shows the file's 9, not
        // the stored 12, and coins, which has no line in the file, shows 0.
        Assert.Contains("leaderboard LEADERBOARD_WINS_ID: local_player 9", t.Output);
        Assert.Contains("leaderboard LEADERBOARD_TIME_ID: local_player 100000", t.Output);
        Assert.Contains("leaderboard LEADERBOARD_MOVES_ID: local_player 170", t.Output);
        Assert.Contains("leaderboard LEADERBOARD_COINS_ID: local_player 0", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        t.NoErrors();

        // In challenge the button reports the coins and shows their board.
        t.Run("--seed 1 --online --challenge 100 300 1000", Start, "press leaderboard.OnShowLeaderBoard", "show");
        Assert.Contains("leaderboard LEADERBOARD_COINS_ID: local_player 1000", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));

        var offline = Stored();
        offline.Run("--seed 1", Start, Tip, "press pop_up_script.Statistics", "show", "press pop_up_script.shut_statistics",
            "press leaderboard.OnShowLeaderBoard", "press leaderboard.LeaderBoardWin", "show");
        // Offline there is no sign-in and no board output, and the statistics keep the stored
        // time: 200000 ms, or 00:03:20.
        Assert.DoesNotContain("Login", offline.Output);
        Assert.DoesNotContain("leaderboard ", offline.Output);
        Assert.Equal(("12", "150", "00:03:20"), (offline.Last("text wins:"), offline.Last("text moves:"), offline.Last("text times:")));
        Assert.Equal("none", offline.Last("pop-ups:"));
        offline.NoErrors();

        // Empty boards leave the stored best standing; the moves board keeps the fewer moves.
        var empty = Stored();
        File.Delete(Path.Combine(empty.Data, "leaderboards.txt"));
        empty.Run("--seed 1 --online", Start, Tip, "press pop_up_script.Statistics", "show");
        Assert.Equal(("150", "00:03:20"), (empty.Last("text moves:"), empty.Last("text times:")));
        File.WriteAllText(Path.Combine(empty.Data, "leaderboards.txt"), "LEADERBOARD_MOVES_ID\t300\nLEADERBOARD_TIME_ID\t900000\n");
        SAVE save = Table.NearWon();
        // The 250 saved moves plus the taps on rem_1 and diamond_13 give 252. This beats the
        // file's 300 under the keep-the-lower rule for moves, so 252 is printed although the
        // stored best is 150.
        save.save_move = 250;
        empty.Save(save);
        empty.Run("--seed 1 --online", "wait 13", "tap rem_1", "wait 1", "tap diamond_13", "wait 1", "press leaderboard.LeaderBoardMove");
        Assert.Contains("leaderboard LEADERBOARD_MOVES_ID: local_player 252", empty.Output);
    }

    [Fact]
    public void RatingSubmitThanksAndOpensTheStoreOnlyForFiveStars()
    {
        // The third win online asks for a rating.
        Table ThirdWin(params string[] then)
        {
            var t = new Table();
            // Stored wins of 2 make the win pressed in the run the third.
            File.WriteAllText(Path.Combine(t.Data, "playerprefs.txt"), "i\twins\t2\n");
            t.Run("--seed 1 --online", [Start, Tip, "press win_script.win_button", "wait 12", .. then]);
            return t;
        }
        var t = ThirdWin("press rate_it_script.submit", "show", "press rate_it_script.rating_3", "show",
            "press rate_it_script.submit", "show", "wait 2.1", "show");
        // Submitting with no stars keeps the rating pop-up. Picking 3 shows image1 to image3,
        // submitting then adds thank_image, and about two seconds later only the final pop-up is
        // left.
        Assert.Equal(new[] { "rate_pop_up pop_up_bg", "image1 image2 image3 rate_pop_up pop_up_bg",
            "image1 image2 image3 thank_image rate_pop_up pop_up_bg", "final_pop_up pop_up_bg" }, t.All("pop-ups:"));
        // Below five stars, no store page is opened.
        Assert.DoesNotContain("open ", t.Output);

        var five = ThirdWin("press rate_it_script.rating_5", "press rate_it_script.submit", "show", "wait 1.1");
        Assert.Equal("final_pop_up pop_up_bg", five.Last("pop-ups:"));
        // Five stars open the store page, seen through the open line the OpenURL stub prints.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", five.Output);
        five.NoErrors();

        // Remind skips the thanks and goes straight to the final pop-up.
        var later = ThirdWin("press rate_it_script.rating_2", "press rate_it_script.remind", "show");
        Assert.Equal("final_pop_up pop_up_bg", later.Last("pop-ups:"));
    }

    [Fact]
    public void MoreGamesOpensOnlyOnlineAndItsButtonsOpenTheirPages()
    {
        var t = new Table();
        // Offline, the button only reports No Internet and opens nothing.
        t.Run("--seed 1", Start, Tip, "press pop_up_script.MoreGamesButton", "show");
        Assert.Contains("No Internet", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));

        t.Run("--seed 1 --online", Start, "press pop_up_script.MoreGamesButton", "show", "press pop_up_script.Solitaire",
            "press pop_up_script.Tripeaks", "press pop_up_script.Pyramid", "press pop_up_script.Freecell",
            "press pop_up_script.FacebookLike", "press pop_up_script.CloseMoreGames", "show");
        Assert.Contains("pop-ups: MoreGames", t.Output);
        // Each of the four game buttons opens its own store page, and the Facebook button opens
        // its page.
        foreach (string page in new[] { "solitaire", "tripeaks", "pyramid", "freecell" })
            Assert.Contains("open https://play.google.com/store/apps/details?id=com.example." + page, t.Output);
        Assert.Contains("open https://www.facebook.com/example.page/", t.Output);
        Assert.Equal("none", t.Last("pop-ups:"));
        t.NoErrors();
    }
}
