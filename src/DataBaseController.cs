/*
 * Caches the player's stats from the jungleColor.db database in one persistent instance and writes
 * each change back. Start reads coins, high score and selected skin id, then looks up that skin's
 * sprite name. The getters return only the cached copies, while the update, buy and change methods
 * modify the cache and persist through ModelDB.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DataBaseController : MonoBehaviour
{
    public static DataBaseController Instance;

    private ModelDB modelDataBase;

    private int userId = 1;
    private int userCoins;
    private int userHighScore;
    private int userSkin;
    private string userSkinSprite;

    public string userName = "Unknow";

    private void Awake()
    {
        // The first instance survives scene loads and becomes Instance; later copies destroy
        // themselves, though each still opens its own ModelDB below.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = GetComponent<DataBaseController>();
        }
        else
        {
            Destroy(gameObject);
        }

        modelDataBase = new ModelDB("jungleColor.db");
    }

    private void Start()
    {
        GetUserStats();

        // Must run after GetUserStats, since the sprite lookup uses the loaded userSkin.
        GetUserSkinSpriteDB();
    }

    private void GetUserStats()
    {
        // Every returned row overwrites the fields, so with several rows the last one wins; with
        // none, the defaults stay.
        IEnumerable<UserStats> userStats = modelDataBase.GetUserStats();
        foreach (UserStats data in userStats)
        {
            userId = data.userId;
            userCoins = data.coins;
            userHighScore = data.highScore;
            userSkin = data.skinId;
        }
    }

    private void GetUserSkinSpriteDB()
    {
        Skins userSkinProperties = modelDataBase.GetSkinProperties(userSkin);
        userSkinSprite = userSkinProperties.spriteName;
    }

    public int GetUserCoins()
    {
        return userCoins;
    }

    public int GetUserHighScore()
    {
        return userHighScore;
    }

    public string GetUserSkin()
    {
        return userSkinSprite;
    }
    public int GetUserSkinId()
    {
        return userSkin;
    }

    public void UpdateCoins(int coins)
    {
        // coins is a delta; the new total, not the delta, is what gets stored.
        userCoins += coins;

        modelDataBase.UpdateStats(userCoins);
    }

    public void UpdateHighScore(int newScore)
    {
        userHighScore = newScore;

        modelDataBase.UpdateHighScore(userHighScore);
    }

    public IEnumerable<Skins> GetAllSkins()
    {
        return modelDataBase.GetAllSkins();
    }

    public bool BuySkin(int skinIdToBuy)
    {
        bool result = false;

        Skins skinToBuyProperties = modelDataBase.GetSkinProperties(skinIdToBuy);

        // Example: 100 coins and a cost of 60 buys the skin and leaves 40; with 50 coins nothing
        // is written and false is returned.
        if(userCoins >= skinToBuyProperties.cost)
        {
            modelDataBase.BuySkin(skinIdToBuy);
            userCoins -= skinToBuyProperties.cost;
            modelDataBase.UpdateStats(userCoins);
            result = true;
        }

        return result;
    }

    public void ChangeSkin(int skinIdToChange)
    {
        userSkin = skinIdToChange;

        modelDataBase.ChangeSkin(userSkin);

        GetUserSkinSpriteDB();
    }

    /// <summary>
    /// The cached coins and score take the new values too; the skin keeps its current value.
    /// </summary>
    public void ResetAllStatusDB(int coins, int score)
    {
        userCoins = coins;
        userHighScore = score;
        modelDataBase.ResetStatus(coins, score);
    }
}
