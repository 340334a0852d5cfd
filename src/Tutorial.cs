using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject ButtonPlay;
    public GameObject ButtonStore;
    public GameObject ButtonConfig;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //If no hay la clave tutorial;
        if(PlayerPrefs.HasKey("Tutorial") == false)
        {
            GetComponent<Animator>().enabled = true;
            ButtonPlay.SetActive(false);
            ButtonStore.SetActive(false);
            ButtonConfig.SetActive(false);
        }else 
        {
            //si la clave es 1;
            if(PlayerPrefs.GetInt("Tutorial") == 1)
            {
                GetComponent<Animator>().enabled = false;
                ButtonPlay.SetActive(true);
                ButtonStore.SetActive(true);
                ButtonConfig.SetActive(true);
            }else
            {
                GetComponent<Animator>().enabled = true;
                ButtonPlay.SetActive(false);
                ButtonStore.SetActive(false);
                ButtonConfig.SetActive(false);
            }
        }
    }

    public void Do()
    {
        PlayerPrefs.SetInt("Tutorial", 1);
    }
}
