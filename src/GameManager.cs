/*
 * Restarts a run in place: Start records where the platform generator, player, camera and
 * background begin, and RestartGame later puts them back and resets the systems around them.
 * RestartGame stops FruitSpawn and DifficultyManager, then runs a coroutine that restarts both and
 * resets score, money, player colour and audio. The same coroutine disables spawned platforms,
 * moves everything to its starting point, destroys listed fruits and coins, and resets the
 * scrolling backgrounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public Transform platformGenerator;
    private Vector3 platformStartPoint;

    public Player ThePlayer;
    private Vector3 playerStartPoint;

    public Transform TheCamera;
    private Vector3 CameraStartPoint;

    public Transform TheBackground;
    private Vector3 TheBackgroundStartPoint;

    public Transform TheGround;
    private PlatformDestroyer[] platformList;

    private ScoreManager theScoreManager;

    public FruitSpawn theFruits;
    public DifficultyManager difficultyMng;

    public GameObject _Scroll;
    public GameObject _ScrollSky;
    public GameObject _ScrollPlantas;
    public GameObject _ScrollLieanas;
    public GameObject _ScrollArbol;
    public GameObject _ScrollNube;

    public GameObject MusicaFondo;
    public GameObject Musicapajaros;


    void Start()
    {
        platformStartPoint = platformGenerator.position;
        playerStartPoint = ThePlayer.transform.position;
        CameraStartPoint = TheCamera.transform.position;
        TheBackgroundStartPoint = TheBackground.transform.position;
        theScoreManager = FindObjectOfType<ScoreManager>();
    }

    public void RestartGame()
    {
        // The call without arguments cancels every Invoke on FruitSpawn, both fruit and coin
        // spawning.
        theFruits.CancelInvoke();
        difficultyMng.StopInvoke();
        StartCoroutine("RestartGameCo");
    }

    public IEnumerator RestartGameCo()
    {
        MusicaFondo.GetComponent<ManagerAudio>().Play();
        Musicapajaros.GetComponent<ManagerAudio>().Stop();
        theFruits.RestartInvokeR();
        // StartInvoke also resets jump force and gravity to their originals.
        difficultyMng.StartInvoke();
        theScoreManager.moneyCount = 0;
        theScoreManager.moneyText.text = ": " + theScoreManager.moneyCount;
        // Stores the coin total at the start of the run.
        theScoreManager.moneyBeforeGameplay = DataBaseController.Instance.GetUserCoins();
        ThePlayer.gameObject.tag = "Verde";
        ThePlayer.rend.color = Color.green;
        ThePlayer.ColorNow = Color.green;
        ThePlayer._ColorStatus = Player.ColorsStatus.Green;
        ThePlayer.ResetPlayer();
        // The player stays inactive until it is moved back below, across at least one frame of
        // waiting.
        ThePlayer.gameObject.SetActive(false);
        yield return new WaitForSeconds(.01f);

        // FindObjectsOfType returns only active objects, so platforms already disabled are
        // skipped.
        platformList = FindObjectsOfType<PlatformDestroyer>();
        for (int i = 0; i < platformList.Length; i++)
        {
            platformList[i].gameObject.SetActive(false);
        }

        ThePlayer.transform.position = playerStartPoint;
        platformGenerator.position = platformStartPoint;
        TheCamera.transform.position = CameraStartPoint;
        TheBackground.transform.position = TheBackgroundStartPoint;
        TheGround.gameObject.SetActive(true);
        ThePlayer.gameObject.SetActive(true);
        theScoreManager.scoreCount = 0;

        theScoreManager.PlayAudio = false;

        for (int i = 0; i < theFruits.ListFruits.Count; i++)
        {
            // Every clone added to the lists since the last restart is destroyed at once with
            // DestroyImmediate, then the lists are emptied.
            DestroyImmediate(theFruits.ListFruits[i], true);
        }

        for (int i = 0; i < theFruits.listMoney.Count; i++)
        {
            DestroyImmediate(theFruits.listMoney[i], true);
        }
        theFruits.ListFruits.Clear();
        theFruits.listMoney.Clear();

        // Each of the six scrolling layers is switched back on and reset.
        _Scroll.GetComponent<ScrollBackground>().IsWork = true;
        _Scroll.GetComponent<ScrollBackground>().Reset();

        _ScrollSky.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollSky.GetComponent<ScrollBackground>().Reset();
        _ScrollPlantas.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollPlantas.GetComponent<ScrollBackground>().Reset();
        _ScrollLieanas.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollLieanas.GetComponent<ScrollBackground>().Reset();
        _ScrollArbol.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollArbol.GetComponent<ScrollBackground>().Reset();
        _ScrollNube.GetComponent<ScrollBackground>().IsWork = true;
        _ScrollNube.GetComponent<ScrollBackground>().Reset();
    }
}
