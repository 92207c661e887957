/// <summary>Play on the table: resume, drag, stock, recycle, undo, hint and clock.</summary>
public class PlayTests
{
    /// <summary>
    /// Deal only waits. On a fresh data folder the first deal also shows the tip, which the runs
    /// below close with cardgen.do_close before they play.
    /// </summary>
    const string Deal = Table.Deal;

    [Fact]
    public void SavedGameIsRestoredAtTheNextStartAndItsUndoStillWorks()
    {
        var t = new Table();
        // This run deals on a fresh folder and plays diamond_1 to its foundation. It then drags,
        // and taps rem_1 to turn one stock card to the waste, so the next start has a game in
        // progress to restore.
        t.Run("--seed 1", Deal, "press cardgen.do_close", "wait 1", "tap diamond_1", "wait 1",
            "drag heart_6 heart_7", "wait 1", "tap rem_1", "wait 1", "show");
        // Shown re-reads t.Output on each call, so it must be called right after the Run it
        // describes. It gathers the ten column lines plus the last stock, foundation 4, move and
        // score lines.
        string[] Shown() => t.Columns().Concat(new[] { "stock:", "foundation 4:", "text movetext:", "score:" }.Select(t.Last)).ToArray();
        string[] before = Shown();
        // The same Table means the same data folder, so this run is a restart. Lines that match
        // under another seed show the board came from the save.
        t.Run("--seed 2", "wait 2", "show");
        string[] after = Shown();
        Assert.Equal(before, after);
        Assert.Equal("63 waste: 1 top club_1", t.Last("stock:"));
        t.Run("--seed 2", "wait 1", "press undo_script.UndoButton", "wait 1", "show");
        // Undo after the restart still reaches the stock turn made before it. The stock goes from
        // 63 with club_1 on the waste back to 64 with an empty waste.
        Assert.Equal("64 waste: 0 top -", t.Last("stock:"));
        // Output holds only the last Run, so this checks the undo run alone.
        t.NoErrors();
    }

    [Fact]
    public void DragKeepsFittingDropsAndSendsOthersBack()
    {
        var t = new Table();
        t.Run("--seed 1", "wait 1");
        var columns = Table.Empty(10);
        columns[0] = new List<int> { 12 };   // king of spades
        columns[1] = new List<int> { 11 };   // queen of spades
        columns[2] = new List<int> { 13 };   // ace of hearts
        columns[3] = new List<int> { 30 };   // 5 of clubs
        columns[5] = new List<int> { 47 };   // 9 of diamonds
        // Layout looks up every index from 0 to 103, so each must be placed exactly once. The
        // stock takes every card that is not in a column.
        var stock = Enumerable.Range(0, 104).Except(columns.SelectMany(c => c)).ToList();
        t.Save(Table.Layout(columns, Table.Empty(8), stock));
        // Drops that fit nothing snap back and add no move: diamond_9 onto a king, and heart_1
        // onto found_1, the spade foundation in Layout's suit order. The three drops that fit give
        // Moves : 3: the queen onto the king, heart_1 onto found_2, and club_5 into empty column
        // 5.
        t.Run("--seed 1", "wait 1", "drag diamond_9 spade_13", "wait 1", "drag heart_1 found_1", "wait 1", "show",
            "drag spade_12 spade_13", "wait 1", "drag heart_1 found_2", "wait 1", "drag club_5 table_5", "wait 1", "show");
        Assert.Equal("spade_13 spade_12", t.Last("column 1:"));
        Assert.Equal("heart_1 (1)", t.Last("foundation 2:"));
        Assert.Equal("", t.Last("column 4:"));
        Assert.Equal("club_5", t.Last("column 5:"));
        Assert.Equal("diamond_9", t.Last("column 6:"));
        Assert.Equal("Moves : 3", t.Last("text movetext:"));

        // A tapped card that fits no foundation or column top goes to the first empty column.
        t.Run("--seed 1", "wait 1", "tap diamond_9", "wait 1", "show");
        // Column 2 is the first empty column because spade_12 left it. Column 6 is emptied in
        // turn.
        Assert.Equal("diamond_9", t.Last("column 2:"));
        Assert.Equal("", t.Last("column 6:"));
        t.NoErrors();

        // A drop as the first move of a deal lands over the column's last card.
        t = new Table();
        // A fresh Table makes this the first deal, so Tip must close the tip before the drag.
        t.Run("--seed 32", Deal, Table.Tip, "drag spade_7 spade_8", "wait 1", "press print.print_fn");
        // x 7.20 is column 10, since -7.2 + 9 × 1.6 = 7.2. y 1.80 is 3.6 − 4 × 0.45, the fifth
        // slot, over the four dealt cards.
        Assert.StartsWith("(7.20, 1.80", t.Output.Split('\n').Single(l => l.Contains(" 10   spade_7")));
    }

    [Fact]
    public void StockDealsToTheWasteAndRecyclesInOrderWithUndo()
    {
        var t = new Table();
        // Sixty-three taps, each followed by a 0.4 s wait, empty the 63 cards left in the stock
        // after the first turn.
        var dealAll = Enumerable.Repeat(new[] { "tap rem_1", "wait 0.4" }, 63).SelectMany(c => c);
        t.Run("--seed 1", new[] { Deal, "press cardgen.do_close", "wait 1", "tap rem_1", "wait 1", "show",
            "tap club_1", "wait 1", "show" }.Concat(dealAll).Concat(new[] { "show", "tap stock", "wait 1", "show",
            "tap rem_1", "wait 1", "show", "press undo_script.UndoButton", "wait 1", "show",
            "press undo_script.UndoButton", "wait 1", "show" }).ToArray());
        // There is one stock line per show, in order: after the first turn, after club_1 leaves
        // the waste, emptied, recycled, one turn, the first undo and the second undo.
        string[] stock = t.All("stock:");
        Assert.Equal("63 waste: 1 top club_1", stock[0]);
        Assert.Equal("63 waste: 0 top -", stock[1]);
        Assert.StartsWith("0 waste: 63 top", stock[2]);
        Assert.Equal("63 waste: 0 top -", stock[3]);
        // The recycled stock deals in the same order as before.
        Assert.Equal("62 waste: 1 top club_10", stock[4]);
        Assert.Equal("63 waste: 0 top -", stock[5]);
        // The second undo reverses the recycle itself, back to the emptied stock.
        Assert.Equal(stock[2], stock[6]);
        Assert.Equal("club_1 (1)", t.Last("foundation 3:"));
        t.NoErrors();
    }

    [Fact]
    public void HintShowsAMoveOrTheStockOrThatNoMoveIsLeft()
    {
        var t = new Table();
        // The show 0.2 s after the press catches the highlighted hint card. The show 22 s later
        // finds the AutomaticHint pop-up.
        t.Run("--seed 1", Deal, "press cardgen.do_close", "wait 1", "press hint.HintButton", "wait 0.2", "show", "wait 22", "show");
        Assert.StartsWith("spade_1(Clone)", t.Last("hint card:"));
        Assert.Contains("AutomaticHint", t.Last("pop-ups:"));

        // No moves on the table: tops that fit nowhere, aces buried, the other deck on its foundations.
        int[] tops = { 12, 25, 38, 51, 9, 22, 35, 48, 6, 19 };
        var columns = Table.Empty(10);
        var rest = Enumerable.Range(0, 52).Except(tops).ToList();
        // The other 42 first-deck cards are dealt round robin under the tops, with card i of rest
        // going to column i % 10.
        for (int c = 0; c < 10; c++) columns[c] = rest.Where((_, i) => i % 10 == c).Append(tops[c]).ToList();
        var founds = Table.Empty(8);
        // Foundations 5 to 8 take the second deck's full suits, so every remaining card lies in a
        // column.
        for (int f = 4; f < 8; f++) founds[f] = Table.Suit(1, f - 4);
        t.Save(Table.Layout(columns, founds, new List<int>()));
        t.Run("--seed 1", "wait 1", "press hint.HintButton", "wait 2", "show");
        Assert.Equal("NO USEFUL MOVES POSSIBLE", t.Last("text mov_cards:"));

        // With that deck's queen and king of spades back in the stock, the hint points at the stock.
        founds[4].RemoveRange(11, 2);
        t.Save(Table.Layout(columns, founds, new List<int> { 63, 64 }));
        t.Run("--seed 1", "wait 1", "press hint.HintButton", "wait 0.2", "show");
        Assert.Equal("DRAW CARD FROM THE STOCK", t.Last("text mov_cards:"));
        t.NoErrors();
    }

    [Fact]
    public void ClockCountsSecondsAndMovesOnceTheTipIsClosed()
    {
        var t = new Table();
        t.Run("--seed 1", Deal, "press cardgen.do_close", "wait 6", "show", "tap diamond_1", "wait 1", "show");
        Assert.Equal("Time : 00:00:05", t.All("text timetext:")[0]);
        Assert.Equal("Moves : 1", t.Last("text movetext:"));
    }
}
