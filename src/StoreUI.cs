/*
 * Builds the store's scrollable skin list on Start. It resolves the database object, reads all
 * skins and the user's equipped skin id, and adds one prefab entry per skin to the
 * HorizontalScrollSnap, each joined to a shared toggle group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class StoreUI : MonoBehaviour {

    public GameObject dataBaseRW;
    public GameObject storeItemPrefab;
    public Transform content;

    IEnumerable<Skins> skins;

    private HorizontalScrollSnap HSS;

    private void Awake() {
        HSS = GetComponent<HorizontalScrollSnap>();
    }
    void Start() {
        CheckDataBase();
        AddStoreItems();
    }

    void CheckDataBase() {
        // An inspector reference takes priority, otherwise the singleton's GameObject is used.
        // This must run before AddStoreItems, which reads from it.
        if (this.dataBaseRW == null) {
            this.dataBaseRW = DataBaseController.Instance.gameObject;
        }
    }

    void AddStoreItems() {
        this.skins = this.dataBaseRW.GetComponent<DataBaseController>().GetAllSkins();
        int userIdSkinUsing = this.dataBaseRW.GetComponent<DataBaseController>().GetUserSkinId();
        int userCoins = this.dataBaseRW.GetComponent<DataBaseController>().GetUserCoins();
        foreach(Skins temp in skins){
            
            GameObject item =  Instantiate(storeItemPrefab);
            HSS.AddChild(item);
            // After AddChild, the item's parent supplies the ToggleGroup that all entries share.
            item.GetComponent<Toggle>().group = item.transform.parent.GetComponent<ToggleGroup>();
            if(string.IsNullOrEmpty(temp.spriteName)){
                temp.spriteName = "CamaleonCONBocaFluffyAnim_001";
            }
            string[] texts = {temp.skinId.ToString(), temp.name, temp.cost.ToString(), temp.spriteName};
            
            string t = string.Empty;
            
            // The equipped skin shows Using even if it is flagged blocked. Any other skin that is
            // not blocked passes an empty state, which ChangeState ignores.
            if(userIdSkinUsing == temp.skinId){
                t = "Using";
            }else if(temp.block == 1){
                t = "Blocked";
            }
            item.GetComponent<StoreItemController>().ChangeState(t);
            item.GetComponent<StoreItemController>().SetTextAndSprite(texts);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
