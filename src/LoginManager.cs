using Firebase.Auth;
using UnityEngine;

/// <summary>
/// Signs the player in to Firebase; the sign-in button calls Login.
/// </summary>
public class LoginManager : MonoBehaviour
{
	public static LoginManager Instance => FindObjectOfType<LoginManager>();

	public FirebaseAuth auth => FirebaseAuth.DefaultInstance;

	public bool isLogged => auth.CurrentUser != null;

	public void Login()
	{
		auth.SignInAnonymouslyAsync();
	}
}
