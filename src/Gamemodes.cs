/*
 * Shows one gamemode button at a time in a collapsible panel, steps through them, and enables the
 * play button only when the selected mode is unlocked. Unlock state comes from a dot-separated
 * file in persistent data, matched against each mode's gameSize.x. Open first expands the panel,
 * then on a second call starts the selected mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gamemodes : MonoBehaviour
{
    public bool open = false;
    public int index = 1;
    public float test = 0;

    public GamemodeButton[] gamemodes;

    public Vector2 sizeDelta;
    public Button playButton;

    void Start()
    {
        // Only the width is used later; the height is zeroed so the panel starts collapsed.
        sizeDelta = GetComponent<RectTransform>().rect.size;
        GetComponent<RectTransform>().sizeDelta = new Vector2(sizeDelta.x, 0);
        Themer.Apply();

        CheckAvailability();

        // Next from one below redraws the current entry and rechecks its lock without moving the
        // index, at the last entry too.
        index--;
        Next();
    }

    public void StartMode()
    {
        open = false;
        GetComponent<RectTransform>().sizeDelta = new Vector2(sizeDelta.x, 0);
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.parent.GetComponent<RectTransform>());
        // The selected mode's gameSize x and y become the board size passed to Play.
        GameInstance.Instance.Play(gamemodes[index].gameSize.x, gamemodes[index].gameSize.y);
    }

    public void Next()
    {
        // At the last entry the index stays put, so Next just redraws that entry.
        if (index < gamemodes.Length - 1)
        {
            index++;
        }

        foreach (GamemodeButton g in gamemodes)
        {
            g.gameObject.SetActive(false);
        }

        gamemodes[index].gameObject.SetActive(true);
        foreach (ThemedUIElement t in gamemodes[index].GetComponentsInChildren<ThemedUIElement>())
        {
            t.Apply();
        }

        CheckAvailability();
    }

    public void Previous()
    {
        if (index > 0)
        {
            index--;
        }

        foreach (GamemodeButton g in gamemodes)
        {
            g.gameObject.SetActive(false);
        }

        gamemodes[index].gameObject.SetActive(true);
        foreach (ThemedUIElement t in gamemodes[index].GetComponentsInChildren<ThemedUIElement>())
        {
            t.Apply();
        }

        CheckAvailability();
    }

    public void CheckAvailability()
    {
        // The file is created with the single entry 5 when absent. Example: data "5.7" unlocks
        // modes whose gameSize.x is 5 or 7; one with 6 stays locked.
        if (!System.IO.File.Exists(Application.persistentDataPath + "/d"))
        {
            System.IO.File.WriteAllText(Application.persistentDataPath + "/d", "5");
        }

        string data = System.IO.File.ReadAllText(Application.persistentDataPath + "/d");
        foreach (GamemodeButton g in gamemodes)
        {
            // Every mode is relocked here and only the current one can be unlocked, so other
            // entries' flags stay true.
            g.locked = true;
        }
        string[] unlocked = data.Split('.');
        foreach (string u in unlocked)
        {
            if (u == gamemodes[index].gameSize.x.ToString())
            {
                gamemodes[index].locked = false;
            }
        }

        if (!gamemodes[index].locked)
        {
            playButton.interactable = true;
        }
        else
        {
            playButton.interactable = false;
        }
    }

    public void Open()
    {
        if (open)
        {
            StartMode();
        }
        else
        {
            open = true;
        }
        // Same redraw step as in Start, keeping the current selection.
        index--;
        Next();
    }

    void Update()
    {

    }
}
