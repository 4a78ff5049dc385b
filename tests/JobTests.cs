/*
 * Tests the scene that Program.Build makes, driving it with the same text commands as standard
 * input and checking object activity, stored prefs and console output. The constructor resets
 * Engine's static state and the test switches, captures console output and rebuilds the scene, so
 * each test starts from a fresh scene. Helpers turn activity into a +/- string, count objects by
 * name, read the Human's animator flags and count printed phrases.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Engine.Reset();
        // These statics outlive a test instance, so each test clears them before building.
        Social.localUser.authenticated = AppStore.PaidForTests = false;
        System.Console.SetOut(output);
        Program.Build();
    }

    static void Run(params string[] lines) => lines.ToList().ForEach(Program.Run);
    static GameObject Find(string name) => Program.Find(name);
    /// <summary>
    /// One character per name in order; for example, Menu active and InApp hidden give "+-".
    /// </summary>
    static string Shown(params string[] names) => string.Concat(names.Select(n => Find(n).activeSelf ? "+" : "-"));
    /// <summary>
    /// Instantiate names copies with a "(Clone)" suffix, so clones are counted separately from the
    /// originals.
    /// </summary>
    static int Count(string name) => Engine.Scene.Count(g => g.name == name);
    static bool Flag(string name) => Find("Human").GetComponent<Animator>().GetBool(name);
    /// <summary>
    /// Each strike sends Human an OnTriggerEnter carrying the Bullet's collider.
    /// </summary>
    static void Strike(int times) => Run(Enumerable.Repeat("enter Human Bullet", times).ToArray());
    /// <summary>
    /// Splitting on a phrase gives one more piece than it has occurrences.
    /// </summary>
    int Said(string what) => output.ToString().Split(what).Length - 1;

    [Fact]
    public void HelpTargetsAt20And30Seconds()
    {
        // Select is lazy, so the frames run while ToArray enumerates; the totals reach 999, 1000,
        // 1499 and 1500 frames, that is 19.98, 20, 29.98 and 30 seconds at 0.02 s a frame.
        var counts = new[] { 999, 1, 499, 1 }.Select(n => { Run("frames " + n); return Count("HelpTarget(Clone)"); });
        Assert.Equal(new[] { 0, 1, 1, 2 }, counts.ToArray());
        Assert.Equal(new Vector3(5, 0, 5), Find("HelpTarget(Clone)").transform.position);
    }

    [Fact]
    public void HeadShots()
    {
        Run("frames 1");
        var dot = Find("Dot").transform;
        Assert.Equal((true, 29.5f, "(0.00, 1.50, 29.30)", -1f), (LaserPointer.headShot, LaserPointer.target_distance, dot.position.ToString(), dot.forward.z));
        // With the zombie raised to (0, 1.5, 20), the ray meets its sphere at 19.5, before the
        // Head at 29.5, so the nearer hit wins.
        Run("move Zombie 0 1.5 20", "frames 1");
        Assert.False(LaserPointer.headShot);
    }

    [Fact]
    public void SlowMotion()
    {
        // The scale is set before the first frame to check that Start puts it back.
        Time.timeScale = 0.5f;
        Run("frames 1");
        Assert.Equal((1f, 0.05f), (Time.timeScale, Time.fixedDeltaTime));
        Run("TimeManager DoSlowmotion");
        Assert.Equal((0.05f, 0.00025f), (Time.timeScale, Time.fixedDeltaTime));
    }

    [Fact]
    public void LevelSelection()
    {
        // Ten level images followed by the Next button, in the order that Shown reports them.
        var images = Enumerable.Range(0, 10).Select(i => "Image" + i).Append("Next").ToArray();
        Run("frames 1");
        Assert.Equal(("+---------+", 1), (Shown(images), PlayerPrefs.GetInt("Level_0")));
        Run("LevelSelection LeveL_btn 3");
        Assert.Equal(("---+-------", 3), (Shown(images), PlayerPrefs.GetInt("Current_level")));
        Assert.Equal("250 $\n9.48  XP ..", Find("Reward").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void CivilianWalks()
    {
        Run("frames 100");
        Assert.False(Flag("Play2ndAni"));
        Run("frames 100");
        Assert.True(Flag("Play2ndAni"));
    }

    [Fact]
    public void OneIndicatorPerZombie()
    {
        var human = Find("Human");
        var second = Program.Make("Zombie2", tag: "Enemy").AddComponent<DamageManager>();
        Run("frames 1", "enter Human Zombie", "enter Human Zombie2");
        Assert.Equal((human.transform.position, 1, "+"), (Find("Indicator(Clone)").transform.position, Count("Indicator(Clone)"), Shown("Help")));
        Assert.Same(human, Find("Zombie").GetComponent<DamageManager>().objectEntered);
        // After the first zombie dies, a second zombie entering still leaves exactly one
        // indicator.
        Run("Zombie Die", "enter Human Zombie2");
        Assert.Equal((1, human), (Count("Indicator(Clone)"), second.objectEntered));
    }

    [Fact]
    public void TwentySixthStrikeKills()
    {
        Run("frames 1", "enter Human Zombie");
        Strike(25);
        Assert.False(Flag("Deathani"));
        Strike(1);
        Assert.Equal((true, "humankilled", 0, "-+"), (Flag("Deathani"), Find("Human").tag, Count("Indicator(Clone)"), Shown("Help", "LevelFailed")));
        Find("LevelFailed").SetActive(false);
        // A dead human's further strikes must not bring the failure panel back.
        Strike(26);
        Assert.Equal("-", Shown("LevelFailed"));
    }

    [Fact]
    public void WinUnlocksNextLevel()
    {
        Run("frames 1", "LevelSelection LeveL_btn 4", "LevelController Results true", "LevelSelection LeveL_btn 5");
        Assert.Equal("++", Shown("LevelComplete", "Next"));
    }

    [Fact]
    public void MenuStart()
    {
        Find("Icons").SetActive(false);
        Run("frames 1");
        Assert.Equal(("+-++", 0), (Shown("Menu", "InApp", "Icons", "RemoveAds"), Social.Scores.Count));
        // A new instance resets the engine and prefs and rebuilds the scene, so the second half
        // checks a start with prefs that were already stored.
        new JobTests();
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetInt("Coins", 700);
        Social.localUser.authenticated = true;
        Run("frames 1");
        Assert.Equal(("-", 700), (Shown("RemoveAds"), Social.Scores["LEADERBOARD_ID"]));
    }

    [Fact]
    public void ShopAndAds()
    {
        Run("frames 1", "Shop inAppfun");
        Assert.Equal("-+", Shown("Menu", "InApp"));
        Run("Shop backtomenu", "Shop ShowCb");
        Assert.Equal(("+-", 2), (Shown("Menu", "InApp"), Said("AdNetwork")));
        // With RemoveAds stored, going back to the menu must not request another ad, so the count
        // stays at 2.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Run("Shop backtomenu");
        Assert.Equal(2, Said("AdNetwork"));
    }

    [Fact]
    public void PurchasesOnlyWhenPaid()
    {
        (int, int, string) bought() => (PlayerPrefs.GetInt("RemoveAds"), PlayerPrefs.GetInt("Coins"), Shown("RemoveAds"));
        Run("frames 1", "Shop removeadd", "Shop Add_500_Coins");
        Assert.Equal((0, 0, "+"), bought());
        // From here on, AppStore.Buy reports every purchase as paid.
        AppStore.PaidForTests = true;
        Run("Shop removeadd", "Shop Add_500_Coins");
        Assert.Equal((1, 500, "-"), bought());
    }

    [Fact]
    public void LinksAndIcons()
    {
        Run("frames 1", "Shop ShowRateUs", "Shop ShowMoreApps", "Shop TurnoffJson");
        // Counts store and web links separately by their scheme prefix.
        Assert.Equal((1, 1, "-"), (Said("OpenURL market://"), Said("OpenURL https://"), Shown("Icons")));
    }
}
