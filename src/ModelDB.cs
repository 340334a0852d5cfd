/*
 * Wraps one SQLite connection, opened through SqlCipher4Unity3D, to a game database kept in the
 * app's persistent data folder. The constructor first copies the bundled database out of the
 * application package if no copy is there yet, then opens it, and every later read and write goes
 * through that connection. Reads return the UserStats and Skins tables. Each update method runs
 * one parameterized UPDATE, and all but BuySkin act on the row with userId 1.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Linq;
using SqlCipher4Unity3D;

public class ModelDB
{
    #region Private Fields

    private readonly SQLiteConnection _connection;

    #endregion

    #region Constructor

    public ModelDB (string DatabaseName)
    {
        var persistentPath = Application.persistentDataPath;
        var filepath = string.Format("{0}/{1}", persistentPath, DatabaseName);

        // The copy happens only on first run; after that the existing file, with its saved coins
        // and scores, is opened as it is.
        if (!File.Exists(filepath)) {
            Debug.Log("Database not in Persistent path");
            // The jar: URL reads the database from inside the packaged application's assets, and
            // the empty loop below blocks until the download finishes.
            WWW loadDB = new WWW ("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            while (!loadDB.isDone) {
            }
            File.WriteAllBytes (filepath, loadDB.bytes);
            Debug.Log("Database written");
        }

        _connection = new SQLiteConnection(filepath, "DATABASE_KEY_PLACEHOLDER", false);
        Debug.Log("Final PATH: " + filepath);

    }

    #endregion

    #region Methods

    // Read the lists

    public IEnumerable<UserStats> GetUserStats()
    {
        return _connection.Table<UserStats>();
    }

    public IEnumerable<Skins> GetAllSkins()
    {
        return _connection.Table<Skins>();
    }

    public Skins GetSkinProperties(int skinId)
    {
        // Returns null when no skin has this id.
        return _connection.Table<Skins>().Where(x => x.skinId == skinId).FirstOrDefault();
    }

    // Updates

    public void UpdateStats(int newCoins)
    {
        string command = "UPDATE UserStats SET coins = ? WHERE userId = 1;";
        object[] parameters = new object[] { newCoins };
        _connection.Execute(command, parameters);
    }

    public void UpdateHighScore(int newScore)
    {
        // SQLite matches table names without regard to case, so userStats here is the UserStats
        // table.
        string command = "UPDATE userStats SET highScore = ? WHERE userId = 1;";
        object[] parameters = new object[] { newScore };
        _connection.Execute(command, parameters);
    }

    public void BuySkin(int skinId)
    {
        // A skinId with no row changes nothing.
        string command = "UPDATE Skins SET block = 0 WHERE skinId = ? ;";
        object[] parameters = new object[] { skinId };
        _connection.Execute(command, parameters);
    }

    public void ChangeSkin(int skinId)
    {
        string command = "UPDATE userStats SET skinId = ? WHERE userId = 1;";
        object[] parameters = new object[] { skinId };
        _connection.Execute(command, parameters);
    }

    public void ResetStatus(int coins, int score)
    {
        string command = "UPDATE UserStats SET coins = ? , highScore = ? WHERE userId = 1;";
        object[] parameters = new object[] { coins, score };
        _connection.Execute(command, parameters);
    }

    #endregion
}
