// Stand-in for the EasyTween asset, not the real thing: open or closed, fading its CanvasGroup.
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class EasyTween : MonoBehaviour
{
    /// <summary>Set by the scene to start opened.</summary>
    public bool opened;

    public void OpenCloseObjectAnimation() => opened = !opened;

    public bool IsObjectOpened() => opened;

    void Update()
    {
        var group = GetComponent<CanvasGroup>();
        group.alpha = Mathf.MoveTowards(group.alpha, opened ? 1 : 0, 8 * Time.deltaTime);
        group.interactable = group.blocksRaycasts = opened;
    }
}
