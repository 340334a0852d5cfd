/*
 * Drives the visuals of one store entry. Awake caches two background and two button children.
 * SetTextAndSprite fills in the name, price and sprite. ChangeState switches between four layouts
 * that toggle those children, the coin panel, the lock icon and the buy button. Awake must have
 * run before ChangeState is called, because the layouts use the children it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreItemController : MonoBehaviour {

    enum ItemState {
        Selling, Blocked, Sold, Using
    }

    private ItemState currentState;

    [SerializeField]
    private GameObject backgrounds;

    [SerializeField]
    private GameObject coinsPanel;
    [SerializeField]
    private GameObject lockSprite;
    [SerializeField]
    private GameObject buyButton;

    private GameObject blueBackground;
    private GameObject greenBackground;

    private GameObject blueButton;
    private GameObject greenButton;

    public Text chararcterName;
    public Text sellingPrice;

    public Image characterSprite;

    private int skinId;

    private void Awake() {
        // GetComponentsInChildren returns the object's own Transform at index 0, so indices 1 and
        // 2 are its first two descendants in hierarchy order. The true argument keeps inactive
        // children in the list, which matters because every layout hides one child of each pair.
        blueBackground = backgrounds.GetComponentsInChildren<Transform>(true)[1].gameObject;
        greenBackground = backgrounds.GetComponentsInChildren<Transform>(true)[2].gameObject;
        blueButton = buyButton.GetComponentsInChildren<Transform>(true)[1].gameObject;
        greenButton = buyButton.GetComponentsInChildren<Transform>(true)[2].gameObject;
    }

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// texts holds the skin id, display name, price and sprite name, in that order, and int.Parse
    /// throws if the first entry is not an integer. The sprite loads from Resources under
    /// SupplyUISprites. Only skin id 1 gets full opacity and its real name and price, while every
    /// other id shows placeholder text.
    /// </summary>
    public void SetTextAndSprite(string[] texts) {
        this.skinId = int.Parse(texts[0]);
        characterSprite.sprite = Resources.Load<Sprite>("SupplyUISprites/"+texts[3]);
        if(skinId == 1){
            Color colorTemp = this.characterSprite.color;   
            colorTemp.a = 1f;  
            this.characterSprite.color = colorTemp;     
            chararcterName.text = texts[1];
            sellingPrice.text = texts[2];
        }else{
            chararcterName.text = "Coming Soon";
            sellingPrice.text = "???";
        }
    }

    /// <summary>
    /// A name that matches no case, including an empty string, changes nothing, so the item keeps
    /// whatever layout it already shows.
    /// </summary>
    public void ChangeState(string newState) {
        switch (newState) {
            case "Selling":
                this.ChangeToSelling();
                this.currentState = ItemState.Selling;
                break;
            case "Blocked":
                this.ChangeToBlocked();
                this.currentState = ItemState.Blocked;
                break;
            case "Sold":
                this.ChangeToSold();
                this.currentState = ItemState.Sold;
                break;
            case "Using":
                this.ChangeToUsing();
                this.currentState = ItemState.Using;
                break;
        }
    }

    /// <summary>
    /// Selling and Blocked share the blue look with coins and lock shown, and differ only in
    /// whether the button can be pressed.
    /// </summary>
    private void ChangeToSelling() {
        blueBackground.SetActive(true);
        greenBackground.SetActive(false);

        this.coinsPanel.SetActive(true);
        this.lockSprite.SetActive(true);
        this.buyButton.GetComponent<Button>().interactable = true;
        this.buyButton.GetComponentInChildren<Text>().text = "Buy";
        blueButton.SetActive(true);
        greenButton.SetActive(false);
    }
    private void ChangeToBlocked() {
        blueBackground.SetActive(true);
        greenBackground.SetActive(false);

        this.coinsPanel.SetActive(true);
        this.lockSprite.SetActive(true);
        this.buyButton.GetComponent<Button>().interactable = false;
        this.buyButton.GetComponentInChildren<Text>().text = "Buy";
        blueButton.SetActive(true);
        greenButton.SetActive(false);
    }
    /// <summary>
    /// Owned but not equipped: price and lock are hidden and the button offers Use.
    /// </summary>
    private void ChangeToSold() {
        blueBackground.SetActive(true);
        greenBackground.SetActive(false);
        
        this.coinsPanel.SetActive(false);
        this.lockSprite.SetActive(false);
        this.buyButton.GetComponent<Button>().interactable = true;
        this.buyButton.GetComponentInChildren<Text>().text = "Use";
        blueButton.SetActive(true);
        greenButton.SetActive(false);
    }
    /// <summary>
    /// Equipped: the green background and button replace the blue ones, and the button cannot be
    /// pressed.
    /// </summary>
    private void ChangeToUsing() {
        blueBackground.SetActive(false);
        greenBackground.SetActive(true);

        this.coinsPanel.SetActive(false);
        this.lockSprite.SetActive(false);
        this.buyButton.GetComponent<Button>().interactable = false;
        this.buyButton.GetComponentInChildren<Text>().text = "Using";
        blueButton.SetActive(false);
        greenButton.SetActive(true);
    }
}
