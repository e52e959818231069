// The game's systems (launch, taps, moves, items, phone, PC code, menu), through the example's
// scenes and commands.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a Game, drives it with text commands and reads state back by key, so every
/// expected string is the exact rendering of a scene, box row, sound list or dialog.
/// </summary>
public class SystemTests
{
    [Fact]
    public void LaunchLoadsABottomBannerAndGoesOnToTheTitle()
    {
        Game game = new Game();
        // Launch must request the bottom banner. By the time the constructor returns, the scene
        // has already moved on to the title, and the ad and sound objects still exist.
        Assert.Contains("ad: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX size Banner position Bottom\n", game.Screen);
        Assert.Equal("title", game["scene"]);
        Assert.NotNull(GameObject.Find("Admob"));
        Assert.NotNull(GameObject.Find("SoundController"));
    }

    [Fact]
    public void OpeningTheGameSetsTheCameraAndStartsThePlaceWithNoItems()
    {
        // With saved: false there is no progress to restore, so play starts at place 0 with all
        // eight boxes shown as "-" for empty.
        Game game = new Game(saved: false).Run("load game");
        Assert.Equal(568, Camera.main.orthographicSize);
        Assert.Equal("0", game["place"]);
        Assert.Equal("left->27 right->1", game["move"]);
        Assert.Equal("- - - - - - - -", game["boxes"]);
    }

    [Fact]
    public void OnATallerScreenTheCameraKeepsItsFloorAndTheSavedPlaceStarts()
    {
        Game game = new Game(5, boxes: "- 7");
        // The screen is resized before "load game" so the load sees a 1536x2048 screen. The
        // expected 480 differs from the 568 seen with the default screen.
        UnityEngine.Screen.width = 1536;
        UnityEngine.Screen.height = 2048;
        game.Run("load game");
        Assert.Equal(480, Camera.main.orthographicSize);
        Assert.Equal("5", game["place"]);
        Assert.Equal("- 7 - - - - - -", game["boxes"]);
    }

    [Fact]
    public void ProgressIsThereAgainAfterTheTitleAndAfterARestart()
    {
        // From place 2, tap 0 takes item 7 and close shuts its dialog before center moves on, so
        // place 1 and the item must survive both the title round trip and the restart.
        Game game = Game.At(2).Run("tap 0", "tap 1", "close", "center", "menu open", "menu title", "load game");
        Assert.Equal("1", game["place"]);
        Assert.Equal("7 - - - - - - -", game["boxes"]);
        game.Restart().Run("load game");
        Assert.Equal("1", game["place"]);
        Assert.Equal("7 - - - - - - -", game["boxes"]);
        Assert.Equal("", game.Run("tap 1")["taps"]);
    }

    [Fact]
    public void OnlyAPressAndReleaseOnTheSameShownAreaTaps()
    {
        Game game = Game.At(1, boxes: "5");
        // A drag from area 0 to area 1 and a tap on area 6 both leave the place unchanged. Two
        // "box 0" presses open the item dialog, which blocks tap 0 until close.
        Assert.Equal("1", game.Run("drag 0 1")["place"]);
        Assert.Equal("1", game.Run("tap 6")["place"]);
        Assert.Equal("1", game.Run("box 0", "box 0", "tap 0")["place"]);
        Assert.Equal("0", game.Run("close", "tap 0")["place"]);
    }

    [Fact]
    public void MoveButtonsLeadWhereThePlaceSaysAndAreOffWhileADialogIsOpen()
    {
        Game game = Game.At(0, boxes: "5");
        // "right" follows the right->1 link from place 0 and is saved to currentPlace at once.
        Assert.Equal("1", game.Run("right")["place"]);
        Assert.Equal("1", game.Saved("currentPlace"));
        Assert.Equal("center->1", game.Run("tap 1")["move"]);
        // With a dialog open the same move is still listed but marked "(off)".
        Assert.Equal("center->1(off)", game.Run("box 0", "box 0")["move"]);
        Assert.Equal("2", game.Run("center")["place"]);
    }

    [Fact]
    public void APickedUpItemGoesIntoTheFirstEmptyBoxAndOpensTheDialog()
    {
        // Item 10 goes into index 1, the first gap, not after the last filled box, and its saved
        // key uses that index.
        Game game = Game.At(8, boxes: "5 - 3").Run("tap 0");
        Assert.Equal("5 10 3 - - - - -", game["boxes"]);
        Assert.Equal("ItemImg=item10", game["ItemDialog"]);
        Assert.Equal("decision5", game["sounds"]);
        Assert.Equal("10", game.Saved("boxitem1"));
    }

    [Fact]
    public void WithAllBoxesFullNothingIsStoredAndThePlaceKeepsItsItem()
    {
        // With every slot full the tap is still recorded, but flag 8 stays 0, so the item remains
        // at the place to be taken later.
        Game game = Game.At(8, boxes: "1 2 3 4 5 6 7 9").Run("tap 0");
        Assert.Equal("1 2 3 4 5 6 7 9", game["boxes"]);
        Assert.Null(game["ItemDialog"]);
        Assert.Null(game["sounds"]);
        Assert.Equal(0, game.Flag(8));
        Assert.Equal("tap0", game["taps"]);
    }

    [Fact]
    public void ABoxMarksItsItemAndTheSameBoxAgainInspectsIt()
    {
        Game game = Game.At(0, boxes: "3 - 5");
        // Selecting a box marks it with "*" and moves the mark away from box 0. An empty box only
        // reports there is nothing to click.
        Assert.Equal("3* - 5 - - - - -", game.Run("box 0")["boxes"]);
        Assert.Equal("3 - 5* - - - - -", game.Run("box 2")["boxes"]);
        Assert.Contains("nothing to click: box 1", game.Run("box 1").Screen);
        // A second press on the marked box opens its dialog. Closing clears the mark, so the next
        // press marks again instead of inspecting.
        game.Run("box 2");
        Assert.Equal("ItemImg=item5", game["ItemDialog"]);
        Assert.Equal("3 - 5 - - - - -", game.Run("close")["boxes"]);
        Assert.Null(game["ItemDialog"]);
        Assert.Equal("3 - 5* - - - - -", game.Run("box 2")["boxes"]);
        Assert.Null(game["ItemDialog"]);
    }

    [Fact]
    public void InspectingAnItemAndPickingItsPartnerCombinesThem()
    {
        // The result 9 replaces box 0 and box 2 is emptied. An emptied slot is saved as -1.
        Game game = Game.At(0, boxes: "3 5 4").Run("box 0", "box 0", "box 1");
        Assert.Equal("3 5* 4 - - - - -", game["boxes"]);
        Assert.Equal("3 5 4 - - - - -", game.Run("box 1")["boxes"]);
        game.Run("box 2");
        Assert.Equal("9 5 - - - - - -", game["boxes"]);
        Assert.Equal("ItemImg=item9", game["ItemDialog"]);
        Assert.Equal("-1", game.Saved("boxitem2"));
    }

    [Fact]
    public void ThePhoneOpensByTheBatteryAndLockFlags()
    {
        // Box "0" holds the phone. Flag 22 chooses its screen: 1 gives no battery, 2 gives the
        // lock screen, 2 with 56=1 goes home, and 3 opens no phone.
        Assert.Equal("NoBattery NoBatteryIcon", Game.At(0, "22=1", "0").Run("box 0")["SmartPhone"]);
        Assert.Equal("SPLockScreen Bar0=empty Bar1=empty Bar2=empty Bar3=empty", Game.At(0, "22=2", "0").Run("box 0")["SmartPhone"]);
        Assert.Equal("SPHome", Game.At(0, "22=2 56=1", "0").Run("box 0")["SmartPhone"]);
        Assert.Null(Game.At(0, "22=3", "0").Run("box 0")["SmartPhone"]);
    }

    [Fact]
    public void TheRightLockCodeUnlocksAndAWrongOneResetsTheBars()
    {
        // Each digit fills one bar. The fourth wrong digit (0 7 2 5) empties all four bars, while
        // 0 7 2 4 unlocks and sets flag 56.
        Game game = Game.At(0, "22=2", "0").Run("box 0", "phone lock 0", "phone lock 7");
        Assert.Equal("SPLockScreen Bar0=filled Bar1=filled Bar2=empty Bar3=empty", game["SmartPhone"]);
        game.Run("phone lock 2", "phone lock 5");
        Assert.Equal("SPLockScreen Bar0=empty Bar1=empty Bar2=empty Bar3=empty", game["SmartPhone"]);
        Assert.Equal(0, game.Flag(56));
        game.Run("phone lock 0", "phone lock 7", "phone lock 2", "phone lock 4");
        Assert.Equal("SPHome", game["SmartPhone"]);
        Assert.Equal(1, game.Flag(56));
    }

    [Fact]
    public void ThePhoneScreensCalendarMemoAndMail()
    {
        Game game = Game.At(0, "22=2 56=1", "0").Run("box 0", "phone calendar");
        Assert.Equal("SPCalendarScreen SPCalendar=month7", game["SmartPhone"]);
        // The calendar opens at month7. Seven presses reach month0 and the eighth stays there;
        // twelve "next" presses stop at month11.
        Assert.Equal("SPCalendarScreen SPCalendar=month0", game.Run(Game.Repeat("phone prev", 8))["SmartPhone"]);
        Assert.Equal("SPCalendarScreen SPCalendar=month11", game.Run(Game.Repeat("phone next", 12))["SmartPhone"]);
        Assert.Equal("SPMemoScreen", game.Run("phone home", "phone memo")["SmartPhone"]);
        Assert.Equal("SPMailScreen SPMailList", game.Run("phone home", "phone mail")["SmartPhone"]);
        Assert.Equal("SPMailScreen SPMailPage MailImg=mail2", game.Run("phone page 2")["SmartPhone"]);
        Assert.Equal("SPMailScreen SPMailList", game.Run("phone list")["SmartPhone"]);
        Assert.Null(game.Run("phone close")["SmartPhone"]);
    }

    [Fact]
    public void TheRightPcCodeSavesFlag64AndShowsTheOkImage()
    {
        // Flag 63=2 makes area 2 at place 11 open the PC dialog with four blank digits.
        Game game = Game.At(11, "63=2").Run("tap 2");
        Assert.Equal("Digit0= Digit1= Digit2= Digit3=", game["PcDialog"]);
        game.Run("pc 3", "pc 8", "pc 0", "pc 5", "pc enter");
        Assert.Null(game["PcDialog"]);
        Assert.EndsWith("OkImg", game["shown"]);
        Assert.Equal("keyboard1 correct2", game["sounds"]);
        Assert.Equal(1, game.Flag(64));
        // Once flag 64 is set, the same tap no longer opens the dialog.
        Assert.Null(game.Run("tap 2")["PcDialog"]);
    }

    [Fact]
    public void AWrongPcCodeOrAFifthDigitClearsTheDigits()
    {
        Game game = Game.At(11, "63=2").Run("tap 2", "pc 3", "pc 8", "pc 0", "pc 4", "pc enter");
        Assert.Equal("Digit0= Digit1= Digit2= Digit3=", game["PcDialog"]);
        Assert.Equal("keyboard1 incorrect2", game["sounds"]);
        Assert.Equal(0, game.Flag(64));
        // A fifth digit clears the entry just as a wrong enter does.
        game.Run("pc 3", "pc 8", "pc 0", "pc 5", "pc 1");
        Assert.Equal("Digit0= Digit1= Digit2= Digit3=", game["PcDialog"]);
        Assert.Equal("incorrect2", game["sounds"]);
        // With flag 63=1 the PC dialog does not open.
        Assert.Null(Game.At(11, "63=1").Run("tap 2")["PcDialog"]);
    }

    [Fact]
    public void TheMenuOpensClosesAndGoesToTheTitle()
    {
        Game game = Game.At(0).Run("menu open");
        // An open menu renders as "" and a closed one as null.
        Assert.Equal("", game["Menu"]);
        Assert.Null(game.Run("menu close")["Menu"]);
        Assert.Equal("title", game.Run("menu open", "menu title")["scene"]);
    }

    [Fact]
    public void GameClearGoesStraightBackToTheTitle()
    {
        // Loading the gameclear scene ends at the title with no other input.
        Assert.Equal("title", Game.At(0).Run("load gameclear")["scene"]);
    }
}
