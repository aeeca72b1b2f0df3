// Stand-in for Firebase Authentication with email and password: accounts live in memory; the
// tasks complete on the thread pool and fault the way the real SDK's do.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public sealed class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        // Accounts by email address (case-insensitive, as Firebase treats addresses).
        static readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, FirebaseUser> users = new Dictionary<string, FirebaseUser>(StringComparer.OrdinalIgnoreCase);
        static FirebaseUser currentUser;

        public static void Reset()
        {
            lock (users)
            {
                passwords.Clear();
                users.Clear();
                currentUser = null;
            }
        }

        // A new account is signed in, as in the real SDK.
        public Task<FirebaseUser> CreateUserWithEmailAndPasswordAsync(string email, string password)
        {
            return Task.Run(() =>
            {
                lock (users)
                {
                    if (users.ContainsKey(email))
                        throw new Exception("The email address is already in use by another account.");
                    var user = new FirebaseUser(Guid.NewGuid().ToString("N"));
                    passwords[email] = password;
                    users[email] = user;
                    currentUser = user;
                    return user;
                }
            });
        }

        public Task<FirebaseUser> SignInWithEmailAndPasswordAsync(string email, string password)
        {
            return Task.Run(() =>
            {
                lock (users)
                {
                    if (!users.ContainsKey(email))
                        throw new Exception("There is no user record corresponding to this identifier.");
                    if (passwords[email] != password)
                        throw new Exception("The password is invalid or the user does not have a password.");
                    currentUser = users[email];
                    return currentUser;
                }
            });
        }

        public void SignOut()
        {
            lock (users) currentUser = null;
        }
    }

    public sealed class FirebaseUser
    {
        public string UserId { get; }
        // Email sign-up sets no display name.
        public string DisplayName { get; } = "";

        internal FirebaseUser(string userId)
        {
            UserId = userId;
        }
    }
}
