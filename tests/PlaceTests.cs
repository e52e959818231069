// Places 0 to 32: each place's script through the example's game scene and commands.
using Xunit;

/// <summary>
/// Each test writes a saved game at one place with Game.At, runs commands, then checks labelled
/// screen lines and the placeFlag slots saved to the file. The indexer gives null when a label is
/// missing from the screen and "" when it is there but empty.
/// </summary>
public class PlaceTests
{
    /// <summary>
    /// Eight items, one for each of the eight boxes, so no box is free. Place 2 uses this to check
    /// that item 7 is not taken when there is nowhere to put it.
    /// </summary>
    const string Full = "1 2 3 4 5 6 7 9";

    [Fact]
    public void Place0ExitDoorOpensOnlyWithTheTvOnAndTheCodeDone()
    {
        // Every placeFlag slot is 0 here, so tap 0 only plays donotopen1 and no DoorOpenImg0 line
        // is printed.
        Game game = Game.At(0).Run("tap 0");
        Assert.Equal("donotopen1", game["sounds"]);
        Assert.Equal("", game["shown"]);
        Assert.Null(game["DoorOpenImg0"]);
        Assert.Equal("4", game.Run("tap 1")["place"]);

        // "64=2 4=1" sets slot 64 to 2 and slot 4 to 1. Slot 64 reaches 2 in the Place 11 test and
        // slot 4 reaches 1 in the Place 4 test.
        game = Game.At(0, "64=2 4=1").Run("tap 0");
        Assert.Equal("soundlogo36", game["sounds"]);
        Assert.Equal("", game["DoorOpenImg0"]);
        Assert.Equal("tap1", game["taps"]);
        Assert.Equal("bg0", game["shown"]);
    }

    [Fact]
    public void Place1HallLeadsToSixPlacesAndThroughTheOpenedEntrance()
    {
        int[] targets = { 0, 2, 3, 24, 25, 26 };
        // Each target gets its own fresh game, so every tap starts from place 1. For example, tap
        // 3 leads to 24.
        for (int k = 0; k < targets.Length; k++) Assert.Equal(targets[k].ToString(), Game.At(1).Run("tap " + k)["place"]);
        // Slot 3 at 1 is what the Place 3 entrance saves. It turns tap 2's target from 3 into 20.
        Game game = Game.At(1, "3=1").Run("tap 2");
        Assert.Equal("20", game["place"]);
        Assert.Equal("door-open1", game["sounds"]);
    }

    [Fact]
    public void Place2OpensTheViewThenTakesItem7Once()
    {
        // With full boxes, tap 1 leaves slot 2 at 0 and keeps tap1 on offer, so the item is still
        // there.
        Game game = Game.At(2, boxes: Full).Run("tap 0");
        Assert.Equal("tap1", game["taps"]);
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal(0, game.Run("tap 1").Flag(2));
        Assert.Equal("tap1", game["taps"]);

        // With free boxes, item 7 goes into box 0. Leaving with close and center and tapping again
        // offers nothing.
        game = Game.At(2).Run("tap 0", "tap 1");
        Assert.Equal("7 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(2));
        Assert.Equal("", game["shown"]);
        Assert.Equal("", game.Run("close", "center", "tap 1")["taps"]);
    }

    [Fact]
    public void Place3EntranceTakesItem2AndThenOpensTo20()
    {
        // Box 0 holds 5 and box 1 holds 2. Using item 5 only plays donotopen1. Item 2 is removed
        // and sets slot 3.
        Game game = Game.At(3, boxes: "5 2").Run("box 0", "tap 0");
        Assert.Equal("donotopen1", game["sounds"]);
        Assert.Equal("tap0", game["taps"]);
        game.Run("box 1", "tap 0");
        Assert.Equal("key-in1", game["sounds"]);
        Assert.Equal("5 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(3));
        Assert.Equal("tap1", game["taps"]);
        Assert.Equal("20", game.Run("tap 1")["place"]);
        Assert.Equal("door-open1", game["sounds"]);
    }

    [Fact]
    public void Place4TvTakesItem10OnlyAfterTheCode()
    {
        // With slot 64 at 1, item 10 is not taken. Box 0 still shows it, marked with the * it gets
        // after box 0 is selected.
        Game game = Game.At(4, "64=1", "10").Run("box 0", "tap 0");
        Assert.Equal("", game["shown"]);
        Assert.Equal("10* - - - - - - -", game["boxes"]);
        // With slot 64 at 2, a tap with no item selected shows nothing. Item 10 then shows bg0,
        // sets slot 4 and leaves every box empty.
        game = Game.At(4, "64=2", "10").Run("tap 0");
        Assert.Equal("", game["shown"]);
        game.Run("box 0", "tap 0");
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal("correct2", game["sounds"]);
        Assert.Equal(1, game.Flag(4));
        Assert.Equal("- - - - - - - -", game["boxes"]);
    }

    [Fact]
    public void Place5HubOpensItsThreeWaysOnceThePanelsAreSolved()
    {
        Assert.Equal("6", Game.At(5).Run("tap 0")["place"]);
        Assert.Equal("7", Game.At(5).Run("tap 1")["place"]);
        // Until slot 6 is set, tap 2 keeps the player at place 5.
        Assert.Equal("5", Game.At(5).Run("tap 2")["place"]);
        // Slot 6 at 1 shows bg0 and adds taps 1 to 4. Taps 2, 3 and 4 lead to 8, 30 and 32.
        Game game = Game.At(5, "6=1");
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal("tap1 tap2 tap3 tap4", game["taps"]);
        int[] targets = { 8, 30, 32 };
        for (int k = 0; k < 3; k++) Assert.Equal(targets[k].ToString(), Game.At(5, "6=1").Run("tap " + (k + 2))["place"]);
    }

    [Fact]
    public void Place6SixPanelsSolvedMoveTo8ASecondLater()
    {
        // One tap sets panel 0 to panel1 and two taps set panel 1 to panel2. The sounds line lists
        // only the last command's sounds, hence a single cursor2.
        Game game = Game.At(6).Run("tap 0", "tap 1", "tap 1");
        Assert.Equal("bg0=panel1 bg1=panel2 bg2=panel0 bg3=panel0 bg4=panel0 bg5=panel0", game["shown"]);
        Assert.Equal("cursor2", game["sounds"]);
        // The last panel to change completes the set 1,2,0,0,0,1. This removes every tap, adds
        // bg6, plays correct2 and sets slot 6.
        game.Run("tap 5");
        Assert.Equal("", game["taps"]);
        Assert.EndsWith("bg5=panel1 bg6", game["shown"]);
        Assert.Equal("cursor2 correct2", game["sounds"]);
        Assert.Equal(1, game.Flag(6));
        // The move happens only once a full second has passed: 0.9 s keeps place 6, and the next
        // 0.1 s reaches 8.
        Assert.Equal("6", game.Run("wait 0.9")["place"]);
        Assert.Equal("8", game.Run("wait 0.1")["place"]);
        Assert.Equal("slidingdoor-open1", game["sounds"]);
    }

    [Fact]
    public void Place6PanelsWrapAfter11AndUnsolvedOnesResetOnEntry()
    {
        // Eleven taps reach panel11 and a twelfth wraps to panel0.
        Game game = Game.At(6).Run(Game.Repeat("tap 2", 11));
        Assert.Contains("bg2=panel11", game["shown"]);
        Assert.Contains("bg2=panel0", game.Run("tap 2")["shown"]);
        Assert.Contains("bg3=panel1", game.Run("tap 3")["shown"]);
        // Center leaves for the hub and the hub's tap 0 comes back to place 6. That entry resets
        // the unsolved panel 3 to panel0.
        Assert.Contains("bg3=panel0", game.Run("center", "tap 0")["shown"]);
    }

    [Fact]
    public void Place7Place16Place21Place32PlainViewsOnlyMove()
    {
        foreach (int place in new[] { 7, 16, 21, 32 })
        {
            // In each of these plain views, tap 0 keeps the same place and only prints a move line
            // starting with "center->".
            Game game = Game.At(place).Run("tap 0");
            Assert.Equal(place.ToString(), game["place"]);
            Assert.StartsWith("center->", game["move"]);
        }
        // Slot 51 holds the way in that the Place 20 crossing saves, and it picks bg0 or bg1.
        Assert.Equal("bg0", Game.At(21, "51=1")["shown"]);
        Assert.Equal("bg1", Game.At(21, "51=2")["shown"]);
    }

    [Fact]
    public void Place8TakesItem10Once()
    {
        Game game = Game.At(8).Run("tap 0", "close");
        Assert.Equal("10 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(8));
        Assert.Equal("", game["shown"]);
        // Restart reads the saved file again, so slot 8 survives a new start. The item is not
        // offered a second time and no ItemDialog line appears.
        game.Restart().Run("load game", "tap 0");
        Assert.Equal("10 - - - - - - -", game["boxes"]);
        Assert.Equal("", game["taps"]);
        Assert.Null(game["ItemDialog"]);
    }

    [Fact]
    public void Place10ClockCloseUpsAndTheWayTo18()
    {
        Game game = Game.At(10);
        // Tap 4 is offered only inside a close-up, and the later steps use it to leave one before
        // choosing the next.
        Assert.Equal("tap0 tap2 tap3", game["taps"]);
        Assert.Equal("background=view0", game["shown"]);
        game.Run("tap 2");
        Assert.Equal("tap4", game["taps"]);
        Assert.Equal("bg0=view3 background=view0", game["shown"]);
        Assert.Equal("bg0=view5 background=view0", game.Run("tap 4", "tap 3")["shown"]);
        // Tap 4 followed by tap 0 leads to place 18.
        Assert.Equal("18", game.Run("tap 4", "tap 0")["place"]);
    }

    [Fact]
    public void Place10OpenBookcaseGivesItem3()
    {
        // Slot 18 is what solving place 18 saves. It switches the background to view1 and adds
        // tap1, the bookcase that gives item 3.
        Game game = Game.At(10, "18=1");
        Assert.Equal("tap1", game["taps"]);
        Assert.Equal("bg0=view2 bg1 background=view1", game["shown"]);
        game.Run("tap 1", "close");
        Assert.Equal("3 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(10));
        Assert.Equal("bg0=view4 background=view1", game.Run("tap 4", "tap 2")["shown"]);
        Assert.Equal("bg0=view6 background=view1", game.Run("tap 4", "tap 3")["shown"]);
    }

    [Fact]
    public void Place11FallenBlockGivesItem1()
    {
        // Slot 11 counts the steps: the first tap gives 1 and bg0, and the second gives item 1 and
        // 2.
        Game game = Game.At(11).Run("tap 0");
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal(1, game.Flag(11));
        game.Run("tap 0");
        Assert.Equal("1 - - - - - - -", game["boxes"]);
        Assert.Equal(2, game.Flag(11));
        Assert.Equal("tap1 tap2", game["taps"]);
    }

    [Fact]
    public void Place11TvTakesItems11Then10AndGivesItem10BackAfterTheCode()
    {
        // Box 0 holds 11 and box 1 holds 10. Item 10 does nothing while slot 63 is 0, so the order
        // matters: item 11 first, then 10.
        Game game = Game.At(11, boxes: "11 10").Run("box 1", "tap 1");
        Assert.Equal(0, game.Flag(63));
        game.Run("box 0", "tap 1");
        Assert.Equal(1, game.Flag(63));
        Assert.Equal("- 10 - - - - - -", game["boxes"]);
        game.Run("box 1", "tap 1");
        Assert.Equal(2, game.Flag(63));
        Assert.Equal("bg1 bg2 bg3 bg4", game["shown"]);
        // Entering with slot 63 at 1 restores only the first two images.
        Assert.Equal("bg1 bg2", Game.At(11, "63=1")["shown"]);

        // With slot 63 at 2 and slot 64 at 1, the tap gives item 10 back and sets slot 64 to 2,
        // the value Places 0 and 4 check.
        game = Game.At(11, "63=2 64=1").Run("tap 1");
        Assert.Equal("10 - - - - - - -", game["boxes"]);
        Assert.Equal(2, game.Flag(64));
        Assert.Equal("tap0 tap2", game["taps"]);
        Assert.Equal("bg1 bg2 bg5", game["shown"]);
    }

    [Fact]
    public void Place12SafeOpensInTwoStepsAndStartsClosed()
    {
        // Tap 1 opens in two steps: the first sets slot 12 to 1, and the second adds bg1 and taps
        // 0 to 2.
        Game game = Game.At(12).Run("tap 1");
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal(1, game.Flag(12));
        game.Run("tap 1");
        Assert.Equal("bg0 bg1", game["shown"]);
        Assert.Equal("tap0 tap1 tap2", game["taps"]);
        // Tap 2 shuts it again and returns slot 12 to 0.
        game.Run("tap 2");
        Assert.Equal("", game["shown"]);
        Assert.Equal(0, game.Flag(12));
        Assert.Equal("13", game.Run("tap 0")["place"]);
        // Even with slot 12 at 1 saved, one tap after entry gives just bg0.
        Assert.Equal("bg0", Game.At(12, "12=1").Run("tap 1")["shown"]);
    }

    [Fact]
    public void Place13EachTapRemovesTheNextCover()
    {
        Game game = Game.At(13);
        // Each tap removes one cover. After the third nothing is left, and after four taps slot 13
        // reads 3.
        foreach (string shown in new[] { "bg1 bg2", "bg2", "", "" }) Assert.Equal(shown, game.Run("tap 0")["shown"]);
        Assert.Equal(3, game.Flag(13));
        Assert.Equal("bg2", Game.At(13, "13=2")["shown"]);
    }

    [Fact]
    public void Place14HubLeadsToFourPlacesAndHidesWhatIsDone()
    {
        int[] targets = { 15, 16, 17, 29 };
        for (int k = 0; k < targets.Length; k++) Assert.Equal(targets[k].ToString(), Game.At(14).Run("tap " + k)["place"]);
        // Both images show at first. Slot 29 at 2 hides bg0 and slot 17 at 1 hides bg1.
        Assert.Equal("bg0 bg1", Game.At(14)["shown"]);
        Assert.Equal("bg1", Game.At(14, "29=2")["shown"]);
        Assert.Equal("bg0", Game.At(14, "17=1")["shown"]);
    }

    [Fact]
    public void Place15TakesThePhone()
    {
        // The phone is item 0. Once slot 15 is set, the place offers no tap at all.
        Game game = Game.At(15).Run("tap 0");
        Assert.Equal("0 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(15));
        Assert.Equal("", game["taps"]);
        Assert.Equal("", game["shown"]);
        Assert.Equal("", Game.At(15, "15=1")["taps"]);
    }

    [Fact]
    public void Place17ThreeUsesOfItem12ThenItem11()
    {
        // A tap with no item selected changes nothing in the three boxes holding item 12.
        Game game = Game.At(17, boxes: "12 12 12").Run("tap 0", "tap 1");
        Assert.Equal("bg4", game["shown"]);
        Assert.Equal("12 12 12 - - - - -", game["boxes"]);
        // Slot 62 counts the uses of item 12, and each use is removed from its box.
        game.Run("box 0", "tap 0");
        Assert.Equal("bg0 bg4", game["shown"]);
        Assert.Equal(1, game.Flag(62));
        // After the third use, bg4 goes, tap1 is offered and slot 17 becomes 1.
        game.Run("box 1", "tap 0", "box 2", "tap 0");
        Assert.Equal("bg0 bg1 bg2 bg3", game["shown"]);
        Assert.Equal("tap1", game["taps"]);
        Assert.Equal(1, game.Flag(17));
        // Tap 1 gives item 11 into box 0, which is now free.
        game.Run("tap 1");
        Assert.Equal("11 - - - - - - -", game["boxes"]);
        Assert.Equal(2, game.Flag(17));
        Assert.Equal("bg0 bg1 bg2", Game.At(17, "17=2 62=3")["shown"]);
    }

    [Fact]
    public void Place18TwelveColourPanelsSolvedMoveTo10ASecondLater()
    {
        // Six taps on panel 3 reach colour5, and a seventh drops its bg3= entry from the shown
        // line.
        Game game = Game.At(18).Run(Game.Repeat("tap 3", 6));
        Assert.Contains("bg3=colour5", game["shown"]);
        Assert.DoesNotContain("bg3=", game.Run("tap 3")["shown"]);
        // These taps complete the set: taps go, bg12 appears and slot 18 is set. Like place 6, it
        // moves a second later.
        game.Run("tap 0", "tap 11", "tap 11");
        Assert.Equal("", game["taps"]);
        Assert.EndsWith("bg11=colour1 bg12", game["shown"]);
        Assert.Equal("cursor2 correct2", game["sounds"]);
        Assert.Equal(1, game.Flag(18));
        Assert.Equal("18", game.Run("wait 0.9")["place"]);
        Assert.Equal("10", game.Run("wait 0.1")["place"]);
    }

    [Fact]
    public void Place19Item4IsTakenOnlyFromTheFirstWayIn()
    {
        // Slot 50 at 1 is the first way in from the crossing. Only that way offers item 4 and sets
        // slot 19.
        Game game = Game.At(19, "50=1").Run("tap 0");
        Assert.Equal("4 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(19));
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal("bg0", Game.At(19, "50=1 19=1")["shown"]);
        // Slot 50 at 2 offers no tap and shows bg2.
        game = Game.At(19, "50=2");
        Assert.Equal("", game["taps"]);
        Assert.Equal("bg2", game["shown"]);
    }

    [Fact]
    public void Place20CrossingSavesTheWayInAndMoves()
    {
        // Each row holds the target place, the slot and the value saved. For example, tap 1 goes
        // to 19 and saves 2 in slot 50.
        int[][] ways = { new[] { 19, 50, 1 }, new[] { 19, 50, 2 }, new[] { 21, 51, 1 }, new[] { 21, 51, 2 } };
        for (int k = 0; k < ways.Length; k++)
        {
            Game game = Game.At(20).Run("tap " + k);
            Assert.Equal(ways[k][0].ToString(), game["place"]);
            Assert.Equal(ways[k][2], game.Flag(ways[k][1]));
        }
        Assert.Equal("31", Game.At(20).Run("tap 4")["place"]);
    }

    [Fact]
    public void Place22DriverOpensTheShojiForTheKeyAndTheMapShowsAndHides()
    {
        // Box 0 holds item 6. With slots 23, 54 and 55 set, tap 2 shows bg3 and offers tap2 and
        // tap4.
        Game game = Game.At(22, "23=1 54=1 55=1", "6").Run("tap 2");
        Assert.Equal("tap2 tap4", game["taps"]);
        Assert.Equal("bg3", game["shown"]);
        // Item 6 on tap 2 adds bg4, prints an empty DoorOpenImg1 line and sets slot 22 to 1.
        game.Run("box 0", "tap 2");
        Assert.Equal("bg3 bg4", game["shown"]);
        Assert.Equal("tap3 tap4", game["taps"]);
        Assert.Equal("", game["DoorOpenImg1"]);
        Assert.Equal(1, game.Flag(22));
        // Tap 3 gives item 0 and slot 22 becomes 2. Tap 4 then shows the map, and its tap 5 hides
        // it.
        game.Run("tap 3", "close");
        Assert.Equal("0 - - - - - - -", game["boxes"]);
        Assert.Equal("bg3 bg5", game["shown"]);
        Assert.Equal(2, game.Flag(22));
        Assert.Equal("bg3 bg5 bg6", game.Run("tap 4")["shown"]);
        Assert.Equal("tap5", game["taps"]);
        Assert.Equal("bg3 bg5", game.Run("tap 5")["shown"]);
    }

    [Fact]
    public void Place23OneDriverOpensBothShutBoxesAndIsUsedUpOnTheSecond()
    {
        // From 22, two taps reach 23. Slot 52 stays 0.
        Game game = Game.At(22, boxes: "1").Run("tap 0", "tap 0");
        Assert.Equal("23", game["place"]);
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal(0, game.Flag(52));
        // The first use of item 1 opens one box and sets slot 54, but the item stays as 1*.
        game.Run("box 0", "tap 0");
        Assert.Equal("", game["shown"]);
        Assert.Equal(1, game.Flag(54));
        Assert.Equal("1* - - - - - - -", game["boxes"]);
        Assert.Equal("tap1", game.Run("center")["taps"]);
        Assert.Equal("bg1 bg2", game.Run("tap 1")["shown"]);
        // The second use removes item 1 and sets slots 55 and 23.
        game.Run("tap 1");
        Assert.Equal("- - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(55));
        Assert.Equal(1, game.Flag(23));
        Assert.Equal("tap2 tap4", game.Run("center")["taps"]);
    }

    [Fact]
    public void Place24FivePressesLightTheCodeAndGiveItem2()
    {
        // A wrong fifth press still lights five images. Only the next full sequence ending in tap
        // 0 solves it.
        Game game = Game.At(24).Run("tap 2", "tap 0", "tap 0", "tap 2", "tap 1");
        Assert.Equal("bg1 bg2 bg3 bg4 bg5", game["shown"]);
        Assert.Equal("go-piece1", game["sounds"]);
        game.Run("tap 2", "tap 0", "tap 0", "tap 2", "tap 0");
        const string Lit = "bg1=light2 bg2=light3 bg3=light6 bg4=light11 bg5=light12";
        Assert.Equal("bg0 " + Lit, game["shown"]);
        Assert.Equal("tap3", game["taps"]);
        Assert.Equal("go-piece1 correct2", game["sounds"]);
        Assert.Equal(1, game.Flag(24));
        // Leaving and coming back keeps the solved view, since slot 24 is 1.
        Assert.Equal("bg0 " + Lit, game.Run("center", "tap 3")["shown"]);
        // Tap 3 gives item 2, sets slot 24 to 2 and hides bg0. Entering with that value restores
        // only the lights.
        game.Run("tap 3");
        Assert.Equal("2 - - - - - - -", game["boxes"]);
        Assert.Equal(2, game.Flag(24));
        Assert.Equal(Lit, game["shown"]);
        Assert.Equal(Lit, Game.At(24, "24=2")["shown"]);
    }

    [Fact]
    public void Place25RulesThenMessageThenBackToNothing()
    {
        // Slot 25 goes 1 after the first tap. The second adds the message and tap1, and tap 1
        // returns the slot to 0.
        Game game = Game.At(25).Run("tap 0");
        Assert.Equal("bg0", game["shown"]);
        Assert.Equal(1, game.Flag(25));
        game.Run("tap 0");
        Assert.Equal("bg0 bg1", game["shown"]);
        Assert.Equal("tap0 tap1", game["taps"]);
        game.Run("tap 1");
        Assert.Equal("", game["shown"]);
        Assert.Equal(0, game.Flag(25));
    }

    [Fact]
    public void Place26PictureShowsUntilThePlaceIsEnteredAgain()
    {
        Game game = Game.At(26).Run("tap 0");
        Assert.Equal("bg0", game["shown"]);
        // Center returns to the hall, where tap 5 leads back to 26. That entry clears the picture.
        Assert.Equal("", game.Run("center", "tap 5")["shown"]);
    }

    [Fact]
    public void Place27Place28OnlyBook1HoldsItem8()
    {
        // Tap 2 opens book1 at place 28 and saves 2 in slot 28. This book gives nothing.
        Game game = Game.At(27).Run("tap 2");
        Assert.Equal("28", game["place"]);
        Assert.Equal("bg0=book1", game["shown"]);
        Assert.Equal(2, game.Flag(28));
        Assert.Equal("- - - - - - - -", game.Run("tap 0")["boxes"]);
        Assert.Equal("", Game.At(27).Run("tap 0")["shown"]);
        // Tap 1 opens book0 with bg1. Tap 0 there gives item 8 and sets slot 57, after which bg1
        // and every tap are gone.
        game = Game.At(27).Run("tap 1");
        Assert.Equal("bg0=book0 bg1", game["shown"]);
        game.Run("tap 0", "close");
        Assert.Equal("8 - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(57));
        Assert.Equal("bg0=book0", game.Run("center", "tap 1")["shown"]);
        Assert.Equal("", game["taps"]);
    }

    [Fact]
    public void Place29FourScrewsWithItem9OpenThePanelForItem12()
    {
        // Tap 0 shows the panel with bg1 to bg4.
        Game game = Game.At(29, boxes: "9").Run("tap 0");
        Assert.Equal("bg0 bg1 bg2 bg3 bg4", game["shown"]);
        // Item 9 stays selected across taps. Each of taps 0 to 2 removes one image, and tap 2 sets
        // slot 60.
        game.Run("box 0", "tap 0", "tap 1", "tap 2");
        Assert.Equal("bg0 bg4", game["shown"]);
        Assert.Equal(1, game.Flag(60));
        Assert.Equal(0, game.Flag(29));
        // The fourth tap opens the panel: bg5 and tap4 appear, item 9 is used up and slot 29
        // becomes 1.
        game.Run("tap 3");
        Assert.Equal("bg5", game["shown"]);
        Assert.Equal("tap4", game["taps"]);
        Assert.Equal("- - - - - - - -", game["boxes"]);
        Assert.Equal(1, game.Flag(29));
        game.Run("tap 4");
        Assert.Equal("12 - - - - - - -", game["boxes"]);
        Assert.Equal(2, game.Flag(29));
        // Slots 58 to 61 hold the four taps. With all four and slot 29 set, entry offers tap4
        // again.
        Assert.Equal("tap4", Game.At(29, "29=1 58=1 59=1 60=1 61=1")["taps"]);
    }

    [Fact]
    public void Place30Place31TakeItem12Once()
    {
        foreach (int place in new[] { 30, 31 })
        {
            Game game = Game.At(place).Run("tap 0");
            Assert.Equal("12 - - - - - - -", game["boxes"]);
            Assert.Equal(1, game.Flag(place));
            // The flag string is built from the place, for example "30=1". With it set, no tap is
            // offered.
            Assert.Equal("", Game.At(place, place + "=1")["taps"]);
        }
    }
}
