/*
 * Plays whole runs end to end through the Game harness: the tutorial, a pickup, the results tally,
 * the wheel, score submission, ads, the store and scene animations. Each test seeds the save, goes
 * to the menu and plays, then drives the run with Jump, Die, swipes and waits. It then reads drawn
 * items, fields fetched by name with Get, and the saved data. Until polls a condition up to a time
 * limit and names it on failure. The private helpers wait for the results screen, read the tally,
 * check a row for a single gap and read the banner's visibility by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class RunJobTests
{
    [Fact]
    public void ARun()
    {
        using Game g = new Game(d => { d.takoActive = 7; d.unlockTako[7] = true; });
        g.ToMenu().Tap("Button Play");
        List<string> counts = new List<string>();
        // Records each countdown label once, skipping the same text on later frames, while it
        // waits for the tutorial text.
        g.Until(() =>
        {
            string t = g.Drawn.FirstOrDefault(i => i.Style == "labelCounter")?.Text;
            if (!string.IsNullOrEmpty(t) && counts.LastOrDefault() != t)
            {
                counts.Add(t);
            }
            return g.Shows("Drag your finger to control Tako");
        }, 20f, "the tutorial");
        Assert.Equal(new[] { "3", "2", "1", "GO!" }, counts);
        // The tutorial waits for three turns of the octopus.
        g.Run("swipe 300 500 470 500");
        // A leftward swipe must move the octopus more than one unit left and clear hadapKanan; the
        // rightward swipe after it must do the reverse.
        float x = g.Player.transform.position.x;
        g.Run("swipe 200 500 10 500");
        Assert.True(g.Player.transform.position.x < x - 1f && !g.PlayerAnimator.GetBool("hadapKanan"));
        x = g.Player.transform.position.x;
        g.Run("swipe 300 500 470 500");
        Assert.True(g.Player.transform.position.x > x + 1f && g.PlayerAnimator.GetBool("hadapKanan"));
        g.Until(() => g.Shows("Don't get hit by the box!"), 5f, "the first row");
        AssertOneGap(g);
        g.Jump();
        Host.Frame();
        Assert.True(g.Shows("Once again!"));
        // After the first jump, the next row again has a single gap.
        AssertOneGap(g);
        // Five more jumps make six.
        for (int i = 1; i < 6; i++)
        {
            g.Jump();
        }
        Host.Frame();
        // Ovo earns three coins a jump; every sixth row the game runs 5 % faster.
        Assert.Contains(g.Drawn, i => i.Style == "label" && i.Text == "6" && i.Rect.x == 0);
        Assert.Contains(g.Drawn, i => i.Style == "label" && i.Text == "18" && i.Rect.x == 380);
        Assert.Equal(1.05f, Time.timeScale, 3);
        g.Die();
        // The popup counts toward ten jumps: six leave it 4 short.
        g.Until(() => g.Shows("You have to jump 10 times or more to get Wheel of Fortune!\nIt's only 4 jump higher!\nKeep Up!"), 10f, "the end");
        g.Tap("btnOKN");
        ToResults(g);
        Assert.Equal(6, g.Saved.highestJump);
    }

    [Fact]
    public void ARunGameboyPickupTurnsTheOctopusIntoItsRanger()
    {
        using Game g = new Game();
        g.ToMenu().Play();
        GameObject tako = g.Player, gameboy = g.Get<GameObject>("gameboy");
        // Under the gap, clear of the boxes, where the gameboy falls on it.
        tako.transform.position = new Vector3(g.Get<GameObject>("boxKosong").transform.position.x + 0.5f, 0.7f, 0f);
        gameboy.transform.position = tako.transform.position;
        Host.Frame();
        Host.Trigger2D(gameboy.transform.Find("pickup").gameObject, tako);
        Host.Frame();
        Assert.Contains(g.Drawn, i => i.Text == "layarputih");
        Assert.Equal(-8f, gameboy.transform.position.x);
        // Waits for the upward push, then sets a falling speed before waiting for the ranger to
        // replace the player object.
        g.Until(() => tako.GetComponent<Rigidbody2D>().velocity.y > 0, 1f, "the push");
        tako.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -1f);
        g.Until(() => g.Player != tako, 1f, "the ranger");
        Assert.Equal("rangertako(Clone)", g.Player.name);
        Assert.True(g.Player.activeSelf && !tako.activeSelf);
        Assert.Equal(tako.transform.position.x, g.Player.transform.position.x);
        // Uses the first box on screen (x above -3.05, since parked boxes lie below that) and
        // fires the trigger of its Atas child against the ranger.
        Host.Trigger2D(g.Row.First(b => b.transform.position.x > -3.05f).transform.Find("Atas").gameObject, g.Player);
        Assert.Equal(0, g.StateChar);
        Assert.Equal(1, g.Get<int>("ctPembuat"));
    }

    [Fact]
    public void Results()
    {
        using Game g = new Game(d => { d.ctShowWOF = 3; d.highestScore = 5; d.coins = 100; });
        g.ToMenu().Play();
        for (int i = 0; i < 3; i++)
        {
            g.Jump();
        }
        g.Die();
        ToResults(g);
        g.Run("wait 1");
        Assert.Equal(new[] { "JUMP", "COIN", "SCORE" }, g.Drawn.Where(i => i.Style == "labelNamaL").Select(i => i.Text));
        Assert.Equal(new[] { "3", "3", "6" }, Tally(g));
        Assert.True(new[] { "Balon", "Cheerful", "Jump!!" }.All(s => g.Drawn.Any(i => i.Style == s)));
        Assert.True(g.Shows("high_score"));
        PersonalData saved = g.Saved;
        Assert.Equal((3, 6, 103, false), (saved.highestJump, saved.highestScore, saved.coins, saved.showTutorial));

        g.Tap("BtnRetry");
        // After Retry, waits until State is 2 and notCreated is cleared. A run with no jumps then
        // scores 0, below the best of 6, so the high-score sticker stays away.
        g.Until(() => g.State == 2 && !g.Get<bool>("notCreated"), 20f, "the next run");
        Assert.Contains(g.Drawn, i => i.Style == "label" && i.Text == "0");
        g.Die();
        ToResults(g);
        g.Run("wait 1");
        Assert.True(new[] { "HaveYou", "Jumped??" }.All(s => g.Drawn.Any(i => i.Style == s)));
        Assert.False(g.Shows("high_score"));
        g.Tap("btnMenu");
        g.Until(() => g.State == 0, 10f, "the menu");
        // Back on the menu, the labels show the saved best jump and coins.
        Assert.Equal("3", g.Item("labelHighest").Text);
        Assert.Equal("103", g.Item("labelCoins").Text);
    }

    [Fact]
    public void WheelOfFortune()
    {
        using Game g = new Game(d => d.showWOF = true);
        g.ToMenu().Play();
        for (int i = 0; i < 10; i++)
        {
            g.Jump();
        }
        g.Die();
        Roulette wheel = g.Get<Roulette>("roulette");
        g.Until(() => wheel.available, 20f, "the wheel");
        Assert.Equal(22.5f, wheel.transform.rotation.eulerAngles.z, 3);
        Rigidbody body = wheel.GetComponent<Rigidbody>();
        g.Run("swipe 100 200 380 200");
        // A rightward swipe over the wheel must start a clockwise spin, with a z angular velocity
        // below -100.
        g.Until(() => body.angularVelocity.z < -100f, 1f, "the spin");
        // The engine's wheel swings back on the peg and stops on the segment of 10 coins.
        int segment = Array.FindIndex(g.Get<GameObject[]>("gambarJuring"), s => s.GetComponent<SpriteRenderer>().sprite.name == "feris wheel/Rewards/coin +10");
        Quaternion turn = Quaternion.identity;
        // The angle for segment s is (8 - s) * 45 + 22.5 degrees, or 22.5 for segment 0, so s = 3
        // gives 247.5. A small positive spin follows, and then the test waits for state 17.
        turn.eulerAngles = new Vector3(0f, 0f, segment == 0 ? 22.5f : (8 - segment) * 45f + 22.5f);
        wheel.transform.rotation = turn;
        body.angularVelocity = new Vector3(0f, 0f, 0.5f);
        g.Until(() => g.State == 17, 5f, "the prize");
        // The prize shows once its jingle has ended.
        Assert.True(g.Manager.GetComponent<SoundManager>().isSFXFinish(19));
        g.Until(() => g.Shows("You got 10 coins!"), 5f, "the prize's popup");
        Assert.True(g.Shows("feris wheel/efek item feris wheel/coin +10"));
        // Ten coins from the jumps plus ten from the prize are saved as 20, and the tally then
        // reads jump 10, coin 20, score 30.
        Assert.Equal(20, g.Saved.coins);
        ToResults(g);
        g.Run("wait 1");
        Assert.Equal(new[] { "10", "20", "30" }, Tally(g));
    }

    [Fact]
    public void SubmitScoreToFacebook()
    {
        using Game g = new Game(d => d.ctShowWOF = 3);
        // A stored score list that holds one other player, with a score of 50.
        string ann = "{\"data\":[{\"user\":{\"id\":\"ann-x\",\"name\":\"Ann\"},\"score\":50}]}";
        File.WriteAllText(Path.Combine(g.SaveFolder, "facebook-scores.json"), ann);
        g.ToMenu().Play();
        g.Die();
        ToResults(g);
        // A sign-in the game remembers but that has lapsed: the submit fails and can be made again.
        g.Set("udahLogin", true);
        g.Tap("btnSubmit");
        // Waits for loading to clear, then one more frame for the popup to draw.
        g.Until(() => !g.Get<bool>("loading"), 5f, "the failure");
        Host.Frame();
        Assert.True(g.Shows("NETWORK ERROR") && !g.Shows("Submit Success"));
        Assert.Contains(g.Drawn, i => i.Style == "btnSubmit");
        g.Tap("btnOKN");
        // Signed in from the menu's leaderboard, the player is then left off the list, as when no score was posted.
        g.Tap("btnMenu");
        g.Until(() => g.State == 0, 10f, "the menu");
        g.Tap("BtnLeaderboard");
        g.Until(() => g.Shows("TOP RANK!"), 5f, "the leaderboard");
        // Writes the one-player list back after the leaderboard has been opened, so the final list
        // starts from it.
        File.WriteAllText(Path.Combine(g.SaveFolder, "facebook-scores.json"), ann);
        g.Run("key Escape", "wait 1");
        g.Play();
        g.Jump();
        g.Jump();
        g.Die();
        ToResults(g);
        // Captures standard output around the submit and restores it in finally.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            g.Tap("btnSubmit");
            g.Until(() => g.Shows("Submit Success"), 5f, "the popup");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains(" at 4 POINTS!", output.ToString());
        g.Tap("btnLeaderboard");
        g.Run("wait 1");
        // The player's name is the user name, or 'player' when it is empty. Items are taken in
        // draw order, name then score, so the other player's 50 comes before the player's 4.
        string me = Environment.UserName == "" ? "player" : Environment.UserName;
        Assert.Equal(new[] { "Ann", "50", me, "4" }, g.Drawn.Where(i => i.Style == "labelNamaL" || i.Style == "labelScoreL" && !i.Text.EndsWith(".")).Select(i => i.Text).Take(4));
    }

    [Fact]
    public void Ads()
    {
        using Game g = new Game(d => d.ctShowWOF = 3);
        g.ToMenu();
        InterstitialAd interstitial = g.Get<InterstitialAd>("interstitial");
        int shown = 0;
        interstitial.AdClosed += (s, e) => shown++;
        g.Play();
        Assert.False(BannerShows(g));
        g.Die();
        ToResults(g);
        Assert.True(BannerShows(g));
        Assert.Equal(0, shown);
        g.Tap("BtnRetry");
        Assert.False(BannerShows(g));
        g.Until(() => g.State == 2 && !g.Get<bool>("notCreated"), 20f, "the next run");
        g.Run("wait 300");
        g.Die();
        ToResults(g);
        Assert.Equal(1, shown);
        // The interstitial is loaded again after it closes.
        Assert.True(interstitial.IsLoaded());
        g.Tap("BtnRetry");
        g.Until(() => g.State == 2 && !g.Get<bool>("notCreated"), 20f, "the next run");
        g.Die();
        ToResults(g);
        Assert.Equal(1, shown);
    }

    [Fact]
    public void TheWidgetSetAsALibrary()
    {
        using Game g = new Game();
        g.ToMenu();
        int pressed = 0, changed = 0;
        // Children are placed relative to their parent: under the root at (20, 100), the box at
        // (10, 10) draws at (30, 110), and its label at (5, 5) draws at (35, 115).
        GContainer root = Widget(new GContainer(), 20, 100, 440, 300);
        GBox box = Widget(new GBox("box", Style("wBox")), 10, 10, 200, 100);
        box.Add(Widget(new GLabel("hi", Style("wLabel")), 5, 5, 100, 20));
        NewButton button = Widget(new NewButton("go"), 10, 150, 100, 40);
        button.SetOnPressed(b => pressed++);
        GToggle toggle = Widget(new GToggle("on", Style("wToggle")), 150, 150, 100, 40);
        toggle.SetOnValueChanged(t => changed++);
        GRadio radio = Widget(new GRadio("one", Style("wRadio")), 260, 150, 100, 40);
        foreach (GComponent c in new GComponent[] { box, Widget(new GImage(Resources.Load<Texture2D>("wImage")), 220, 10, 64, 64), button, toggle, radio })
        {
            root.Add(c);
        }
        new GameObject("widgets").AddComponent<WidgetView>().Root = root;
        Host.Frame();
        Assert.Equal(new Rect(30, 110, 200, 100), g.Item("wBox").Rect);
        Assert.Equal(new Rect(35, 115, 100, 20), g.Item("wLabel").Rect);
        Assert.Equal(new Rect(240, 110, 64, 64), g.Drawn.Single(i => i.Text == "wImage").Rect);
        // Taps at y 270 hit the button (x 30 to 130), the toggle (170 to 270) and the radio (280
        // to 380). The first round presses the button and turns both switches on. The second
        // round, with the button disabled, turns the toggle off and leaves the radio on, which
        // gives (1, 2, false, true).
        g.Run("tap 80 270", "tap 220 270", "tap 330 270");
        button.Enabled = false;
        g.Run("tap 80 270", "tap 220 270", "tap 330 270");
        Assert.Equal((1, 2, false, true), (pressed, changed, toggle.Value, radio.Value));
        // Hiding the root hides every widget, and each of the test's style names starts with w.
        root.Visible = false;
        Host.Frame();
        Assert.DoesNotContain(g.Drawn, i => i.Style.StartsWith("w"));
    }

    [Fact]
    public void AdManagerShowsAnAdThroughItsHandler()
    {
        using Game g = new Game();
        g.ToMenu();
        InterstitialAd ad = g.Get<InterstitialAd>("interstitial");
        int shown = 0;
        ad.AdClosed += (s, e) => shown++;
        // ShowAd runs the handler that was set; after the handler is set to null it shows nothing,
        // so the count stays 1.
        AdManager.SetAdHandler(ad.Show);
        AdManager.ShowAd();
        AdManager.SetAdHandler(null);
        AdManager.ShowAd();
        Assert.Equal(1, shown);
    }

    [Fact]
    public void StorePluginAndIAPManager()
    {
        using Game g = new Game();
        g.ToMenu();
        IAPManager shop = Singleton<IAPManager>.Instance;
        List<string> heard = new List<string>();
        shop.OnIAPListingsSucceeded += () => heard.Add("listed");
        shop.OnIAPPurchaseFailed += (id, e) => heard.Add(id + ": " + e);
        string[] ids = g.Get<string[]>("productId");
        // With no store present, listing still reports success and prices are empty. A purchase
        // fails with 'no store', leaves nothing owned and shows a failure popup on the next frame.
        shop.RequestProductListings();
        Assert.Equal("", shop.GetPrice(ids[0]));
        shop.PurchaseProduct(ids[3]);
        Assert.Equal(new[] { "listed", ids[3] + ": no store" }, heard);
        Assert.Equal((false, false, "no store"), (shop.Requesting, shop.Success, shop.ErrorString));
        Assert.False(shop.HasPurchase(ids[3]));
        Host.Frame();
        Assert.True(g.Shows("PURCHASE FAILED"));
    }

    [Fact]
    public void BillingTestSceneLogsItsChainOfStoreCalls()
    {
        using Game g = new Game();
        // Resets the host so that the billing scene draws alone; its single label logs each store
        // call in order, each line after a token without spaces.
        Host.Reset();
        GameObject scene = BillingScene.Build();
        g.Run("wait 1");
        Assert.Matches(@"^\S+ - Hello world!\n\S+ - Hello world there too\n\S+ - billingSupportedEvent\n\S+ - queryInventorySucceededEvent: Inventory: no purchases\n\S+ - consumePurchaseFailedEvent: nothing to consume: no purchase given$", g.Drawn.Single().Text);
        g.Run("key Escape");
        Assert.True(Host.QuitRequested);
        scene.SetActive(false);
    }

    [Fact]
    public void SceneBehaviours()
    {
        using Game g = new Game();
        Host.Frame();
        // All five clouds must move right by more than 0.1 within a second.
        EngineAwan[] clouds = Host.All<EngineAwan>();
        float[] start = clouds.Select(c => c.transform.position.x).ToArray();
        g.Run("wait 1");
        Assert.True(clouds.Length == 5 && clouds.Select((c, i) => c.transform.position.x > start[i] + 0.1f).All(b => b));
        // In state -8 the one active title octopus is at the centre, in state 10 and rising, with
        // both of its spark systems playing.
        g.Until(() => g.State == -8, 10f, "the title jump");
        AnimasiTakoMainMenu tako = Host.All<AnimasiTakoMainMenu>().Single(a => a.gameObject.activeInHierarchy);
        Assert.True(Math.Abs(tako.transform.position.x) < 0.1f && tako.getStateChar() == 10 && tako.GetComponent<Rigidbody2D>().velocity.y > 0);
        ParticleSystem[] sparks = g.Get<GameObject>("efekTakoLoncat").GetComponentsInChildren<ParticleSystem>();
        Assert.True(sparks.Length == 2 && sparks.All(p => p.isPlaying));
        g.Run("wait 0.5");
        Assert.Equal(new[] { 0.8f, 0.6f }, g.Get<GameObject[]>("textJudul").Take(2).Select(t => (float)Math.Round(t.transform.localScale.x, 2)));
        g.Run("tap 240 400", "wait 2");
        g.Play();
        // Every box of the first row that is on screen has a kotakSprite_ sprite and a picture in
        // its PenampungImage child.
        Assert.All(g.Row.Where(b => b.transform.position.x > -3.05f), b =>
        {
            Assert.StartsWith("kotakSprite_", b.GetComponent<SpriteRenderer>().sprite.name);
            Assert.NotNull(b.transform.Find("PenampungImage").GetComponent<SpriteRenderer>().sprite);
        });
    }

    [Fact]
    public void SceneBehavioursOfTheWheelAndItsPeg()
    {
        using Game g = new Game();
        g.ToMenu();
        GameObject wheel = g.Get<GameObject>("wheel");
        // Shown as the game shows it after a run of ten jumps.
        wheel.SetActive(true);
        Transform face = wheel.transform.Find("ferris wheel kosong"), peg = wheel.transform.Find("segitiga");
        // Puts the wheel at y 1 with its face at 200 degrees: the peg sits at y 4.3, only
        // JuringOrangeB is lit, and sound 17 starts only when a collider touches the peg.
        wheel.transform.position = new Vector3(0f, 1f, 0f);
        Quaternion turn = Quaternion.identity;
        turn.eulerAngles = new Vector3(0f, 0f, 200f);
        face.rotation = turn;
        g.Run("wait 0.1");
        Assert.Equal(4.3f, peg.position.y, 3);
        Assert.Equal(new[] { "JuringOrangeB" }, face.Cast<Transform>().Where(t => t.Find("WarnaGelap")?.GetComponent<SpriteRenderer>().enabled == true).Select(t => t.name));
        SoundManager sound = g.Manager.GetComponent<SoundManager>();
        Assert.True(sound.isSFXFinish(17));
        GameObject pin = new GameObject("pin");
        pin.AddComponent<Collider>();
        Host.Trigger(peg.gameObject, pin);
        Assert.False(sound.isSFXFinish(17));
    }

    private sealed class WidgetView : MonoBehaviour
    {
        internal GContainer Root;

        private void OnGUI()
        {
            // Draws nothing until Root is set.
            Root?.Draw();
        }
    }

    private static T Widget<T>(T widget, float x, float y, float width, float height) where T : GComponent
    {
        widget.SetBounding(new Rect(x, y, width, height));
        return widget;
    }

    private static GUIStyle Style(string name)
    {
        // Only the name is set, so drawn items can be found by it.
        return new GUIStyle { name = name };
    }

    private static void ToResults(Game g)
    {
        // The results are up once the retry button is drawn; waits up to 30 s.
        g.Until(() => g.Drawn.Any(i => i.Style == "BtnRetry"), 30f, "the results");
    }

    private static IEnumerable<string> Tally(Game g)
    {
        // The tally's values in draw order: jump, coin, score.
        return g.Drawn.Where(i => i.Style == "labelScoreL" || i.Style == "LabelScore").Select(i => i.Text);
    }

    private static bool BannerShows(Game g)
    {
        object banner = g.Get<BannerView>("bannerView");
        // Reads the banner's private client field by reflection and returns its IsShowing
        // property.
        object client = banner.GetType().GetField("client", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(banner);
        return (bool)client.GetType().GetProperty("IsShowing").GetValue(client);
    }

    private static void AssertOneGap(Game g)
    {
        float gap = g.Get<GameObject>("boxKosong").transform.position.x;
        float[] boxes = g.Row.Select(b => b.transform.position.x).Where(x => x > -3.05f).ToArray();
        // Boxes on screen sit at whole x from -3 to 2, one per column, and every x except the
        // gap's must be filled, in row order. Example: a gap at -1 leaves -3, -2, 0, 1 and 2.
        Assert.Equal(Enumerable.Range(-3, 6).Select(i => (float)i).Where(x => x != gap), boxes);
    }
}
