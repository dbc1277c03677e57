/*
 * Hands out SQLite connections to a database in the persistent data folder, and first copies it
 * from the packaged assets if it is absent. Awake exposes the component through the static
 * Instance. Setup opens and closes one connection so that any copy happens at startup. Callers own
 * each returned connection and must dispose it.
 */
using SQLite4Unity3d;
using UnityEngine;
using UniRx;
using Debug = UnityEngine.Debug;
using System.IO;
using uFrame.Kernel;

namespace MatchThree
{
    public class SQLiteManagerService : SQLiteManagerServiceBase
    {
        public static SQLiteManagerService Instance;

        private void Awake()
        {
            Instance = this;
        }

        public override void Setup()
        {
            base.Setup();
            using (var conn = Connection())
            {
                conn.Close();
            }
        }

        public SQLiteConnection Connection(string databaseName = "MyDB.db")
        {
            return ConnectSqLite(databaseName);
        }

        private SQLiteConnection ConnectSqLite(string databaseName)
        {
            // Our file path in persistent
            var dbPath = string.Format(@"{0}/{1}", Application.persistentDataPath, databaseName);
            if (!File.Exists(dbPath))
            {
                Debug.Log("Database not in Persistent path");
                // If it's not already there we open the streaming asset 
                using var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + databaseName);
                // Blocks this call until the asset read finishes.
                while (!loadDb.isDone)
                { }
                // then save to Application.persistentDataPath; a failed read writes nothing
                if (string.IsNullOrEmpty(loadDb.error))
                {
                    File.WriteAllBytes(dbPath, loadDb.bytes);
                    Debug.Log("Database written");
                }
            }
            // Runs on every call, so each new connection reports its path to listeners.
            Publish(new ScreenDebugLog("Final PATH: " + dbPath));

            // The Create flag opens a new empty database when no file was copied.
            return new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite |
                SQLiteOpenFlags.Create, false);
        }
    }
}
