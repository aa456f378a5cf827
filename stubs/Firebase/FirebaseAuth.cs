// Stand-in for Firebase Authentication's Unity SDK (the sign-in service can't be had here); not the real thing.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    /// <summary>
    /// Signs in locally: the user is named by FIREBASE_USER (else the OS user name) and the same name
    /// always gets the same UserId.
    /// </summary>
    public class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        public FirebaseUser CurrentUser { get; private set; }

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            var name = Environment.GetEnvironmentVariable("FIREBASE_USER") ?? Environment.UserName;
            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(name));
            CurrentUser = new FirebaseUser { UserId = Convert.ToHexStringLower(hash, 0, 8), DisplayName = name };
            return Task.FromResult(CurrentUser);
        }

        public void SignOut()
        {
            CurrentUser = null;
        }
    }

    /// <summary>
    /// A signed-in user.
    /// </summary>
    public class FirebaseUser
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
    }
}
