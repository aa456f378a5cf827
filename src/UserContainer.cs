/*
 * Each frame, switches between a signed-in view and a signed-out view from LoginManager.isLogged.
 * It fades each view's CanvasGroup fully in or out and turns its interaction and raycast blocking
 * on or off with it. The signed-in branch also refreshes the shown display name every frame.
 */
using Firebase.Auth;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UserContainer : MonoBehaviour {
    public GameObject loggedIn;
    public TextMeshProUGUI userName;
    public Image userPicture;
    public GameObject notLoggedIn;

    void Start() {
    }

    void Update() {
        if(LoginManager.Instance.isLogged) {
            loggedIn.GetComponent<CanvasGroup>().interactable = true;
            loggedIn.GetComponent<CanvasGroup>().alpha = 1;
            loggedIn.GetComponent<CanvasGroup>().blocksRaycasts = true;

            notLoggedIn.GetComponent<CanvasGroup>().interactable = false;
            notLoggedIn.GetComponent<CanvasGroup>().alpha = 0;
            notLoggedIn.GetComponent<CanvasGroup>().blocksRaycasts = false;
            // Needs auth.CurrentUser to be non-null whenever isLogged is true.
            userName.text = LoginManager.Instance.auth.CurrentUser.DisplayName;
        } else {
            notLoggedIn.GetComponent<CanvasGroup>().interactable = true;
            notLoggedIn.GetComponent<CanvasGroup>().alpha = 1;
            notLoggedIn.GetComponent<CanvasGroup>().blocksRaycasts = true;

            loggedIn.GetComponent<CanvasGroup>().interactable = false;
            loggedIn.GetComponent<CanvasGroup>().alpha = 0;
            loggedIn.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }
}
