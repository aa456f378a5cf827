using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board: gameSize.x × gameSize.y NumberButtons, kept row by row in buttons.
/// </summary>
public class Panel : MonoBehaviour {

    public Table gameSize = new Table(5, 5);
    public List<NumberButton> buttons = new List<NumberButton>();
    public NumberButton numberButton;

    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// Destroys the old cells and makes x × y empty ones under the board.
    /// </summary>
    public void Create(Table size) {
        foreach (var button in buttons) {
            Destroy(button.gameObject);
        }
        buttons.Clear();
        gameSize = size;
        for (int row = 0; row < size.y; row++) {
            for (int column = 0; column < size.x; column++) {
                var button = Instantiate(numberButton);
                button.transform.SetParent(transform);
                button.transform.localScale = Vector3.one;
                button.name = "Cell " + row + " " + column;
                button.row = row;
                button.column = column;
                buttons.Add(button);
            }
        }
        GetComponent<UnityEngine.UI.AutoExpandGridLayoutGroup>().constraintCount = size.x;
    }

    /// <summary>
    /// The empty cells that the next number may go on: any when nothing is placed yet, else those
    /// three away along a row or column, or two away on a diagonal.
    /// </summary>
    public List<NumberButton> GetPossibleButtons(NumberButton from) {
        var possible = new List<NumberButton>();
        foreach (var button in buttons) {
            if (button.used) {
                continue;
            }
            int rows = System.Math.Abs(button.row - (from ? from.row : 0));
            int columns = System.Math.Abs(button.column - (from ? from.column : 0));
            if (!from || (rows == 3 && columns == 0) || (rows == 0 && columns == 3) || (rows == 2 && columns == 2)) {
                possible.Add(button);
            }
        }
        return possible;
    }

    /// <summary>
    /// The board as GameImageView reads it: the cells row by row joined by ':', " " for an empty one.
    /// </summary>
    public string ToBoardString() {
        var cells = new List<string>();
        foreach (var button in buttons) {
            cells.Add(button.used ? "" + button.number : " ");
        }
        return string.Join(":", cells);
    }
}
