/*
 * Row type for one user's stats in the SQLite store: coins, high score and chosen skin, keyed by
 * an auto-incremented userId. ToString puts all four into one bracketed string.
 */
using SQLite.Attribute;
using UnityEngine.Scripting;

[Preserve]
public class UserStats
{
    [PrimaryKey, AutoIncrement]
    public int userId { get; set; }
    public int coins { get; set; }
    public int highScore { get; set; }
    public int skinId { get; set; }
    public override string ToString()
    {
        return string.Format("[UserStat: UserId={0}, coins={1},  hihgScore={2}, skinId={3}]",
                        userId, coins, highScore, skinId);
    }
}
