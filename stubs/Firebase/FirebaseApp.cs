// Stand-in for the Firebase app object and its editor extension: the database address is
// recorded and never connected to; every address reaches the one in-memory database.
namespace Firebase
{
    public sealed class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        // Last address handed to SetEditorDatabaseUrl.
        internal string EditorDatabaseUrl;
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
        {
            app.EditorDatabaseUrl = url;
        }
    }
}
