/*
 * Pulses a tutorial marker. While open, its scale runs between 0.5 and 1 as |sin(time)|/2 + 0.5,
 * and while closed it is zero. Init restarts the timer and opens it.
 */
using UnityEngine;

public class TutorialCircle : MonoBehaviour {
    public float duration = 3;
    public bool closed = true;
    float time;
    public void Init() {
        time = 0;
        closed = false;
    }
    public void Update() {
        time += Time.deltaTime;
        if (closed) {
            transform.localScale = Vector2.zero;
            return;
        }
        var scale = Mathf.Abs(Mathf.Sin(time)) / 2f + .5f;
        transform.localScale = new Vector2(scale, scale);
    }
}
