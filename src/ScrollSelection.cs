/*
 * Snaps a horizontal ScrollRect to one of its children. While the pointer is down the user drags
 * freely. On release, the position picks currentIndex, and Update then eases the scroll toward
 * that item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollSelection : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public int currentIndex;
    bool editing;
    public GameObject currentItem {
        get {
            return transform.GetChild(currentIndex).gameObject;
        }
    }
    ScrollRect scroll {
        get {
            return GetComponent<ScrollRect>();
        }
    }
    void Start() {
        scroll.onValueChanged.AddListener(UpdateSelection);
    }
    public void UpdateSelection(Vector2 value) {
        
    }

    public void OnPointerDown(PointerEventData eventData) {
        editing = true;
    }

    public void OnPointerUp(PointerEventData eventData) {
        editing = false;
        // Item i sits at i / (items - 1) of the way; a position past an item rounds up to the next.
        currentIndex = Mathf.CeilToInt((transform.childCount - 1) * scroll.horizontalNormalizedPosition);
        // A leftward overshoot can give a negative index. For example, -0.3 with 5 items gives
        // ceil(-1.2) = -1, which is clamped to 0.
        if (currentIndex < 0) {
            currentIndex = 0;
        }
    }

    void Update() {
        // Moving by 8·deltaTime of the remaining gap closes about 13% of it per frame at 60 fps.
        if(!editing)
        scroll.horizontalNormalizedPosition = Mathf.Lerp(scroll.horizontalNormalizedPosition, Mathf.InverseLerp(0, transform.childCount - 1, currentIndex), 8 * Time.deltaTime);
    }
}
