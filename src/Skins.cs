/*
 * Row type for a skins table in the SQLite store, keyed by an auto-incremented skinId; [Preserve]
 * keeps Unity's code stripping from removing it.
 */
using SQLite.Attribute;
using UnityEngine.Scripting;

[Preserve]
public class Skins
{
    [PrimaryKey, AutoIncrement]
    public int skinId { get; set; }
    public string name { get; set; }
    public string description { get; set; }
    public string spriteName { get; set; }
    public int cost { get; set; }
    public int block { get; set; }
}
