// Stand-in for Firebase Realtime Database: one in-memory tree shared by every reference; the
// tasks complete on the thread pool like the real SDK's.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference => new DatabaseReference(new string[0]);

        // The tree: null, a stored value, or a Dictionary<string, object> of children.
        static object root;
        internal static readonly object Lock = new object();

        /// <summary>
        /// Not part of the real SDK: empties the one shared tree that every reference reads and
        /// writes.
        /// </summary>
        public static void Reset()
        {
            lock (Lock) root = null;
        }

        internal static void Set(string[] path, object value)
        {
            lock (Lock) root = Set(root, path, 0, value);
        }

        static object Set(object node, string[] path, int i, object value)
        {
            if (i == path.Length) return value;
            var children = node as Dictionary<string, object> ?? new Dictionary<string, object>();
            children.TryGetValue(path[i], out object child);
            child = Set(child, path, i + 1, value);
            if (child == null) children.Remove(path[i]); else children[path[i]] = child;
            return children.Count == 0 ? null : children;
        }

        internal static object Get(string[] path)
        {
            lock (Lock)
            {
                object node = root;
                foreach (string key in path)
                {
                    var children = node as Dictionary<string, object>;
                    if (children == null || !children.TryGetValue(key, out node)) return null;
                }
                return Copy(node);
            }
        }

        // Snapshots hold copies, so later writes don't change them.
        static object Copy(object node)
        {
            var children = node as Dictionary<string, object>;
            if (children == null) return node;
            var copy = new Dictionary<string, object>();
            foreach (var pair in children) copy[pair.Key] = Copy(pair.Value);
            return copy;
        }
    }

    public sealed class DatabaseReference
    {
        readonly string[] path;

        internal DatabaseReference(string[] path)
        {
            this.path = path;
        }

        // Like the real paths, "a/b" is two levels and empty segments are dropped.
        public DatabaseReference Child(string pathString)
        {
            var next = new List<string>(path);
            foreach (string key in pathString.Split('/'))
                if (key.Length > 0) next.Add(key);
            return new DatabaseReference(next.ToArray());
        }

        public Task SetValueAsync(object value)
        {
            // The value is stored as the object given, so an int reads back as an int, whereas the
            // real SDK returns whole numbers as long and other numbers as double.
            return Task.Run(() => FirebaseDatabase.Set(path, value));
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            return Task.Run(() => new DataSnapshot(path.Length == 0 ? null : path[path.Length - 1], FirebaseDatabase.Get(path)));
        }
    }

    public sealed class DataSnapshot
    {
        public string Key { get; }
        public object Value { get; }

        internal DataSnapshot(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return "DataSnapshot { key = " + Key + ", value = " + Value + " }";
        }
    }
}
