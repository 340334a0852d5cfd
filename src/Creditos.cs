using UnityEngine;

public class Creditos : MonoBehaviour
{
    public GameObject menu;
    public GameObject credits;
    public GameObject Cel;
    public GameObject PanelObscuro;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ShowMenu()
    {
        menu.SetActive(true);   
    }

    /// <summary>
    /// Hides the dark overlay together with the credits panel.
    /// </summary>
    public void hidePanel()
    {
        PanelObscuro.SetActive(false);  

        // credits and Cel are optional and may be left unassigned.
        if (credits != null)
        {
            credits.SetActive(false);  
        }
    }


    public void ShowMenuTutorial()
    {
        if(Cel!= null)
        {
            Cel.SetActive(false); 
        }

        menu.SetActive(true);   
    }
}
