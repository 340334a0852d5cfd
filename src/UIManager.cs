/*
 * Drives the gameplay scene's UI. On start it refreshes the sound icons, sets Time.timeScale to 1
 * and turns on the six scrolling backgrounds. Pause, Continue, the death panel and Retry switch
 * panels and move timeScale between 0 and 1, with the Player component disabled while paused. Home
 * and Retry destroy any high-score particles. Sound settings live in the PlayerPrefs keys Audio
 * and Music.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public GameManager theGameManager;
    public ScoreManager theScoreManager;
    public GameObject PanelPause;
    public GameObject PanelDeath;
    public Button PauseButton;
    public GameObject Menu;
    public GameObject AjustesPanel;
    public Player thePlayer;
    public GameObject _Camera;

     public GameObject _Scroll;
     public GameObject _ScrollSky;
     public GameObject _ScrollPlantas;
     public GameObject _ScrollLieanas;
     public GameObject _ScrollArbol;
     public GameObject _ScrollNube;


    public Text moneyTextDeath;
    public Text scoreTextGamePlay;

    public Image ImageMusic;
    public Image ImageFx;

    public GameObject rocketParticlePrefab;
    public GameObject rocketInitialPos;
    GameObject particleInstance;
    private void Awake()
    {
        _Camera.GetComponent<ManagerAudio>().Play();
    }

    public void Home()
    {
        Destroy(particleInstance);
        PlayerPrefs.GetFloat("HighScore");
        // Time.timeScale is global and survives the scene load, so it is restored before leaving a
        // paused or death screen.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);      
    }
    void Start()
    {

        BotonFX();
        BotonMusica();

        Time.timeScale = 1;
        _Scroll.GetComponent<ScrollBackground>().IsWork    = true;
        _ScrollSky.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollPlantas.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollLieanas.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollArbol.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollNube.GetComponent<ScrollBackground>().IsWork    = true;
    }

    public void Pause()
    {
        // Toggles only from exactly 1 or 0; any other timeScale leaves the pause state unchanged.
        if(Time.timeScale == 1) 
        {
            PanelPause.SetActive(true);
            Time.timeScale = 0;
            thePlayer.enabled = false;

        } else if (Time.timeScale == 0) 
        {
            PanelPause.SetActive(false);
            Time.timeScale = 1;
            thePlayer.enabled = true;
        }
    }

    public void ActivatePanels() 
    {
        PanelDeath.SetActive(true);
        // The coin count-up waits in real time, so it keeps running after timeScale is set to 0
        // below.
        theScoreManager.ShowIncrementalMoney(moneyTextDeath);
        PauseButton.gameObject.SetActive(false);
        scoreTextGamePlay.text = "Score: " + Mathf.Round(theScoreManager.scoreCount);

        if (theScoreManager.newHighScore == true)
        {
            // Spawned under rocketInitialPos. Unscaled time lets the particles play while the game
            // is frozen.
            particleInstance = Instantiate(rocketParticlePrefab, rocketInitialPos.transform);
            var particulas = particleInstance.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particulas)
            {
                var parVar = item.main;
                parVar.useUnscaledTime = true;
            }
            // Cleared so that a later death spawns particles only if a new record is set again.
            theScoreManager.newHighScore = false;
        }

        Time.timeScale = 0;
    }

    public void Continue()
    {
        PanelPause.SetActive(false);
        Time.timeScale = 1;
        thePlayer.enabled = true;
    }

    public void Retry() 
    {
        Destroy(particleInstance);

        PanelDeath.SetActive(false);
        PauseButton.gameObject.SetActive(true);
        theGameManager.RestartGame();
        Time.timeScale = 1;
    }

    public void BotonFX(){

        // A missing Audio key reads as 0 and shows sprite 1; any value other than 0 or 1 changes
        // nothing.
        if(PlayerPrefs.GetInt("Audio") == 1)
		{
			ImageFx.GetComponent<SpriteManager>().Set(0);
		}

		if(PlayerPrefs.GetInt("Audio") == 0)
		{
			ImageFx.GetComponent<SpriteManager>().Set(1);
		}
    }

    public void SetFx(){
        if(PlayerPrefs.HasKey("Audio"))
		{
			if(PlayerPrefs.GetInt("Audio") == 1)
			{
				// Desactivar audio
				PlayerPrefs.SetInt("Audio", 0);
				 
			}else
			{
				// Activar audio
				PlayerPrefs.SetInt("Audio", 1);
			}
			
		}else
		{
			// First use writes 1 and plays this object's AudioSource; after that the key just
			// flips between 0 and 1.
			PlayerPrefs.SetInt("Audio", 1);
			GetComponent<AudioSource>().Play();
		}
    }

    public void BotonMusica()
    {
        // Any value but 1, including a missing key, shows sprite 1.
        if(PlayerPrefs.GetInt("Music") == 1)
		{
			ImageMusic.GetComponent<SpriteManager>().Set(0);
		}else
        {
            ImageMusic.GetComponent<SpriteManager>().Set(1);
        }
    }

    public void SetMusic()
    {
        if(PlayerPrefs.HasKey("Music"))
		{
			if(PlayerPrefs.GetInt("Music") == 1)
			{
				// Desactivar audio
				PlayerPrefs.SetInt("Music", 0);
			}else
			{
				// Activar audio
				PlayerPrefs.SetInt("Music", 1);
			}
            // Called only when the key already existed; the first-use branch below plays this
            // object's AudioSource instead.
            _Camera.GetComponent<ManagerAudio>().Play();

		}else
		{
			PlayerPrefs.SetInt("Music", 1);
                
            GetComponent<AudioSource>().Play();
		}
    }
}
