/*
 * Raises its own onClick event for each pointer click on the Toggle's object, apart from the
 * Toggle's value-change event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class SoundToggle : MonoBehaviour, IPointerClickHandler {
    public UnityEvent onClick = new UnityEvent();

    public void OnPointerClick(PointerEventData eventData) {
        onClick.Invoke();
    }
}
