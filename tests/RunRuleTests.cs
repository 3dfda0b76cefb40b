/*
 * Checks the in-run rules one at a time, mostly by calling the game's methods by name and setting
 * its fields directly rather than playing them out. Start builds and plays a game with a chosen
 * character, purchase flag and best score, and with the wheel enabled. DieAfter ends a run after
 * an exact number of jumps. ToWheel uses it with 11 jumps to reach the wheel. Gaps and WindowX
 * read the current row: a gap column is one whose box is parked left of x -3.05, and its window is
 * compared to that column.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunRuleTests
{
    /// <summary>
    /// Names of the gap markers, read by index in WindowX.
    /// </summary>
    private static readonly string[] Windows = { "boxKosong", "boxKosong2", "boxKosong3" };

    private static Game Start(int tako = 0, bool buyRA = false, int best = 0)
    {
        Game g = new Game(s =>
        {
            s.takoActive = tako;
            s.ctShowWOF = 3;
            s.showWOF = true;
            s.buyRA = buyRA;
            s.highestScore = best;
        });
        g.ToMenu();
        g.Play();
        return g;
    }

    // Columns of the current row whose box is parked off screen.
    private static int[] Gaps(Game g) => Enumerable.Range(0, 6).Where(c => g.Row[c].transform.position.x < -3.05f).ToArray();

    private static float WindowX(Game g, int i) => g.Get<GameObject>(Windows[i]).transform.position.x;

    private static bool Hits(Game g, float x) => (bool)g.Call("bakalKejeduk", new Vector3(x, 0f, 0f));

    // The run ends after the given jumps; a wheel already shown this run leads straight to the tally.
    private static void DieAfter(Game g, int jumps, bool wheelShown = true)
    {
        g.Set("udahShowWOF", wheelShown);
        if (jumps > 0)
        {
            // Sets the count one short and then jumps once, so the jump's own effects still run:
            // 11 sets 10, and the jump makes it 11.
            g.Set("counterJump", jumps - 1);
            g.Jump();
        }
        g.Die();
    }

    private static Roulette ToWheel(Game g)
    {
        DieAfter(g, 11, false);
        // Waits for state 16 with transisiState 1, the point the wheel tests start from.
        g.Until(() => g.State == 16 && g.Get<int>("transisiState") == 1, 20f, "the wheel");
        return g.Get<Roulette>("roulette");
    }

    private static void Turn(GameObject o, float z)
    {
        // Replaces the whole rotation with z degrees about the view axis.
        Quaternion q = o.transform.rotation;
        q.eulerAngles = new Vector3(0f, 0f, z);
        o.transform.rotation = q;
    }

    [Theory]
    [InlineData(0, 30)]
    [InlineData(1, 20)]
    [InlineData(2, 30)]
    [InlineData(6, 40)]
    [InlineData(7, 60)]
    public void TwentyJumpsPayEachCharactersCoins(int tako, int coins)
    {
        using Game g = Start(tako);
        for (int i = 0; i < 20; i++)
        {
            g.Jump();
        }
        // Label 0 is the jump count and label 1 the coins. Twenty jumps pay 1.5, 1, 1.5, 2 or 3
        // coins a jump for characters 0, 1, 2, 6 and 7.
        Assert.Equal("20", g.Item("label", 0).Text);
        Assert.Equal(coins.ToString(), g.Item("label", 1).Text);
    }

    [Fact]
    public void MilestoneJumpsZoomInAndSetTheNextMilestone()
    {
        using Game g = Start();
        List<int> zooms = new List<int>();
        // Each pass stands for the next jump; a zoom slows time to 0.5 until tryZoomOut restores
        // 1. The zooms come at 3, 5, 10, 15 and 25, then every ten from 30 to 110, skipping 20.
        for (int jump = 1; jump <= 110; jump++)
        {
            if ((bool)g.Call("tryZoomIn"))
            {
                Assert.Equal(0.5f, Time.timeScale);
                zooms.Add(jump);
                g.Call("tryZoomOut");
            }
            Assert.Equal(1f, Time.timeScale);
        }
        Assert.Equal(new[] { 3, 5, 10, 15, 25, 30, 40, 50, 60, 70, 80, 90, 100, 110 }, zooms);
    }

    [Fact]
    public void CharacterFourRowsHaveTwoAdjacentGapsAwayFromTheGameboy()
    {
        using Game g = Start(4);
        for (int row = 0; row <= 60; row++)
        {
            if (row > 0)
            {
                // Past 30 jumps the gameboy comes often.
                g.Set("counterJump", row <= 20 ? 0 : 31);
                g.Call("hapusSatuBaris");
            }
            // Row 0 is checked as built, with gameboy -1 matching no column.
            int l = g.Get<int>("lokasiDibuat"), gameboy = row > 0 ? g.Get<int>("posGameBoy") : -1;
            Assert.NotInRange(gameboy, l - 1, l);
            // Column c spans x c - 3 to c - 2, so window 0 at l - 3 matches gap l and window 1 at
            // l - 4 matches gap l - 1. Example: l = 4 gives gaps 3 and 4, with windows at 1 and 0.
            Assert.Equal(new[] { l - 1, l }, Gaps(g).Where(c => c != gameboy));
            Assert.Equal(l - 3, WindowX(g, 0));
            Assert.Equal(l - 4, WindowX(g, 1));
        }
    }

    [Fact]
    public void CharacterFiveRowsHaveDistinctGapsEachWithItsOwnWindow()
    {
        using Game g = Start(5);
        Assert.Equal(3, Gaps(g).Length);
        // Gap counts by jumps: the fewest, the most, and how often (in 100 rows) the most come.
        foreach ((int jumps, int fewest, int most, int percent) in new[] { (0, 2, 3, 75), (11, 1, 3, 49), (20, 1, 2, 4) })
        {
            // For each jump count, 100 rebuilt rows must show the table's fewest and most gaps,
            // with the count of rows at the most within 12 of its figure.
            g.Set("counterJump", jumps);
            List<int> counts = new List<int>();
            for (int row = 0; row < 100; row++)
            {
                g.Call("hapusSatuBaris");
                int[] gaps = Gaps(g);
                counts.Add(gaps.Length);
                for (int i = 0; i < gaps.Length; i++)
                {
                    Assert.Equal(gaps[i] - 3, WindowX(g, i));
                }
            }
            Assert.Equal(fewest, counts.Min());
            Assert.Equal(most, counts.Max());
            Assert.InRange(counts.Count(n => n == most), percent - 12, percent + 12);
        }
    }

    [Theory]
    [InlineData(0)]
    [InlineData(4)]
    public void BakalKejedukWarnsUnderBoxesOnly(int tako)
    {
        using Game g = new Game(s => s.takoActive = tako).ToMenu();
        g.Set("showTutorial", false);
        g.Tap("Button Play");
        g.Until(() => g.Player.activeSelf, 20f, "the countdown");
        Assert.False(Hits(g, -2.5f));
        g.Until(() => !g.Get<bool>("notCreated"), 20f, "the first row");
        for (int row = 0; row < 6; row++)
        {
            int[] gaps = Gaps(g);
            for (int c = 0; c < 6; c++)
            {
                // x = c - 2.5 is the centre of column c, so a warning is expected exactly over the
                // boxes.
                Assert.Equal(!gaps.Contains(c), Hits(g, c - 2.5f));
            }
            // left is the leftmost gap's left edge and right the rightmost gap's right edge. At
            // 0.31 inside an edge the octopus still overlaps the next box, unless that edge is the
            // row's end at -3 or 3. Example: gaps 2 and 3 give -1 and 1.
            float left = gaps.Min() - 3f, right = gaps.Max() - 2f;
            // The octopus is 0.32 wide on each side; the boxes are one unit wide.
            Assert.Equal(left > -3f, Hits(g, left + 0.31f));
            Assert.Equal(right < 3f, Hits(g, right - 0.31f));
            Assert.False(Hits(g, left + 0.33f));
            Assert.False(Hits(g, right - 0.33f));
            // At the top of the jump the gap is filled again, yet still counts as a gap.
            g.Call("replaceBox");
            Assert.All(gaps, c => Assert.False(Hits(g, c - 2.5f)));
            g.Call("hapusSatuBaris");
        }
    }

    [Fact]
    public void GameboyComesMoreOftenAfter5_10_20And30Jumps()
    {
        using Game g = new Game();
        // The roll is 101 up to 5 jumps, 98 from 6 to 10, 96 from 11 to 20, 92 from 21 to 30 and
        // 84 from 31; each step is checked on both sides of its boundary.
        foreach ((int jumps, int roll) in new[] { (5, 101), (6, 98), (10, 98), (11, 96), (20, 96), (21, 92), (30, 92), (31, 84) })
        {
            g.Set("counterJump", jumps);
            Assert.Equal(roll, g.Call("syaratGameBoy"));
        }
    }

    [Theory]
    [InlineData(10, "StickerNotes/permen", "StickerNotes/sweet")]
    [InlineData(29, "StickerNotes/bunga", "StickerNotes/beautifull")]
    [InlineData(30, "StickerNotes/burger", "StickerNotes/full")]
    [InlineData(40, "StickerNotes/tako 1", "StickerNotes/awesome")]
    public void TallyShowsTheTierOfTheJumps(int jumps, string picture, string word)
    {
        using Game g = Start();
        DieAfter(g, jumps);
        g.Until(() => g.Drawn.Any(i => i.Style == "BtnRetry"), 30f, "the tally");
        string[] shown = g.Drawn.Where(i => i.Text.StartsWith("StickerNotes/")).Select(i => i.Text).ToArray();
        // Sorted before comparing, since only which stickers appear matters; rows 29 and 30
        // straddle a tier boundary.
        Assert.Equal(new[] { picture, word }.OrderBy(s => s), shown.OrderBy(s => s));
    }

    [Theory]
    [InlineData(true, false, 0)]
    [InlineData(true, true, 0)]
    [InlineData(false, true, 100)]
    public void TallyCountsCoinsTwiceWithBuyRA(bool buyRA, bool touch, int best)
    {
        using Game g = Start(0, buyRA, best);
        for (int i = 0; i < 5; i++)
        {
            g.Jump();
        }
        g.Die();
        g.Until(() => g.State == 6 && g.Get<Rect>("posNotes").y >= 49f, 20f, "the tally");
        if (touch)
        {
            g.Run("tap 240 150");
        }
        else
        {
            g.Until(() => g.Drawn.Any(i => i.Style == "BtnRetry"), 20f, "the tally's end");
            g.Run("wait 1");
        }
        // Five jumps earn 5 coins, shown doubled as 10 with X2 under buyRA. The score is the jumps
        // plus the shown coins, and it counts as a best only above the stored one. A tap during
        // the tally reaches the same end.
        int coins = buyRA ? 10 : 5, score = 5 + coins;
        Host.GUIItem coinRow = g.Drawn.First(i => i.Text == "COIN");
        Assert.Contains(g.Drawn, i => i.Style == "BtnRetry");
        Assert.Equal(buyRA, g.Shows("X2"));
        // The coin figure is the last label on the COIN row other than X2.
        Assert.Equal(coins.ToString(), g.Drawn.Last(i => i.Rect.y == coinRow.Rect.y && i.Kind == "Label" && i.Text != "X2").Text);
        Assert.Equal(score.ToString(), g.Item("LabelScore").Text);
        Assert.Equal(score > best, g.Drawn.Any(i => i.Text == "high_score"));
        Assert.Equal(System.Math.Max(best, score), g.Saved.highestScore);
        // The run's coins are saved at death, before the tally doubles them on screen.
        Assert.Equal(5, g.Saved.coins);
    }

    [Theory]
    [InlineData("coin +5", "You got 5 coins!", 5, 6)]
    [InlineData("coin x2", "You got double coin!", 2, 6)]
    [InlineData("nothing", null, 0, 6)]
    [InlineData("princess", "You got second chance!", 0, 2)]
    public void WheelGivesThePrizeOfTheSegmentItStopsOn(string prize, string popup, int gained, int end)
    {
        using Game g = Start();
        Roulette wheel = ToWheel(g);
        int before = g.Saved.coins;
        // Segment s is turned to 22.5 + 45 * (8 - s) degrees, and segment 0 to 22.5. The princess
        // prize returns to state 2 with StateChar 2, and every other prize ends in state 6.
        int segment = System.Array.FindIndex(GameScene.Segments, s => wheel.transform.Find(s).Find("SpriteGambar").GetComponent<SpriteRenderer>().sprite.name.EndsWith("/" + prize));
        Turn(wheel.gameObject, segment == 0 ? 22.5f : 22.5f + 45f * (8 - segment));
        // The peg knocks the wheel back as it stops.
        wheel.rigidbody.angularVelocity = new Vector3(0f, 0f, 1f);
        if (popup != null)
        {
            g.Until(() => g.Shows(popup), 10f, popup);
        }
        g.Until(() => g.State == end, 20f, "state " + end);
        Assert.Equal(before + gained, g.Saved.coins);
        Assert.Equal(end == 2, g.StateChar == 2);
    }

    [Theory]
    [InlineData(100, 300, 260, 300, 20, true)]
    [InlineData(400, 200, 400, 600, 4, true)]
    [InlineData(100, 300, 200, 300, 20, false)]
    [InlineData(260, 300, 100, 300, 4, false)]
    public void RouletteSpinsOnAFastClockwiseSwipeOnly(float x1, float y1, float x2, float y2, int frames, bool spins)
    {
        using Game g = Start();
        Roulette wheel = ToWheel(g);
        SoundManager sound = g.Manager.GetComponent<SoundManager>();
        // A swipe too weak to spin stays too weak when it is made again.
        for (int i = 0; i < (spins ? 1 : 2); i++)
        {
            // y is flipped by 800 - y for the host. Rightward, 160 px over 20 frames spins but 100
            // px does not; 400 px down in 4 frames spins, and 160 px leftward in 4 frames does
            // not.
            Host.Swipe(new Vector2(x1, 800f - y1), new Vector2(x2, 800f - y2), frames);
            g.Until(() => !Host.InputPending, 5f, "the swipe");
            g.Run("wait 0.05");
        }
        Assert.Equal(spins, wheel.rigidbody.angularVelocity.z < 0f);
        // A spin leaves sound 15 or 16 playing; without a spin both have finished.
        Assert.Equal(!spins, sound.isSFXFinish(15) && sound.isSFXFinish(16));
    }

    [Fact]
    public void RouletteLightsTheSegmentUnderThePeg()
    {
        using Game g = Start();
        Roulette wheel = ToWheel(g);
        // Each tuple is the wheel angle, the peg angle and the one segment lit. With the peg at 0
        // the lit segment is (8 - floor(z / 45)) mod 8, so 200 gives 4. The last four tuples show
        // that the peg's own turn also changes the result.
        foreach ((float z, float peg, int lit) in new[] { (22.5f, 0f, 0), (67.5f, 0f, 7), (112.5f, 0f, 6), (200f, 0f, 4), (337.5f, 0f, 1), (20f, 30f, 7), (50f, 90f, 6), (42f, 5f, 0), (20f, 200f, 0) })
        {
            Turn(wheel.gameObject, z);
            Turn(wheel.segitiga, peg);
            g.Run("wait 0.05");
            Assert.Equal(new[] { lit }, Enumerable.Range(0, 8).Where(i => wheel.transform.Find(GameScene.Segments[i]).Find("WarnaGelap").GetComponent<SpriteRenderer>().enabled));
        }
    }
}
