/*
 * Drives the game through its built scene the way a player would: each test taps named objects,
 * advances fixed 1/60-second frames, then asserts on the scene, GameInstance, PlayerPrefs and the
 * unlock file. The constructor gives every test a fresh temporary data folder and a rebuilt scene.
 * Build can be called again mid-test to stand for a restart, so anything asserted after it must
 * have been saved. Console output is captured so that logged sounds, ads and opened links can be
 * checked as text. Tap, Play, Wait and StartGame fix the order of clicks and frames the tests rely
 * on.
 */
using System;
using System.IO;
using System.Linq;
using Firebase.Auth;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the scene as example/ builds it, then the rules the jobs rest on.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Visits all 25 cells of the 5x5 board, each hop three cells along a row or column or two
    /// along a diagonal. The last number is therefore 25 and the score 1+2+…+25 = 325.
    /// </summary>
    const string WinPath = "0,0 3,0 3,3 0,3 2,1 2,4 4,2 1,2 3,4 0,4 0,1 3,1 1,3 4,3 4,0 1,0 3,2 0,2 2,0 2,3 4,1 1,1 1,4 4,4 2,2";
    /// <summary>
    /// Eight moves ending at 0,4, whose targets 0,1, 3,4 and 2,2 are all taken by then, so the game
    /// ends with score 1+…+8 = 36.
    /// </summary>
    const string StuckPath = "0,1 3,1 3,4 1,2 3,0 0,0 2,2 0,4";
    /// <summary>
    /// A new temporary directory per test instance; Build points persistentDataPath at it, and the
    /// unlock file d lives there.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter console = new StringWriter();

    public GameTests()
    {
        // Console.SetOut is process-wide. Like the static Engine state and the environment
        // variables some tests set, this is why the assembly turns off parallel test runs.
        Console.SetOut(console);
        // DefaultInstance is static, so signing out here keeps a user logged in by an earlier test
        // from carrying over.
        FirebaseAuth.DefaultInstance.SignOut();
        Build();
    }

    /// <summary>
    /// Removes the temporary folder and everything the test wrote into it.
    /// </summary>
    public void Dispose() => Directory.Delete(folder, true);

    void Build()
    {
        Engine.Reset();
        // The data path is set before Scene.Build so the scene sees this test's folder, and the
        // frame after it lets the scene run once before any tap.
        Application.persistentDataPath = folder;
        Scene.Build();
        Engine.Frame(1 / 60f);
    }

    static void Wait(float seconds)
    {
        // Steps 1/60-second frames until the total reaches seconds, so Wait(2) is about 120
        // frames; float accumulation can add one more.
        for (float t = 0; t < seconds; t += 1 / 60f)
            Engine.Frame(1 / 60f);
    }

    static bool Tap(string name)
    {
        // Returns Engine.Click's result, which tests read as whether the tap got through. The one
        // frame after the click lets its effects show before asserting.
        var reached = Engine.Click(GameObject.Find(name));
        Engine.Frame(1 / 60f);
        return reached;
    }

    static void Play(string path)
    {
        // Turns "3,0" into the object name "Cell 3 0". Wait(2) afterwards gives end-of-game panels
        // time to appear.
        foreach (var cell in path.Split(' '))
            Tap("Cell " + cell.Replace(',', ' '));
        Wait(2);
    }

    static void StartGame()
    {
        Tap("Play");
        Tap("Play");
    }

    static string Text(string name) => GameObject.Find(name).GetComponentInChildren<TextMeshProUGUI>().text;
    static GameInstance Game => GameInstance.Instance;
    /// <summary>
    /// Single throws unless exactly one button has that row and column.
    /// </summary>
    static NumberButton Cell(int row, int column) => GameInstance.Panel.buttons.Single(b => b.row == row && b.column == column);
    static bool Interactable(string name) => GameObject.Find(name).GetComponent<Selectable>().interactable;
    static float Alpha(string name) => GameObject.Find(name).GetComponent<CanvasGroup>().alpha;

    [Fact]
    public void ChoosingASize()
    {
        // With no unlock file, 6x6 is shown but locked, so Play stays disabled until the player
        // goes back to 5x5.
        Tap("Next mode");
        Assert.Equal("6x6", Text("Mode name"));
        Assert.False(Interactable("Play"));
        Tap("Previous mode");
        Assert.True(Interactable("Play"));
        StartGame();
        Assert.Equal("5x5", GameInstance.Panel.gameSize.ToString());
        Assert.Equal(25, GameInstance.Panel.buttons.Count);
        Assert.Equal("Cell 4 4", GameInstance.Panel.buttons.Last().name);
        // A further Play tap after the first move must leave the game at number 1.
        Tap("Cell 0 0");
        Tap("Play");
        Assert.Equal(1, Game.currentNumber);
    }

    [Fact]
    public void PlayAtTheLargestSizeStartsThatSize()
    {
        // Unlocks every size up to 10, which five Next mode taps reach from 5x5.
        File.WriteAllText(folder + "/d", "5.6.7.8.9.10");
        for (int i = 0; i < 5; i++)
            Tap("Next mode");
        Tap("Play");
        Assert.Equal("10x10", Text("Mode name"));
        Tap("Play");
        Assert.Equal(100, GameInstance.Panel.buttons.Count);
    }

    [Fact]
    public void Playing()
    {
        StartGame();
        Tap("Cell 0 0");
        // From 0,0 a move goes three along a row or column, so 3,0 is legal; the score becomes 1+2
        // = 3.
        Tap("Cell 3 0");
        Assert.Equal("2", Cell(3, 0).text.text);
        Assert.Equal(1f, Cell(3, 0).text.alpha);
        Assert.Equal("3", Text("Score"));
        // 0,0 is already used and 1,1 is not reachable from 3,0, so neither tap changes the game,
        // and the log must show a wrong sound.
        Tap("Cell 0 0");
        Tap("Cell 1 1");
        Assert.Equal((2, 3, false), (Game.currentNumber, Game.score, Cell(1, 1).used));
        Assert.Contains("sound: wrong", console.ToString());
    }

    [Fact]
    public void Undo()
    {
        StartGame();
        Tap("Cell 0 0");
        Tap("Cell 3 0");
        // Undo removes number 2 and its score, spends one undo (leaving 2), hides the cell's text
        // and makes 0,0 the last cell again. The move to 0,3 then shows play continuing from 0,0.
        Tap("Undo");
        Assert.Equal((1, 1, 2), (Game.currentNumber, Game.score, Game.undo));
        Assert.False(Cell(3, 0).used);
        Assert.Equal(0f, Cell(3, 0).text.alpha);
        Assert.Equal(Cell(0, 0), Game.lastButton);
        Assert.Equal("2", Text("Undo count"));
        Tap("Cell 0 3");
        Assert.Equal(2, Game.currentNumber);
        // Setting undo to 0 directly and running a frame must disable the button, after which a
        // tap on it changes nothing.
        Game.undo = 0;
        Engine.Frame(1 / 60f);
        Assert.False(Interactable("Undo"));
        Tap("Undo");
        Assert.Equal(2, Game.currentNumber);
    }

    [Fact]
    public void UndoFromAnAd()
    {
        // While undos remain, More undo leaves the ads panel closed; only at 0 does it open.
        Tap("More undo");
        Assert.False(GameObject.Find("Watch ads panel").GetComponent<EasyTween>().IsObjectOpened());
        Game.undo = 0;
        Tap("More undo");
        Wait(0.5f);
        Assert.Equal(1f, Alpha("Watch ads panel"));
        // Watching the ad adds one undo, logs the rewarded video, spawns a "+1" clone and then
        // fades the panel out.
        Assert.True(Tap("Watch ad"));
        Assert.Equal(1, Game.undo);
        Assert.Contains("ad: rewardedVideo", console.ToString());
        Assert.Equal("+1", Text("Undo animation(Clone)"));
        Wait(0.5f);
        Assert.Equal(0f, Alpha("Watch ads panel"));
    }

    [Fact]
    public void EndOfAGame()
    {
        StartGame();
        // Winning shows 25 on the victory panel, stores 325 as the 5x5 high score and writes 6
        // into the unlock file, which unlocks 6x6.
        Play(WinPath);
        Assert.True(UI.victoryPanel.shown);
        Assert.Equal("25", Text("Victory number"));
        Assert.Equal(325, PlayerPrefs.GetInt("HS5x5"));
        Assert.Equal("5.6", File.ReadAllText(folder + "/d"));
        Tap("Next mode");
        Assert.True(Interactable("Play"));
        Tap("Previous mode");
        // Starting a new game hides the victory panel; the stuck path then opens the end panel
        // with 36.
        StartGame();
        Assert.False(UI.victoryPanel.shown);
        Play(StuckPath);
        Assert.True(UI.endGamePanel.shown);
        Assert.Equal("Score: 36", Text("End score"));
        Tap("End back");
        Assert.False(UI.endGamePanel.shown);
    }

    [Fact]
    public void Themes()
    {
        Tap("Settings");
        // The second theme button must apply Game.themes[1]. It recolors panels, text and the
        // camera, while the title keeps its own fixed color.
        Engine.Click(UnityEngine.Object.FindObjectsOfType<ThemeButton>()[1].gameObject);
        var dark = Game.themes[1];
        Assert.Equal(dark.primaryColor, GameObject.Find("Settings back").GetComponent<Image>().color);
        Assert.Equal(dark.fontColor, GameObject.Find("Language").GetComponent<TextMeshProUGUI>().color);
        Assert.Equal(new Color(1, 0.5f, 0), GameObject.Find("Title").GetComponent<TextMeshProUGUI>().color);
        Assert.Equal(dark.backgroundColor, Camera.main.backgroundColor);
        var colors = UnityEngine.Object.FindObjectOfType<ScrollSelection>();
        // Scrolled to its right end and left to settle, the list must stay there and mark its
        // third child as current.
        colors.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1;
        Tap("Colors scroll");
        Wait(2);
        Assert.True(colors.GetComponent<ScrollRect>().horizontalNormalizedPosition > 0.99f);
        Assert.Equal(colors.transform.GetChild(2).gameObject, colors.currentItem);
        // The rebuild must bring back the saved Dark theme.
        Build();
        Assert.Equal("Dark", Game.currentTheme.name);
        Assert.Equal(dark.backgroundColor, Camera.main.backgroundColor);
    }

    [Fact]
    public void SoundAndMusic()
    {
        Tap("Settings");
        // Both settings toggles save 0 and mute music, effects and button sounds.
        Tap("Sound settings");
        Tap("Music settings");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("music")));
        Assert.True(Game.music.mute && Game.soundEffects.mute && GameObject.Find("Undo").GetComponent<AudioSource>().mute);
        Tap("Settings back");
        Tap("Ingame settings");
        // The in-game Sound toggle reads as on while sound is muted.
        Assert.True(GameObject.Find("Sound").GetComponent<Toggle>().isOn);
        // Unmuting here changes only the running game: the rebuild reads the saved 0s and mutes
        // both again.
        Tap("Music");
        Tap("Sound");
        Assert.False(Game.isMusicMute || Game.isSFXMute || Game.music.mute);
        Assert.False(GameObject.Find("Music").GetComponent<Toggle>().isOn);
        Build();
        Assert.True(Game.isMusicMute && Game.isSFXMute);
    }

    [Fact]
    public void Languages()
    {
        Tap("Settings");
        // After Deutsch the list wraps back to English, and Previous steps back. Texts elsewhere,
        // such as the tutorial and the victory score, follow the language.
        Tap("Next language");
        Assert.Equal("Deutsch", Text("Language"));
        Assert.StartsWith("Willkommen", Text("Tutorial text"));
        Assert.Equal("Punkte: 0", Text("Victory score"));
        Tap("Next language");
        Assert.Equal("English", Text("Language"));
        Tap("Previous language");
        Assert.Equal("Deutsch", Text("Language"));
        Assert.StartsWith("Willkommen", Text("Tutorial text"));
    }

    [Fact]
    public void SigningIn()
    {
        // FIREBASE_USER names the user that sign-in yields; because it is process-wide, it stays
        // set for later tests.
        Environment.SetEnvironmentVariable("FIREBASE_USER", "alice");
        Tap("Scores");
        Assert.True(Tap("Sign in"));
        Assert.Equal("alice", Text("User name"));
        Assert.Equal(1f, Alpha("Signed in"));
    }

    [Fact]
    public void ScoresPage()
    {
        // With no scores yet, the page shows No data and keeps Ranking scaled to zero.
        Tap("Scores");
        Assert.True(GameObject.Find("No data").activeSelf);
        Assert.Equal(Vector3.zero, GameObject.Find("Ranking").transform.localScale);
        Tap("Scores back");
        Environment.SetEnvironmentVariable("FIREBASE_USER", "alice");
        LoginManager.Instance.Login();
        StartGame();
        Play(StuckPath);
        // alice scores 36 and bob 325 on 5x5. The ranking must list them highest first with
        // 1-based places and mark only bob, the signed-in player, as self.
        Environment.SetEnvironmentVariable("FIREBASE_USER", "bob");
        LoginManager.Instance.Login();
        StartGame();
        Play(WinPath);
        Tap("Scores");
        Assert.Equal("5x5", Text("Game name"));
        // The game image rebuilds bob's winning board: 25 cells, with cell 25 drawn in the theme's
        // primary color.
        var cells = GameObject.Find("Game image").GetComponentsInChildren<NumberButtonImage>();
        Assert.Equal(25, cells.Length);
        Assert.Equal(Game.currentTheme.primaryColor, cells.Single(c => c.number == 25).usedImage.color);
        var rows = GameObject.Find("Ranking").GetComponentsInChildren<RankingListViewItem>();
        Assert.Equal(new[] { "bob 325 1 True", "alice 36 2 False" }, rows.Select(r => $"{r.name.text} {r.score.text} {r.index.text} {r.selfPlayer}"));
        Assert.Equal(Vector3.one, GameObject.Find("Ranking").transform.localScale);
        // 6x6 has no scores, so No data shows again.
        Tap("Next game");
        Assert.Equal("6x6", Text("Game name"));
        Assert.True(GameObject.Find("No data").activeSelf);
    }

    [Fact]
    public void Tutorial()
    {
        StartGame();
        // The tutorial prompt appears about a second after the first game starts.
        Wait(1.1f);
        Assert.Equal(1f, Alpha("Tutorial prompt"));
        Tap("Start tutorial");
        Assert.StartsWith("Welcome", Text("Tutorial text"));
        Tap("Tutorial next");
        Tap("Tutorial next");
        Assert.Equal("Tap any cell to place the first number.", Text("Tutorial text"));
        // While the tutorial waits for a move, Tutorial next is disabled.
        Assert.False(Interactable("Tutorial next"));
        Tap("Cell 0 0");
        // Breath marks 3,0 as the cell to tap next; after that move, 0,3 carries none.
        Assert.NotNull(Cell(3, 0).GetComponent<Breath>());
        Tap("Cell 3 0");
        Assert.Null(Cell(0, 3).GetComponent<Breath>());
        // The tutorial gives 4 undos.
        Assert.Equal(4, Game.undo);
        Tap("Undo");
        // Undo during the tutorial returns to the score step, and repeating the move and the undo
        // keeps it there.
        Assert.Equal("Here are your score and your best score.", Text("Tutorial text"));
        Tap("Cell 3 0");
        Tap("Undo");
        Assert.Equal("Here are your score and your best score.", Text("Tutorial text"));
        for (int i = 0; i < 3; i++)
            Tap("Tutorial next");
        Assert.Equal(0f, Alpha("Tutorial prompt"));
        // Once the tutorial is finished, the prompt stays hidden even after a rebuild, so
        // completion must be saved.
        Build();
        StartGame();
        Wait(1.1f);
        Assert.Equal(0f, Alpha("Tutorial prompt"));
    }

    [Fact]
    public void RateDialog()
    {
        // Later only hides the dialog and leaves Rated at 0. Never stores 1, yet Rate still opens
        // the dialog. Rate now logs the store link and hides the dialog.
        Tap("Rate");
        Wait(2);
        Assert.True(Alpha("Rate dialog") > 0.9f);
        Tap("Later");
        Wait(2);
        Assert.True(Alpha("Rate dialog") < 0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Rated"));
        Tap("Rate");
        Tap("Never");
        Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
        Tap("Rate");
        Tap("Rate now");
        Assert.Contains("open URL: market://details?id=com.example.numbers", console.ToString());
        Assert.False(GameObject.Find("Rate dialog").GetComponent<RateDialog>().shown);
    }

    [Fact]
    public void PagesDialogsAndPopups()
    {
        Tap("Settings");
        // Settings shows its page by swapping alphas with Main Page.
        Assert.Equal((0f, 1f), (Alpha("Main Page"), Alpha("Settings page")));
        Tap("Settings back");
        Tap("Scores");
        // The scores page covers Play, so this tap does not reach it.
        Assert.False(Tap("Play"));
        Tap("Scores back");
        Assert.Equal((1f, 0f), (Alpha("Main Page"), Alpha("Scores page")));
        Tap("Ingame settings");
        // The in-game settings dialog opens and closes within one frame, while Themes needs half a
        // second to fade.
        Assert.Equal(1f, Alpha("Ingame settings dialog"));
        Tap("Close settings");
        Assert.Equal(0f, Alpha("Ingame settings dialog"));
        Tap("Ingame themes");
        Wait(0.5f);
        Assert.Equal(1f, Alpha("Themes"));
        // The third theme entry is Forest.
        Engine.Click(GameObject.Find("Themes").transform.GetChild(2).gameObject);
        Assert.Equal("Forest", Game.currentTheme.name);
        Tap("Ingame themes");
        Wait(0.5f);
        Assert.Equal(0f, Alpha("Themes"));
        // Opening and closing Themes leaves exactly three entries.
        Assert.Equal(3, GameObject.Find("Themes").transform.childCount);
    }

    [Fact]
    public void ReachableCells()
    {
        StartGame();
        var panel = GameInstance.Panel;
        // With no last cell (null), every free cell is reachable.
        Assert.Equal(25, panel.GetPossibleButtons(null).Count);
        Assert.Equal(new[] { Cell(0, 3), Cell(2, 2), Cell(3, 0) }, panel.GetPossibleButtons(Cell(0, 0)));
        // From 2,2, three-cell straight moves leave the board, so only the four 2-step diagonals
        // remain. From 1,1 only 1,4, 3,3 and 4,1 stay on the board. Results come in row order.
        Assert.Equal(new[] { Cell(0, 0), Cell(0, 4), Cell(4, 0), Cell(4, 4) }, panel.GetPossibleButtons(Cell(2, 2)));
        Assert.Equal(new[] { Cell(1, 4), Cell(3, 3), Cell(4, 1) }, panel.GetPossibleButtons(Cell(1, 1)));
        Tap("Cell 0 3");
        Assert.Equal(24, panel.GetPossibleButtons(null).Count);
        // Used cells drop out, since 0,3 now holds 1.
        Assert.Equal(new[] { Cell(2, 2), Cell(3, 0) }, panel.GetPossibleButtons(Cell(0, 0)));
        // The first nine characters cover row 0, joined by ':': blanks for empty cells and 1 at
        // column 3.
        Assert.Equal(" : : :1: ", panel.ToBoardString().Substring(0, 9));
    }

    [Fact]
    public void UnlockedList()
    {
        // With "5.7", 6x6 stays locked while 7x7 is playable, and two 5x5 wins add 6 only once.
        File.WriteAllText(folder + "/d", "5.7");
        Tap("Next mode");
        Assert.False(Interactable("Play"));
        Tap("Next mode");
        Assert.True(Interactable("Play"));
        Tap("Previous mode");
        Tap("Previous mode");
        StartGame();
        Play(WinPath);
        StartGame();
        Play(WinPath);
        Assert.Equal("5.7.6", File.ReadAllText(folder + "/d"));
    }

    [Fact]
    public void HighScoreKeptOnlyWhenBeaten()
    {
        // A later, lower score of 36 must not replace 325, either locally or on the scores page.
        Environment.SetEnvironmentVariable("FIREBASE_USER", "alice");
        LoginManager.Instance.Login();
        StartGame();
        Play(WinPath);
        StartGame();
        Play(StuckPath);
        Assert.Equal("325", Text("Highscore"));
        Assert.Equal(325, PlayerPrefs.GetInt("HS5x5"));
        Tap("Scores");
        Assert.Equal("325", GameObject.Find("Points").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void TweenAngle()
    {
        // A Tween on a bare object turns its z angle to 90. The range allows for frame steps, and
        // onOpenEnd must fire exactly once.
        var tween = new GameObject("Turning").AddComponent<Tween>();
        tween.angle = true;
        tween.angleValues.end = 90;
        int opened = 0;
        tween.onOpenEnd.AddListener(() => opened++);
        tween.Open();
        Wait(3);
        Assert.InRange(tween.transform.eulerAngles.z, 89f, 90.5f);
        Assert.Equal(1, opened);
        // Closing turns the object back to near 0.
        tween.Close();
        Wait(3);
        Assert.True(tween.transform.eulerAngles.z < 1f);
    }
}
