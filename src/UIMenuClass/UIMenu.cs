/*
 * Drives the main menu. It sets the sound icons, starts the music, shows the coin balance from the
 * database, and switches among the menu, credits, TutorialCel, settings and store panels. Settings
 * and store open by activating the panel, which lets FadeAnim fade it in, and close through
 * FadeAnim's fade-out; opening either one closes the other. The FX and music buttons flip the
 * Audio and Music PlayerPrefs keys and update their icons at once.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

namespace UIMenuClass
{
	public class UIMenu : MonoBehaviour
	{
		public GameObject AjustesPanel;
		public GameObject TiendaPanel;
		public GameObject _Camera;
		public Animator animator;
		public Text moneyText;

		public GameObject dataBaseRW;
		public GameObject TextCreditos;
		public GameObject RegresarMenu;

		public GameObject Menu;
		public GameObject TutorialCel;

		public Image ImageMusic;
		public Image ImageFx;
		int count = 0;

		public void Start()
		{
			BotonFX();
			// The music starts first: on a first run it stores the "Music" key that the icon reads.
			_Camera.GetComponent<ManagerAudio>().Play();
			BotonMusica();
			// The balance is read once through the dataBaseRW object's component, then again
			// through DataBaseController.Instance in ReloadCoins.
			int money = dataBaseRW.GetComponent<DataBaseController>().GetUserCoins();
			moneyText.text = "  " + money.ToString();
			ReloadCoins();
		}

		void Update () {
			// count stays 0 in this class, so the coin label is re-read from the database every
			// frame.
			if(count <= 4) {
				ReloadCoins();
			}
		}

		public void ReloadCoins()
		{
			int money = DataBaseController.Instance.GetUserCoins();
			moneyText.text = "  " + money.ToString();
		}


		/// <summary>
		/// Loads the scene at build index 1.
		/// </summary>
		public void Play()
		{
			//Cargar la escena de juego
			SceneManager.LoadScene(1);
		}

		public void Creditos ()
		{
			TextCreditos.gameObject.SetActive(true);
			AjustesPanel.gameObject.SetActive(false);
			Menu.gameObject.SetActive(false);
			RegresarMenu.SetActive(true);

		}
		public void Regresar()
		{
			TextCreditos.gameObject.SetActive(false);
			Menu.gameObject.SetActive(true);
			RegresarMenu.SetActive(false);
			TutorialCel.SetActive(false);

		}

		public void regresarMenu()
		{

		}

		public void Celular()
		{
			TutorialCel.SetActive(true);
			Menu.SetActive(false);

			AjustesPanel.SetActive(false);
			TiendaPanel.SetActive(false);
			RegresarMenu.SetActive(true);
		}

		/// <summary>
		/// While a panel is still fading out, activeSelf stays true, so a second click starts
		/// another fade-out instead of reopening it.
		/// </summary>
		public void Ajustes()
		{
			// Abrir o cerrar panel

			// Si el panel esta visible
			if(AjustesPanel.activeSelf == true)
			{
				// Ocultar
				AjustesPanel.GetComponent<FadeAnim>().DeactivateObj();
			}else{
				// Mostrar
				AjustesPanel.gameObject.SetActive(true);
			}

			if(TiendaPanel.activeSelf == true)
			{
				TiendaPanel.GetComponent<FadeAnim>().DeactivateObj();
			}
		}

		public void Tienda()
		{
			if(TiendaPanel.activeSelf == true)
			{
				TiendaPanel.GetComponent<FadeAnim>().DeactivateObj();
			}else{
				TiendaPanel.gameObject.SetActive(true);
			}

			if(AjustesPanel.activeSelf == true)
			{
				// Ocultar
				AjustesPanel.GetComponent<FadeAnim>().DeactivateObj();
			}
		}

		public void BotonFX(){
			if(PlayerPrefs.GetInt("Audio") == 1)
			{
				ImageFx.GetComponent<SpriteManager>().Set(0);
			}

			if(PlayerPrefs.GetInt("Audio") == 0)
			{
				ImageFx.GetComponent<SpriteManager>().Set(1);
			}
		}

		public void BotonMusica()
		{
			if(PlayerPrefs.GetInt("Music") == 1)
			{
				ImageMusic.GetComponent<SpriteManager>().Set(0);
			}else
			{
				ImageMusic.GetComponent<SpriteManager>().Set(1);
			}
		}

		public void SetFx()
		{
			if(PlayerPrefs.HasKey("Audio"))
			{
				int audio = PlayerPrefs.GetInt("Audio");

				if(audio == 1)
				{
					// Desactivar audio
					PlayerPrefs.SetInt("Audio", 0);
					ImageFx.GetComponent<SpriteManager>().Set(1);
				}else
				{
					// Activar audio
					PlayerPrefs.SetInt("Audio", 1);
					ImageFx.GetComponent<SpriteManager>().Set(0);
				}
			}else
			{
				PlayerPrefs.SetInt("Audio", 1);
				ImageFx.GetComponent<SpriteManager>().Set(0);
				// Only on the first press: the key is created as on, and this object's AudioSource
				// plays.
				GetComponent<AudioSource>().Play();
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
					ImageMusic.GetComponent<SpriteManager>().Set(1);
				}else
				{
					// Activar audio
					PlayerPrefs.SetInt("Music", 1);
					ImageMusic.GetComponent<SpriteManager>().Set(0);
				}
				// Reached only when the key already existed; the first-press branch plays this
				// object's AudioSource instead.
				_Camera.GetComponent<ManagerAudio>().Play();

			}else
			{
				PlayerPrefs.SetInt("Music", 1);
					ImageMusic.GetComponent<SpriteManager>().Set(0);
				GetComponent<AudioSource>().Play();
			}
			// Re-reads the key and sets the same icon as the branch above, so the icon matches the
			// stored value.
			BotonMusica();
		}
	}
}
