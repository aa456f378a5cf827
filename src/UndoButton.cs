/*
 * PlayAnimation spawns a copy of p1 at this button under the object named "Canvas" and shows
 * "+count" on it. It also plays the button's sound and destroys the copy after five seconds.
 */
using TMPro;
using UnityEngine;

public class UndoButton : MonoBehaviour {
    public GameObject p1;

    void Update() {
       
    }

    public void PlayAnimation(int count = 1) {
        var go = Instantiate(p1);
        go.transform.position = transform.position;
        go.transform.SetParent(GameObject.Find("Canvas").transform);
        go.transform.localScale = Vector2.one;
        go.GetComponent<TextMeshProUGUI>().text = "+" + count;
        GetComponent<AudioSource>().Play();
        Destroy(go, 5);
    }
}
