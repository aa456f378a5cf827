/*
 * Builds the whole scene in code, under a few roots: Canvas holds the pages, dialogs, popups and
 * tutorial circles, Prefabs is deactivated so the templates under it stay off screen, and Game
 * carries GameInstance with the managers, themes, sounds and phrases. Small helpers compose each
 * object: Make creates and parents it, Label, Themed and Sound add one part each, MakeButton joins
 * them into a wired button, and Closed hides a page or dialog at the start. Method groups such as
 * ads.TryShow bind to an existing instance, so a panel is built before the button that opens it.
 */
using System;
using Lean.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene, as Unity would load it: every object, component and button wiring.
/// Art is blank: images have colours only, sounds names only.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // A root object; Program's show command starts from Canvas when no name is given, so most
        // of what is on screen hangs under it.
        var canvas = Make("Canvas", null).transform;
        Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        // Deactivating this root hides every template under it: Program.Show skips inactive
        // objects, and FindObjectsOfType, as Program.Find uses it, finds only active ones, so
        // templates can't be clicked by name.
        var prefabs = Make("Prefabs", null).transform;
        prefabs.gameObject.SetActive(false);

        var game = Make("Game", null).AddComponent<GameInstance>();
        game.gameObject.AddComponent<GameSettingsManager>();
        game.gameObject.AddComponent<LoginManager>();
        // Only Light has a custom colour; its name "self" is what the ranking row's You marker
        // asks for through customColorID further down.
        game.themes = new[] {
            Theme("Light", new Color(0.2f, 0.5f, 0.9f), new Color(0.95f, 0.95f, 0.95f), new Color(0.1f, 0.1f, 0.1f), new CustomColor { name = "self", color = new Color(1, 0.8f, 0) }),
            Theme("Dark", new Color(0.9f, 0.4f, 0.1f), new Color(0.1f, 0.1f, 0.12f), new Color(0.95f, 0.95f, 0.95f)),
            Theme("Forest", new Color(0.2f, 0.6f, 0.3f), new Color(0.9f, 0.95f, 0.85f), new Color(0.1f, 0.25f, 0.1f)),
        };
        // The first theme is current at the start; SetTheme later replaces it and stores the
        // settings.
        game.currentTheme = game.themes[0];
        // Undo does nothing once this is 0 and takes one per use, so three moves can be taken back
        // before AddUndo adds more.
        game.undo = 3;
        // Music gets its own clip and source; SFXSet mutes every other AudioSource, so the sources
        // that Sound adds on buttons and panels follow the sound setting, not the music one.
        game.music = Sound(game.gameObject, "music");
        // No clip here: NumberClick plays each cell's correct or wrong clip through this source
        // with PlayOneShot.
        game.soundEffects = Sound(game.gameObject, null);
        AddPhrases(game.gameObject.AddComponent<LeanLocalization>());

        // The main page.
        var main = Make("Main Page", canvas, typeof(CanvasGroup)).AddComponent<Page>();
        Label("Title", main.transform, "Numbers").gameObject.AddComponent<IgnoreTheme>().GetComponent<TextMeshProUGUI>().color = new Color(1, 0.5f, 0);
        var gamemodes = Make("Gamemodes", main.transform).AddComponent<Gamemodes>();
        gamemodes.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 100);
        gamemodes.index = 0;
        // Six slots for sizes 5 to 10: size − 5 gives the index, so 5x5 lands at 0 and 10x10 at 5.
        gamemodes.gamemodes = new GamemodeButton[6];
        for (int size = 5; size <= 10; size++) {
            var mode = Themed(Make("Mode " + size + "x" + size, gamemodes.transform).AddComponent<Image>(), ThemedUIElement.ColorType.Secondary).gameObject.AddComponent<GamemodeButton>();
            mode.gameSize = new Table(size, size);
            gamemodes.gamemodes[size - 5] = mode;
        }
        Label("Mode name", main.transform).gameObject.AddComponent<GamemodeNameIndicator>().gamemodes = gamemodes;
        // The generic argument makes this a PositiveButton; its tap calls Gamemodes.Open.
        gamemodes.playButton = MakeButton<PositiveButton>("Play", main.transform, gamemodes.Open);
        gamemodes.playButton.gameObject.AddComponent<DisablableButton>();
        Sound(gamemodes.playButton.gameObject, "tap");
        gamemodes.playButton.gameObject.AddComponent<SoundButton>();
        MakeButton<Button>("Next mode", main.transform, gamemodes.Next);
        MakeButton<Button>("Previous mode", main.transform, gamemodes.Previous);

        // The board; its numberButton is the cell template built below, which sits under the
        // inactive Prefabs root.
        var board = Make("Board", main.transform).AddComponent<Panel>();
        board.gameObject.AddComponent<AutoExpandGridLayoutGroup>();
        // Adding NumberButton brings in a Button through its RequireComponent, and its Start sends
        // each tap to GameInstance.NumberClick.
        var cell = Themed(Make("Cell", prefabs, typeof(Image)).GetComponent<Image>(), ThemedUIElement.ColorType.Secondary).gameObject.AddComponent<NumberButton>();
        // Named clips only; NumberClick plays correct on a reachable cell and wrong on any other.
        cell.correctClick = new AudioClip { name = "correct" };
        cell.wrongClick = new AudioClip { name = "wrong" };
        cell.gameObject.AddComponent<Cantour>().cantourImage = Make("Contour", cell.transform).AddComponent<Image>();
        Label("Number", cell.transform);
        board.numberButton = cell;

        Label("Score", main.transform).gameObject.AddComponent<ScoreDisplayer>().tag = "Tutorial_ScoreDisplayer";
        Label("Highscore", main.transform).gameObject.AddComponent<HighscoreDisplayer>();
        // Undo calls GameInstance.Undo directly; ButtonDisabler is set to the HasNoUndo case.
        var undo = MakeButton<Button>("Undo", main.transform, game.Undo);
        undo.gameObject.AddComponent<ButtonDisabler>().disableWhen = ButtonDisabler.DisableWhen.HasNoUndo;
        Sound(undo.gameObject, "undo");
        // A template under Prefabs, handed to the UndoButton as p1; AddUndo finds the UndoButton
        // by type and calls its PlayAnimation with the count added.
        var undoAnimation = Label("Undo animation", prefabs);
        undoAnimation.gameObject.AddComponent<UndoAnimation>();
        undo.gameObject.AddComponent<UndoButton>().p1 = undoAnimation.gameObject;
        Label("Undo count", main.transform).gameObject.AddComponent<UndoCountDisplayer>();

        // The ads panel, opened from "More undo".
        var ads = Closed(Make("Watch ads panel", canvas).AddComponent<EasyTween>()).gameObject.AddComponent<UndoWatchAdsPanel>();
        Label("Ads text", ads.transform, "No undo left: watch an ad for one more?");
        MakeButton<Button>("Watch ad", ads.transform, ads.WatchAd);
        // Close ads runs the panel's EasyTween open/close animation rather than a method of the
        // panel.
        MakeButton<Button>("Close ads", ads.transform, ads.GetComponent<EasyTween>().OpenCloseObjectAnimation);
        var moreUndo = MakeButton<Button>("More undo", main.transform, ads.TryShow);
        moreUndo.gameObject.AddComponent<TopButtonsValueIndicator>().undo = Label("Undo left", moreUndo.transform);

        // The end of a game.
        var victory = EndPanel(canvas, "Victory", "victory").AddComponent<VictoryPanel>();
        MakeButton<Button>("Victory back", victory.transform, victory.Hide);
        var end = EndPanel(canvas, "End", "game over").AddComponent<EndGamePanel>();
        MakeButton<Button>("End back", end.transform, end.Hide);
        // End instantiates this template, marks it Win when the last number equals columns × rows
        // (25 on 5x5) and Lose otherwise, and starts it from the last tapped cell.
        var endAnimation = Themed(Make("End animation", prefabs).AddComponent<Image>(), ThemedUIElement.ColorType.Primary).gameObject.AddComponent<EndGameAnimationButton>();
        Label("Number", endAnimation.transform);
        game.endGameAnimationButton = endAnimation;

        // The in-game settings dialog.
        var ingame = Closed(Make("Ingame settings dialog", canvas).AddComponent<Dialog>());
        ingame.gameObject.AddComponent<DialogBox>();
        var ingameSettings = ingame.gameObject.AddComponent<IngameSettings>();
        // Passing the current mute flag flips the setting: MusicSet(on) stores !on, so muted
        // (true) calls MusicSet(true) and becomes unmuted; the Sound toggle works the same way
        // through SFXSet.
        ingameSettings.music = CheckToggle("Music", ingame.transform, () => game.MusicSet(game.isMusicMute));
        ingameSettings.sound = CheckToggle("Sound", ingame.transform, () => game.SFXSet(game.isSFXMute));
        MakeButton<Button>("Close settings", ingame.transform, ingame.Close).gameObject.AddComponent<NegativeButton>();
        MakeButton<Button>("Ingame settings", main.transform, ingame.Open).gameObject.AddComponent<IngameSettingsButton>();

        // The themes popup.
        var settingsBottom = Closed(Make("Settings bottom", canvas).AddComponent<EasyTween>()).gameObject.AddComponent<SettingsBottom>();
        settingsBottom.themesContainer = Closed(Make("Themes", canvas).AddComponent<EasyTween>()).gameObject.AddComponent<Popup>();
        settingsBottom.themeButton = Make("Theme", prefabs, typeof(Image), typeof(Button));
        Make("Marker", settingsBottom.themeButton.transform).AddComponent<TextUnicode>().text = "✓";
        MakeButton<Button>("Ingame themes", main.transform, settingsBottom.ToggleThemes).gameObject.AddComponent<IngameThemesButton>();

        // The scores page.
        var scores = Closed(Make("Scores page", canvas).AddComponent<ScoresPage>());
        scores.games = new Table[6];
        for (int size = 5; size <= 10; size++)
            scores.games[size - 5] = new Table(size, size);
        scores.gameNameText = Label("Game name", scores.transform);
        scores.gameImageView = Make("Game image", scores.transform).AddComponent<GameImageView>();
        // Cell template for the stored board, with a Background-themed Used overlay and a number
        // label.
        var cellImage = Make("Cell image", prefabs, typeof(Image)).AddComponent<NumberButtonImage>();
        Themed(Make("Used", cellImage.transform).AddComponent<Image>(), ThemedUIElement.ColorType.Background);
        Label("Number", cellImage.transform);
        scores.gameImageView.numberButtonImage = cellImage;
        var loading = Make("Loading", scores.transform, typeof(Image)).AddComponent<Rotator>();
        loading.axis = new Vector3(0, 0, -1);
        loading.speed = 180;
        scores.gameImageView.loadingIndicator = loading.gameObject;
        // The fallback label; LoadGameImageView sets gameData to "" when signed out or when no
        // board is stored.
        scores.gameImageView.noDataFallback = Label("No data", scores.transform, "No game played yet").gameObject;
        scores.rankingListView = Make("Ranking", scores.transform).AddComponent<RankingListView>();
        // The row template holds rank, name and points labels, a Disabled-themed separator and a
        // Custom-themed You marker.
        var row = Make("Ranking row", prefabs).AddComponent<RankingListViewItem>();
        row.index = Label("Rank", row.transform);
        row.name = Label("Name", row.transform);
        row.score = Label("Points", row.transform);
        row.seperator = Themed(Make("Separator", row.transform).AddComponent<Image>(), ThemedUIElement.ColorType.Disabled).gameObject;
        row.selfIndicator = Themed(Make("You", row.transform).AddComponent<Image>(), ThemedUIElement.ColorType.Custom).gameObject;
        // Links the marker to the custom colour "self", which only the Light theme defines.
        row.selfIndicator.GetComponent<ThemedUIElement>().customColorID = "self";
        scores.rankingListView.itemPrefab = row.gameObject;
        MakeButton<Button>("Next game", scores.transform, scores.NextLevel);
        MakeButton<Button>("Previous game", scores.transform, scores.PreviousLevel);
        // The lambda captures main and scores, so the same two pages switch back and forth.
        MakeButton<Button>("Scores back", scores.transform, () => main.SwitchFrom(scores));
        var user = Make("User", scores.transform).AddComponent<UserContainer>();
        user.notLoggedIn = Make("Signed out", user.transform, typeof(CanvasGroup));
        // LoginManager.Instance is looked up on each tap and finds the one on Game; Login signs in
        // anonymously.
        MakeButton<Button>("Sign in", user.notLoggedIn.transform, () => LoginManager.Instance.Login());
        user.loggedIn = Make("Signed in", user.transform, typeof(CanvasGroup));
        user.userName = Label("User name", user.loggedIn.transform);
        user.userPicture = Make("User picture", user.loggedIn.transform).AddComponent<Image>();
        MakeButton<Button>("Scores", main.transform, () => main.SwitchTo(scores));

        // The settings page.
        var settings = Closed(Make("Settings page", canvas).AddComponent<SettingsPage>());
        settings.languageDisplayer = Label("Language", settings.transform);
        MakeButton<Button>("Next language", settings.transform, settings.NextLanguage);
        MakeButton<Button>("Previous language", settings.transform, settings.PreviousLanguage);
        settings.soundToggle = Make("Sound settings", settings.transform).AddComponent<Toggle>();
        settings.musicToggle = Make("Music settings", settings.transform).AddComponent<Toggle>();
        // The two languages are the ones AddPhrases fills.
        settings.localeLanguageNames = new[] {
            new LocaleLanguageName { name = "English", localeName = "English" },
            new LocaleLanguageName { name = "German", localeName = "Deutsch" },
        };
        // Each option comes from a template with Primary and Background images.
        var inflater = Make("Theme choice", settings.transform).AddComponent<ThemeInflater>();
        inflater.includeCurrentTheme = true;
        inflater.themeButton = Make("Theme option", prefabs).AddComponent<ThemeButton>().gameObject;
        Make("Primary", inflater.themeButton.transform).AddComponent<Image>();
        Make("Background", inflater.themeButton.transform).AddComponent<Image>();
        var colors = Make("Colors scroll", settings.transform).AddComponent<ScrollRect>().gameObject.AddComponent<ScrollSelection>();
        // The colour button template targets its own Image, as MakeButton does for buttons.
        var color = Make("Color", prefabs, typeof(Image)).AddComponent<Button>();
        color.targetGraphic = color.GetComponent<Image>();
        colors.gameObject.AddComponent<ColorsList>().colorButton = color.gameObject;
        MakeButton<Button>("Settings back", settings.transform, () => main.SwitchFrom(settings));
        MakeButton<Button>("Settings", main.transform, () => main.SwitchTo(settings));

        // The rate dialog.
        var rate = Make("Rate dialog", canvas).AddComponent<Tween>().gameObject.AddComponent<RateDialog>();
        // Closed adds the CanvasGroup at alpha 0; with opacity tweening on and its end value, the
        // opened one, at 1, the dialog opens fully opaque.
        Closed(rate.GetComponent<Tween>()).opacity = true;
        rate.GetComponent<Tween>().opacityValues.end = 1;
        Label("Rate text", rate.transform, "Do you like the game? Rate it!");
        MakeButton<Button>("Rate now", rate.transform, rate.OpenStoreLink);
        MakeButton<Button>("Never", rate.transform, rate.NeverShow);
        MakeButton<Button>("Later", rate.transform, rate.AskLater);
        MakeButton<Button>("Rate", main.transform, rate.Show);

        // The first game's tutorial.
        var prompt = Closed(Make("Tutorial prompt", canvas).AddComponent<TutorialPrompt>());
        prompt.text = Label("Tutorial text", prompt.transform);
        prompt.leanTranslator = prompt.text.gameObject.AddComponent<LeanTMProTranslator>();
        prompt.leanTranslator.PhraseName = "tutorial_1";
        prompt.askButtons = Make("Ask buttons", prompt.transform);
        MakeButton<Button>("Start tutorial", prompt.askButtons.transform, prompt.SwitchToTutorialMode);
        MakeButton<Button>("No tutorial", prompt.askButtons.transform, prompt.Close);
        prompt.tutorialButtons = Make("Tutorial buttons", prompt.transform);
        prompt.tutorialButtons.SetActive(false);
        // A null onClick makes MakeButton skip AddListener, so Tutorial next gets no listener from
        // here.
        prompt.nextButton = MakeButton<Button>("Tutorial next", prompt.tutorialButtons.transform, null);
        prompt.previousButton = MakeButton<Button>("Tutorial previous", prompt.tutorialButtons.transform, Tutorial.PreviousMainTutorial);
        // The two circles sit at the canvas root, outside every page.
        Make("Circle 1", canvas, typeof(Image), typeof(TutorialCircle));
        Make("Circle 2", canvas, typeof(Image), typeof(TutorialCircle));
    }

    /// <summary>
    /// Components are added in the order given; a null parent leaves the object at the scene root,
    /// as for Canvas and Game.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        foreach (var type in components)
            go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// The text defaults to empty, and Program's show prints only non-empty text.
    /// </summary>
    static TextMeshProUGUI Label(string name, Transform parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Returns the same graphic so a call can go on to gameObject, as most callers do.
    /// </summary>
    static T Themed<T>(T graphic, ThemedUIElement.ColorType colorType) where T : Graphic
    {
        graphic.gameObject.AddComponent<ThemedUIElement>().colorType = colorType;
        return graphic;
    }

    /// <summary>A themed button with its name as its label.</summary>
    static T MakeButton<T>(string name, Transform parent, UnityAction onClick) where T : Button
    {
        // The Image comes first so it can be themed Primary and become the target graphic; T then
        // adds the Button subclass asked for.
        var button = Themed(Make(name, parent).AddComponent<Image>(), ThemedUIElement.ColorType.Primary).gameObject.AddComponent<T>();
        button.targetGraphic = button.GetComponent<Image>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>A toggle laid out as IngameSettings reads it; its SoundToggle calls onClick.</summary>
    static Toggle CheckToggle(string name, Transform parent, UnityAction onClick)
    {
        // The listener goes on SoundToggle's onClick, not on the Toggle's own event; the
        // Background and Checkmark children carry a ✓ text.
        var toggle = Make(name, parent).AddComponent<Toggle>();
        toggle.gameObject.AddComponent<SoundToggle>().onClick.AddListener(onClick);
        Make("Checkmark", Make("Background", toggle.transform).transform).AddComponent<TextUnicode>().text = "✓";
        return toggle;
    }

    /// <summary>Hidden at the start: a closed page, dialog or popup.</summary>
    static T Closed<T>(T component) where T : Component
    {
        // Reuses a CanvasGroup already on the object rather than adding a second.
        var group = component.GetComponent<CanvasGroup>() ?? component.gameObject.AddComponent<CanvasGroup>();
        group.alpha = 0;
        // The chained assignment sets both flags false.
        group.interactable = group.blocksRaycasts = false;
        return component;
    }

    static GameObject EndPanel(Transform canvas, string name, string sound)
    {
        // Hidden, as the panel's own Update keeps it: transparent and letting taps through.
        var panel = Make(name + " panel", canvas);
        // The panel's sound is added on the panel itself.
        Sound(panel, sound);
        var group = panel.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.blocksRaycasts = false;
        var endScore = Label(name + " number", panel.transform).gameObject.AddComponent<EndScoreDisplayer>();
        endScore.transform.position = new Vector3(0, 400);
        // Formats the score with the endgame_score phrase, "Score: {0}" in English.
        Label(name + " score", panel.transform).gameObject.AddComponent<ScoreDisplayer>().localizedFormat = "endgame_score";
        return panel;
    }

    /// <summary>
    /// A null clip leaves the source empty; otherwise the clip carries only a name.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = clip == null ? null : new AudioClip { name = clip };
        return source;
    }

    /// <summary>
    /// Secondary is primary at half alpha: Light's (0.2, 0.5, 0.9) gives (0.2, 0.5, 0.9, 0.5);
    /// every theme gets the same grey disabled colour and no font.
    /// </summary>
    static ColorSettings Theme(string name, Color primary, Color background, Color font, params CustomColor[] colors) => new ColorSettings {
        name = name, primaryColor = primary, secondaryColor = new Color(primary.r, primary.g, primary.b, 0.5f), backgroundColor = background,
        disabledColor = new Color(0.6f, 0.6f, 0.6f), fontColor = font, colors = colors,
    };

    static void AddPhrases(LeanLocalization localization)
    {
        // Each row is key, English text, German text.
        string[,] phrases = {
            { "tutorial_1", "Welcome! Fill the board with 1, 2, 3 and so on, in order.", "Willkommen! Fülle das Feld der Reihe nach mit 1, 2, 3 und so weiter." },
            { "tutorial_2", "Each number goes three cells on in a row or column, or two on a diagonal.", "Jede Zahl kommt drei Felder weiter in Zeile oder Spalte, oder zwei diagonal." },
            { "tutorial_3", "Tap any cell to place the first number.", "Tippe auf ein Feld für die erste Zahl." },
            { "tutorial_4", "Now tap one of the pulsing cells for the next number.", "Tippe jetzt auf ein pulsierendes Feld für die nächste Zahl." },
            { "tutorial_5", "Undo takes your last number back. Here is one undo: try it.", "Rückgängig nimmt die letzte Zahl zurück. Hier ist eines: probiere es." },
            { "tutorial_6", "Here are your score and your best score.", "Hier stehen deine Punkte und dein Rekord." },
            { "tutorial_7", "Settings and themes are up here.", "Hier oben sind Einstellungen und Farben." },
            { "tutorial_8", "That is all. Have fun!", "Das ist alles. Viel Spaß!" },
            { "endgame_score", "Score: {0}", "Punkte: {0}" },
        };
        // GetLength(0) counts the 9 rows; each phrase is added under both language names the
        // settings page lists.
        for (int i = 0; i < phrases.GetLength(0); i++) {
            localization.AddPhrase("English", phrases[i, 0], phrases[i, 1]);
            localization.AddPhrase("German", phrases[i, 0], phrases[i, 2]);
        }
    }
}
