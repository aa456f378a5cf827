// Stand-in for the Firebase Realtime Database's Unity SDK (the database server can't be had here); keeps its tree in one JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Firebase.Database
{
    /// <summary>
    /// Hands out references into the tree stored in Application.persistentDataPath + "/database.json".
    /// </summary>
    public class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference GetReference(string path)
        {
            return new DatabaseReference(path);
        }
    }

    /// <summary>
    /// A path in the tree; the file is read on each call and written on each set.
    /// </summary>
    public class DatabaseReference
    {
        private readonly string path;

        internal DatabaseReference(string path)
        {
            this.path = path;
        }

        private static string FilePath => UnityEngine.Application.persistentDataPath + "/database.json";

        public DatabaseReference Child(string path)
        {
            return new DatabaseReference(this.path + "/" + path);
        }

        public Task SetValueAsync(object value)
        {
            var root = Load();
            var segments = DataSnapshot.Split(path);
            var node = root;
            for (int i = 0; i < segments.Length - 1; i++)
            {
                if (node[segments[i]] is not JsonObject next)
                {
                    next = new JsonObject();
                    node[segments[i]] = next;
                }
                node = next;
            }
            // Writes the file before returning an already finished task; a null value leaves the
            // key holding JSON null, where the Firebase SDK would remove the node.
            node[segments[^1]] = JsonSerializer.SerializeToNode(value);
            File.WriteAllText(FilePath, root.ToJsonString());
            return Task.CompletedTask;
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            return Task.FromResult(new DataSnapshot(null, Load()).Child(path));
        }

        private static JsonObject Load()
        {
            return File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)).AsObject() : new JsonObject();
        }
    }

    /// <summary>
    /// The value read at a path; Value is only given for leaves.
    /// </summary>
    public class DataSnapshot
    {
        private readonly JsonNode node;

        internal DataSnapshot(string key, JsonNode node)
        {
            Key = key;
            this.node = node;
        }

        internal static string[] Split(string path)
        {
            return path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        }

        public string Key { get; }

        public bool Exists => node != null;

        public object Value
        {
            get
            {
                switch (node?.GetValueKind())
                {
                    case JsonValueKind.String: return node.GetValue<string>();
                    case JsonValueKind.Number: return node.AsValue().TryGetValue(out long l) ? (object)l : node.GetValue<double>();
                    case JsonValueKind.True:
                    case JsonValueKind.False: return node.GetValue<bool>();
                    // A node with children gives null here, where the Firebase SDK gives a
                    // dictionary of its children.
                    default: return null;
                }
            }
        }

        public IEnumerable<DataSnapshot> Children =>
            node is JsonObject obj ? obj.Select(member => new DataSnapshot(member.Key, member.Value)) : Enumerable.Empty<DataSnapshot>();

        public DataSnapshot Child(string path)
        {
            var segments = Split(path);
            var current = node;
            foreach (var segment in segments)
            {
                current = (current as JsonObject)?[segment];
            }
            return new DataSnapshot(segments.Length > 0 ? segments[^1] : Key, current);
        }
    }
}
