/*
 * Drives the menu screens and the widget set through a Game harness and checks each rule through
 * taps, calls made by name, drawn GUI items and the saved data. The menu tests seed the save in
 * the Game constructor and go to the menu with ToMenu before tapping. The widget tests instead
 * reset the host and mount their own components on a fresh camera with Widgets, so only those
 * components draw each frame. ScrollTo and TapOnPage scroll a gallery page so that one button sits
 * at a known screen height before it is tapped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class MenuRuleTests
{
    /// <summary>
    /// With 4 jumps, tapping unlock on set index 3 only raises the jump-requirement popup; while
    /// that popup is up, a tap on buy does nothing, so coins stay at 100 and the set stays locked.
    /// </summary>
    [Fact]
    public void GalleryButtonsWaitForTheJumpsPopupAndAnUnlockedSetMovesAboveTheLockedOnes()
    {
        using Game g = new Game(s => { s.highestJump = 4; s.coins = 100; }).ToMenu();
        g.Tap("BtnBox");
        TapOnPage(g, "posBoxGalleryPage", "btnUnlockGalleryPage", 3, "btnUnlock");
        Assert.True(g.Shows("You need 5 jump to unlock"));
        TapOnPage(g, "posBoxGalleryPage", "btnBuyGalleryPage", 3, "btnBuy");
        Assert.Equal((false, 100), (g.Saved.unlockBox[3], g.Saved.coins));
        // Escape, since the popup's OK lies under the menu's Play button, which takes the tap.
        g.Run("key Escape");
        // Once the popup is gone, the same buy tap goes through and unlocks the set.
        TapOnPage(g, "posBoxGalleryPage", "btnBuyGalleryPage", 3, "btnBuy");
        Assert.True(g.Saved.unlockBox[3]);
        // Puts button 2 at y 600 so that both set labels are drawn; a smaller Rect.y is higher on
        // screen, so 'fruit' must sit above 'shape'.
        ScrollTo(g, "posBoxGalleryPage", "btnUnlockGalleryPage", 2, 600);
        Assert.True(g.Drawn.Single(i => i.Text == "fruit").Rect.y < g.Drawn.Single(i => i.Text == "shape").Rect.y);
    }

    // savedActive -1: the save file is not written.
    [Theory]
    [InlineData(3, 3750, 3, 0, "Unlock Success")]
    [InlineData(3, 3749, -1, 0, "GET COINS")]
    [InlineData(0, 5, -1, 0, "")]
    public void CharacterSwitchesWhenUnlockedOrPaidForOpensTheShopWhenShortAndIgnoresTheActiveOne(int tipe, int coins, int savedActive, int left, string shown)
    {
        using Game g = new Game(s => { s.coins = coins; s.unlockTako[2] = true; }).ToMenu();
        g.Tap("BtnChar");
        // Removing the save file lets the test see whether tryChange wrote one at all. With 3749
        // coins, one short of the 3750 that pays for character 3, no file is expected, and none
        // for the active character 0 either.
        File.Delete(Path.Combine(g.SaveFolder, "save.dat"));
        g.Call("tryChange", tipe);
        g.Run("wait 0.1");
        Assert.Equal(savedActive >= 0, File.Exists(Path.Combine(g.SaveFolder, "save.dat")));
        if (savedActive >= 0)
        {
            // A paid switch spends all 3750 coins, leaving 0, and marks the character as unlocked
            // and active.
            Assert.Equal((savedActive, left, true), (g.Saved.takoActive, g.Saved.coins, g.Saved.unlockTako[tipe]));
        }
        // Each popup must show exactly when it is the expected one, so an empty expectation checks
        // that neither appears.
        foreach (string text in new[] { "Unlock Success", "GET COINS" })
        {
            Assert.Equal(text == shown, g.Shows(text));
        }
    }

    [Theory]
    [InlineData(1, "market://details?id=")]
    [InlineData(5, "http://www.facebook.com/examplestudio")]
    public void CharacterByRatingOrLikeOpensThePageThenUnlocksHalfASecondLater(int tipe, string url)
    {
        using Game g = new Game(s => s.coins = 0).ToMenu();
        g.Tap("BtnChar");
        // Redirects standard output to catch the OpenURL line and restores it in finally, so a
        // failing call cannot leave the console captured for later tests.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            g.Call("tryChange", tipe);
            g.Run("wait 0.4");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("OpenURL: " + url, output.ToString());
        // At 0.4 s the page has opened but the character is still locked; another 0.2 s passes the
        // half-second mark, after which it is unlocked and active.
        Assert.False(g.Saved.unlockTako[tipe]);
        g.Run("wait 0.2");
        Assert.Equal((true, tipe), (g.Saved.unlockTako[tipe], g.Saved.takoActive));
        Assert.True(g.Shows("Unlock Success"));
    }

    [Fact]
    public void SaveFileIsBase64OfXmlAndReadsBackTheSameValues()
    {
        using Game g = new Game();
        // Flags(14, 0, 1, 5) gives a 14-slot array that is true at 0, 1 and 5; mixed values make
        // any field that the round trip swaps or drops show up.
        PersonalData data = new PersonalData(42, 1234, 3, 99, Flags(14, 0, 1, 5), Flags(8, 0, 6), true, false, false, true, 2, false);
        PersonalManager.Instance.SaveData(data);
        PersonalData read = g.Saved;
        Assert.Equal((42, 1234, 3, 99, 2), (read.highestJump, read.coins, read.takoActive, read.highestScore, read.ctShowWOF));
        Assert.Equal((true, false, false, true, false, false), (read.buyRA, read.playBGM, read.playSFX, read.showWOF, read.nightMode, read.showTutorial));
        Assert.Equal(data.unlockBox, read.unlockBox);
        Assert.Equal(data.unlockTako, read.unlockTako);
        // The save file's text is Base64; decoding it and reading the bytes as UTF-8 yields the
        // XML.
        string xml = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(Path.Combine(g.SaveFolder, "save.dat"))));
        Assert.Contains("<coins>1234</coins>", xml);
    }

    [Theory]
    [InlineData(0, 0, true)]
    [InlineData(-100, 90, false)]
    [InlineData(300, 500, true)]
    [InlineData(300, 501, false)]
    public void ImageIsDrawnOnlyWhenItsTopLiesWithinTheReferenceHeight(float groupY, float y, bool drawn)
    {
        using Game g = new Game();
        // The image's top is the group's y plus its own: 0, -10, 800 and 801 in the four rows. So
        // tops from 0 to 800 are drawn, and -10 and 801 are not.
        GContainer group = Bounded(new GContainer(), 0, groupY, 480, 1000);
        group.Add(Bounded(new GImage(Resources.Load<Texture>("picture")), 10, y, 80, 80));
        Widgets(group);
        // A taller screen, so that what lies below 800 is still on it.
        Host.SetScreen(480, 1000);
        g.Run("wait 0.02");
        Assert.Equal(drawn, g.Shows("picture"));
    }

    [Fact]
    public void ButtonInAGroupRunsItsHandlerAndTapSoundOnlyWhileEnabled()
    {
        using Game g = new Game();
        int pressed = 0;
        // Inside the group at (200, 300), the button spans x 250 to 350 and y 360 to 400, so a tap
        // at (300, 380) lands on it.
        NewButton button = Bounded(new NewButton("b", new GUIStyle()), 50, 60, 100, 40);
        button.SetOnPressed(b => pressed++);
        button.Enabled = false;
        GContainer group = Bounded(new GContainer(), 200, 300, 200, 200);
        group.Add(button);
        SoundManager sound = Widgets(group);
        g.Run("tap 300 380");
        // isSFXFinish(3) being true means the tap sound is not playing, so the disabled button
        // neither ran its handler nor played a sound.
        Assert.Equal((0, true), (pressed, sound.isSFXFinish(3)));
        button.Enabled = true;
        g.Run("tap 300 380");
        Assert.Equal((1, false), (pressed, sound.isSFXFinish(3)));
    }

    [Fact]
    public void RadioOnlyTurnsOnAndReportsOnlyRealChanges()
    {
        using Game g = new Game();
        List<bool> calls = new List<bool>();
        GRadio radio = Bounded(new GRadio("r"), 0, 300, 200, 50);
        radio.SetOnValueChanged(t => calls.Add(t.Value));
        Widgets(radio);
        // A second tap on a radio that is already on neither turns it off nor reports. Setting it
        // to true again is silent too, and only the switch to false reports, which gives [true,
        // false].
        g.Run("tap 100 325", "tap 100 325");
        radio.Value = true;
        radio.Value = false;
        Assert.Equal(new[] { true, false }, calls);
    }

    [Theory]
    [InlineData(2, 1)]
    [InlineData(10, 6)]
    [InlineData(15, 11)]
    [InlineData(19, 11)]
    public void LeaderboardListsTheTopThreeThenTenPlacesAroundThePlayerShiftedAtTheEnds(int rank, int first)
    {
        using Game g = new Game();
        string me = string.IsNullOrEmpty(Environment.UserName) ? "player" : Environment.UserName.ToLowerInvariant();
        IEnumerable<string> players = Enumerable.Range(1, 20).Select(r =>
            $"{{\"user\":{{\"id\":\"{(r == rank ? me : "p" + r)}\",\"name\":\"P{r}\"}},\"score\":{1000 - r}}}");
        File.WriteAllText(Path.Combine(g.SaveFolder, "facebook-scores.json"), "{\"data\":[" + string.Join(",", players) + "]}");
        g.ToMenu().Tap("BtnLeaderboard");
        g.Until(() => g.Get<int>("stateChecker") == 3, 5f, "the scores");
        SortedDictionary<float, string> rows = new SortedDictionary<float, string>();
        // Scrolls the list to three heights so that every row is drawn at least once. Keying rows
        // by their y below the list's top merges the repeats into one column, sorted top to
        // bottom.
        foreach (float y in new[] { 250f, -250f, -750f })
        {
            Rect list = g.Get<Rect>("posListScoreboard");
            list.y = y;
            g.Set("posListScoreboard", list);
            g.Run("wait 0.02");
            float top = g.Get<Rect>("posListScoreboard").y;
            foreach (Host.GUIItem name in g.Drawn.Where(i => i.Style == "labelNamaL"))
            {
                rows[name.Rect.y - top] = name.Text;
            }
        }
        // The top three come first, then ten places. Ranks 10 and 15 start four above the player
        // (P6, P11). The window of rank 2 is shifted to start at P1, and that of rank 19 is
        // shifted back to end at P20.
        Assert.Equal(new[] { 1, 2, 3 }.Concat(Enumerable.Range(first, 10)).Select(r => "P" + r), rows.Values);
    }

    // Scrolls the page so that the index-th of the buttons lies at screen y.
    private static void ScrollTo(Game g, string page, string buttons, int index, float y)
    {
        Rect r = g.Get<Rect>(page);
        // Example: a button at bounding y 900 and a target of 300 set the page's y to -600.
        r.y = y - g.Get<NewButton[]>(buttons)[index].GetBounding().y;
        g.Set(page, r);
        g.Run("wait 0.05");
    }

    // Taps the button at y 300, clear of the menu's Play button that is drawn first under the pages.
    private static void TapOnPage(Game g, string page, string buttons, int index, string style)
    {
        ScrollTo(g, page, buttons, index, 300);
        // Several buttons share the style, so the index of the one drawn within a pixel of y 300
        // picks which one to tap.
        g.Tap(style, g.Drawn.Where(i => i.Style == style).ToList().FindIndex(i => Math.Abs(i.Rect.y - 300) < 1));
    }

    private static bool[] Flags(int length, params int[] on) => Enumerable.Range(0, length).Select(on.Contains).ToArray();

    private static T Bounded<T>(T widget, float x, float y, float width, float height) where T : GComponent
    {
        widget.SetBounding(new Rect(x, y, width, height));
        return widget;
    }

    // A scene of the test's own: the main camera with the tap sound, drawing the widgets each frame.
    private static SoundManager Widgets(params GComponent[] widgets)
    {
        // Resets the host so that only these widgets draw. The camera stays inactive until its
        // clips and widget list are set. Four clips make sound index 3 exist.
        Host.Reset();
        GameObject camera = new GameObject("Main Camera");
        camera.SetActive(false);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        SoundManager sound = camera.AddComponent<SoundManager>();
        sound.SFX = Enumerable.Range(0, 4).Select(i => AudioClip.Create("sfx", 22050, 1, 44100, false)).ToArray();
        camera.AddComponent<Drawer>().Widgets = widgets;
        camera.SetActive(true);
        Host.Frame();
        return sound;
    }

    private sealed class Drawer : MonoBehaviour
    {
        public GComponent[] Widgets;

        /// <summary>
        /// Draws the widgets in array order on every GUI pass.
        /// </summary>
        private void OnGUI()
        {
            foreach (GComponent widget in Widgets)
            {
                widget.Draw();
            }
        }
    }
}
