/*
 * Plays this object's AudioSource on every click of its Button. The listener is added once, in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(AudioSource))]
public class SoundButton : MonoBehaviour {
    void Start() {
        GetComponent<Button>().onClick.AddListener(() => {
            GetComponent<AudioSource>().Play();
        });
    }
}
