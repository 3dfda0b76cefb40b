/*
 * xUnit tests that drive the game's menus through the Game harness as a player would. Each test
 * builds a fresh game, sometimes after editing the save file, and reaches the menu. It opens a
 * page by tapping a drawn GUI item, then checks the drawn items, the manager's State and the save
 * file read back from disk. The private helpers at the end deal with the menu's own buttons: these
 * stay drawn beneath every page and take any tap that lands on them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuJobTests
{
    private static readonly string[] MenuButtons = { "Button Play", "BtnSettings", "BtnBox", "BtnChar", "BtnLeaderboard", "BtnAbout" };

    [Fact]
    public void Start()
    {
        using Game g = new Game();
        // Half a second into the intro, the manager's own AudioSource is already playing the intro
        // clip, and no button is drawn.
        AudioSource music = g.Manager.GetComponent<AudioSource>();
        g.Run("wait 0.5");
        Assert.True(music.isPlaying);
        Assert.Equal("intro", music.clip.name);
        Assert.DoesNotContain(g.Drawn, d => d.Kind == "Button");

        // The intro runs on by itself until State -8, while the transition screen is still fully
        // opaque.
        g.Until(() => g.State == -8, 10f, "the pose's jump");
        Assert.Equal(1f, g.Get<GameObject>("transitionScreen").GetComponent<SpriteRenderer>().color.a);
        // Pressing A and then waiting half a second reaches the menu without the tap that ToMenu
        // uses.
        g.Run("key A", "wait 0.5");

        Assert.Equal(0, g.State);
        // The comparison is ordered: the menu's buttons are drawn in exactly this order, and
        // earlier-drawn buttons take the taps.
        Assert.Equal(MenuButtons, g.Drawn.Where(d => d.Kind == "Button").Select(d => d.Style));
        Assert.Equal("menu", music.clip.name);
    }

    [Fact]
    public void MainMenu()
    {
        using Game g = new Game(s => { s.highestJump = 42; s.coins = 1234; });
        // The save edits were on disk before the scene was built, so the labels show 42 and 1234.
        g.ToMenu();

        Assert.Equal("42", g.Item("labelHighest").Text);
        Assert.Equal("1234", g.Item("labelCoins").Text);
        // Each menu button's bottom edge (y plus height) must lie at or above 800.
        Assert.All(MenuButtons, b => Assert.True(g.Item(b).Rect.y + g.Item(b).Rect.height <= 800));
        g.Tap("Button Play");
        Assert.Equal(1, g.State);
    }

    [Fact]
    public void Settings()
    {
        using Game g = new Game();
        OpenPage(g.ToMenu(), "BtnSettings", "SETTINGS");

        // Each tap flips one setting: BGM and SFX go off, and the ticked night-mode checkbox is
        // cleared.
        g.Tap("btnBGM");
        g.Tap("btnSFX");
        g.Tap("btnCheckBoxClicked");
        Assert.True(g.Shows("BGM: Off") && g.Shows("SFX: Off"));
        Assert.True(g.Manager.GetComponent<AudioSource>().mute);
        Assert.True(g.Shows("NightMode will be turn off, after you restart the game."));
        Assert.Contains(g.Drawn, d => d.Style == "btnCheckBox");
        // Saved reads the file through a new PersonalManager, so all three settings must have
        // reached disk.
        PersonalData saved = g.Saved;
        Assert.False(saved.playBGM || saved.playSFX || saved.nightMode);

        // Escape closes only the night-mode notice. TapClear is then used because the remove-ads
        // button may sit partly under a menu button.
        g.Run("key Escape");
        TapClear(g, "btnRemoveAds");
        Assert.True(g.Shows("PURCHASE FAILED"));
        Assert.False(g.Saved.buyRA);
    }

    [Fact]
    public void BoxCollections()
    {
        using Game g = new Game(s => { s.highestJump = 3; s.coins = 100; });
        OpenPage(g.ToMenu(), "BtnBox", "Box Collections");

        // The prices are met exactly: 3 jumps unlock set index 2, and all 100 coins unlock index
        // 3, leaving 0.
        TapButtonAbove(g, "3 jumps");
        Assert.True(g.Saved.unlockBox[2]);
        TapButtonAbove(g, "100 coins");
        Assert.True(g.Saved.unlockBox[3]);
        Assert.Equal(0, g.Saved.coins);

        // Unmet prices unlock nothing: too few jumps gives a notice, and too few coins opens the
        // coin shop.
        TapButtonAbove(g, "10 jumps");
        Assert.True(g.Shows("You need 10 jump to unlock"));
        g.Run("key Escape");
        TapButtonAbove(g, "250 coins");
        Assert.True(g.Shows("GET COINS"));
        Assert.False(g.Saved.unlockBox[4]);
        Assert.Equal(0, g.Saved.coins);
    }

    [Fact]
    public void CharacterSelection()
    {
        using Game g = new Game(s => s.unlockTako[2] = true);
        OpenPage(g.ToMenu(), "BtnChar", "Select Character");

        // Tapping the first reachable select button makes character 2, unlocked by the save edit,
        // the active one on disk.
        Rect select = TapReachable(g, d => d.Style == "btnSelect");

        Assert.Equal(2, g.Saved.takoActive);
        // Exactly one selected marker is drawn, 20 units above the tapped select button.
        Host.GUIItem marker = Assert.Single(g.Drawn, d => d.Text == "Button/selected");
        Assert.Equal(select.y - 20f, marker.Rect.y);
        Assert.Equal("seriMenu(Clone)", g.Get<GameObject>("takoPose").name);
    }

    [Fact]
    public void Shop()
    {
        using Game g = new Game(s => s.coins = 5);
        OpenPage(g.ToMenu(), "BtnBox", "Box Collections");
        // 5 coins fall short of the 10-coin price, so the coin shop opens instead.
        TapButtonAbove(g, "10 coins");

        Assert.True(g.Shows("GET COINS"));
        Assert.True(g.Shows("Sack of Coins") && g.Shows("Bag of Coins"));
        // The shop purchase fails and adds nothing: the file still holds 5 coins.
        g.Tap("btnBuy");
        Assert.True(g.Shows("PURCHASE FAILED"));
        Assert.Equal(5, g.Saved.coins);
    }

    [Fact]
    public void Leaderboard()
    {
        using Game g = new Game();
        string[] names = { "Ann", "Bob", "Cid", "Dee", "Eve" };
        // Each entry has the lowercase name as its id. Scores fall by ten from 50, so Cid, at
        // index 2, has 30.
        string players = string.Join(",", names.Select((n, i) => $"{{\"user\":{{\"id\":\"{n.ToLower()}\",\"name\":\"{n}\"}},\"score\":{50 - 10 * i}}}"));
        File.WriteAllText(Path.Combine(g.SaveFolder, "facebook-scores.json"), "{\"data\":[" + players + "]}");
        g.ToMenu();
        // A sign-in the game remembers but that has lapsed: the page signs in again.
        g.Set("udahLogin", true);
        OpenPage(g, "BtnLeaderboard", "Leaderboard");

        Assert.True(g.Shows("TOP RANK!"));
        // For each of the top three rows, the rank and score share the name's y, and the picture,
        // whose text is its URL, sits 20 units higher.
        for (int i = 0; i < 3; i++)
        {
            Rect name = g.Drawn.First(d => d.Text == names[i]).Rect;
            Assert.Contains(g.Drawn, d => d.Text == (50 - 10 * i).ToString() && d.Rect.y == name.y);
            Assert.Contains(g.Drawn, d => d.Text == (i + 1) + "." && d.Rect.y == name.y);
            Assert.Contains(g.Drawn, d => d.Kind == "Texture" && d.Text == Picture(names[i].ToLower()) && d.Rect.y == name.y - 20f);
        }
        // The player signs in with no score yet: sixth, in the places around the player.
        Rect me = ScrollTo(g, d => d.Text == "6.").Rect;
        // The signed-in player appears under Environment.UserName, with a picture keyed by its
        // lowercase form.
        Assert.Contains(g.Drawn, d => d.Text == Environment.UserName && d.Rect.y == me.y);
        Assert.Contains(g.Drawn, d => d.Kind == "Texture" && d.Text == Picture(Environment.UserName.ToLowerInvariant()) && d.Rect.y == me.y - 20f);
    }

    [Fact]
    public void Credits()
    {
        using Game g = new Game();
        OpenPage(g.ToMenu(), "BtnAbout", "Credits");

        // The credits rise 50 units in one second; precision 0 compares both values rounded to
        // whole numbers.
        float y = g.Drawn.First(d => d.Text == "Programmer").Rect.y;
        g.Run("wait 1");
        Assert.Equal(y - 50f, g.Drawn.First(d => d.Text == "Programmer").Rect.y, 0);

        // Opening a URL prints an OpenURL line, so the console is captured during the three taps
        // and restored even if a tap fails.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            TapClear(g, "btnFB");
            TapClear(g, "btnTwit");
            TapClear(g, "btnOwn");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Trim drops a carriage return that splitting on '\n' alone would leave.
        string[] urls = printed.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).Select(l => l.Trim()).ToArray();
        Assert.Equal(new[] { "OpenURL: http://www.facebook.com/examplestudio", "OpenURL: https://www.twitter.com/examplestudio", "OpenURL: http://www.studio.example/" }, urls);
    }

    [Fact]
    public void BackKey()
    {
        using Game g = new Game(s => s.ctShowWOF = 3);
        OpenPage(g.ToMenu(), "BtnSettings", "SETTINGS");
        g.Tap("btnCheckBoxClicked");
        // With the notice open, Escape closes only the notice. A second Escape leaves the page,
        // and after the one-second slide State is 0.
        g.Run("key Escape");
        Assert.DoesNotContain(g.Drawn, d => d.Style == "popUpBoxGambar");
        Assert.True(g.Shows("SETTINGS"));
        g.Run("key Escape", "wait 1");
        Assert.Equal(0, g.State);
        Assert.False(g.Shows("SETTINGS"));

        g.Play();
        // In a run, Escape pauses by setting timeScale to 0, and a second Escape resumes at 1.
        g.Run("key Escape");
        Assert.True(g.Shows("PAUSED"));
        Assert.Equal(0f, Time.timeScale);
        g.Run("key Escape");
        Assert.False(g.Shows("PAUSED"));
        Assert.Equal(1f, Time.timeScale);

        // After a death the results are State 6. Escape there returns to the menu, and Escape on
        // the menu requests quitting.
        g.Die();
        g.Until(() => g.State == 6, 20f, "the results");
        g.Run("key Escape", "wait 2");
        Assert.Equal(0, g.State);
        g.Run("key Escape");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void SaveFile()
    {
        using Game g = new Game(s =>
        {
            // This is an older save with 12 box sets and 5 characters. It holds enough jumps for
            // the 80-jump set and exactly the coins for the 10000-coin character.
            s.highestJump = 90;
            s.coins = 10000;
            s.unlockBox = new[] { true, true, false, false, false, false, false, false, false, false, false, false };
            s.unlockTako = new[] { true, false, false, false, false };
        });
        Assert.Equal("90", g.ToMenu().Item("labelHighest").Text);

        OpenPage(g, "BtnBox", "Box Collections");
        TapButtonAbove(g, "80 jumps");
        // Widened to the 14 sets: the new two locked but for the one just unlocked.
        Assert.Equal(new[] { true, true, false, false, false, false, false, false, false, false, false, false, true, false }, g.Saved.unlockBox);
        g.Run("key Escape", "wait 1");

        OpenPage(g, "BtnChar", "Select Character");
        // The character array is likewise widened, from 5 to 8. Buying index 7 makes it active and
        // leaves 0 coins.
        TapButtonAbove(g, "10000 coins");
        PersonalData saved = g.Saved;
        Assert.Equal(new[] { true, false, false, false, false, false, false, true }, saved.unlockTako);
        Assert.Equal(7, saved.takoActive);
        Assert.Equal(0, saved.coins);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DayAndNight(bool nightMode)
    {
        // Night visuals are expected only with night mode on and the hour before 6 or from 18. For
        // example, 20:00 gives the night color, ground and moon.
        int hour = DateTime.Now.Hour;
        using Game g = new Game(s => s.nightMode = nightMode);
        g.Run("wait 0.1");

        bool day = !nightMode || (hour >= 6 && hour < 18);
        Assert.Equal(day ? new Color(0.96f, 0.99f, 1f) : new Color(0.53f, 0.57f, 0.78f), Camera.main.backgroundColor);
        Assert.Equal(day ? "tanah(Clone)" : "tanah malam(Clone)", g.Get<GameObject>("tanah").name);
        Assert.Equal(day ? "ObjectMatahari(Clone)" : "bulan(Clone)", g.Get<GameObject>("matahari").name);
    }

    private static void OpenPage(Game g, string button, string title)
    {
        // The page slides in during the one-second wait; its header label must then read the
        // title.
        g.Tap(button);
        g.Run("wait 1");
        Assert.Equal(title, g.Item("AtasanNote").Text);
        // The page has slid in.
        Assert.Equal(1, g.Get<int>("statePage"));
    }

    /// <summary>
    /// This is the profile-picture address that a drawn texture carries as its text.
    /// </summary>
    private static string Picture(string id) => $"https://graph.facebook.com/{id}/picture?width=100&height=100";

    // Taps the first point of the button that no button drawn before it covers: the menu's buttons stay
    // drawn beneath a page and take the taps over them, as the engine's GUI gives a tap to the first.
    private static void TapClear(Game g, string style)
    {
        // Only buttons drawn before the first item of this style can take the tap away from it.
        Host.GUIItem[] drawn = g.Drawn.ToArray();
        int index = Array.FindIndex(drawn, d => d.Style == style);
        Rect r = drawn[index].Rect;
        // Points are tried on a 2-unit grid starting one unit inside the rect. For a rect at (10,
        // 20) sized 6 by 4, the order is (11, 21), (13, 21), (15, 21), (11, 23).
        for (float y = r.y + 1; y < r.y + r.height; y += 2)
        {
            for (float x = r.x + 1; x < r.x + r.width; x += 2)
            {
                if (!drawn.Take(index).Any(b => b.Kind == "Button" && b.Rect.Contains(new Vector2(x, y))))
                {
                    g.Run(FormattableString.Invariant($"tap {x} {y}"));
                    return;
                }
            }
        }
        throw new Xunit.Sdk.XunitException(style + " lies wholly under other buttons");
    }

    // The box and character pages put a button right above its price label ("10 jumps", "250 coins").
    private static void TapButtonAbove(Game g, string price)
    {
        // A button matches when a label with exactly that price sits at its x and 66 units below
        // its top. For example, a button at y 300 pairs with a label at y 366.
        TapReachable(g, d => d.Kind == "Button" && g.Drawn.Any(l => l.Text == price && l.Rect.x == d.Rect.x && l.Rect.y == d.Rect.y + 66f));
    }

    private static Rect TapReachable(Game g, Func<Host.GUIItem, bool> match)
    {
        // The rect is returned so that callers can check positions against the tapped button.
        Rect r = ScrollTo(g, match).Rect;
        g.Run(FormattableString.Invariant($"tap {r.x + r.width / 2} {r.y + r.height / 2}"));
        return r;
    }

    // Swipes the page up until a matching item's middle is on screen and under no button drawn before it
    // (the menu's buttons stay drawn beneath a page and would take the tap).
    private static Host.GUIItem ScrollTo(Game g, Func<Host.GUIItem, bool> match)
    {
        // It gives up after 40 swipes, each dragging from y 600 up to y 300.
        for (int swipes = 0; swipes < 40; swipes++)
        {
            Host.GUIItem[] drawn = g.Drawn.ToArray();
            for (int i = 0; i < drawn.Length; i++)
            {
                Vector2 c = new Vector2(drawn[i].Rect.x + drawn[i].Rect.width / 2, drawn[i].Rect.y + drawn[i].Rect.height / 2);
                // A middle must lie strictly between y 100 and 700 and under no earlier-drawn
                // button. A middle at y 750, for example, waits for another swipe.
                if (c.y > 100 && c.y < 700 && match(drawn[i]) && !drawn.Take(i).Any(b => b.Kind == "Button" && b.Rect.Contains(c)))
                {
                    return drawn[i];
                }
            }
            g.Run("swipe 460 600 460 300");
        }
        throw new Xunit.Sdk.XunitException("not found on the page");
    }
}
