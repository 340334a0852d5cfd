/*
 * Raises difficulty over time by stepping up the jump force of twelve leaf platforms and the
 * player's gravity scale every five seconds, and puts both back to the recorded starting values on
 * restart. A coroutine first sorts the leaf list and records those starting values, then starts
 * the repeating step; StopInvoke and StartInvoke let a restart halt and reset it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DifficultyManager : MonoBehaviour
{
    private ScoreManager scoreScript;

    public float originalJumpForce;
    public float originalGravityScale;
    public float leavesJumpForce;
    public float playerGravityScale;
    public Player myPlayer;
    /// <summary>
    /// Expected to hold twelve leaves that, sorted by name, give four PlatformerJumpYellow, then
    /// four PlatformerJumpBlue, then four PlatformerJumpRed, matching the fixed indexes used below.
    /// </summary>
    public List<GameObject> leavesObjects = new List<GameObject>();

    void Awake()
    {


    }
    private void Start()
    {
        StartCoroutine(OrderList());
    }
    void Update()
    {

    }

    void ChangeValues()
    {
        // Growth stops once either value reaches 1000; each tick applies the current values and
        // only then raises them.
        if (leavesJumpForce < 1000 && playerGravityScale < 1000)
        {
            leavesObjects[0].GetComponent<PlatformerJumpYellow>().JumpForce = leavesJumpForce;
            leavesObjects[1].GetComponent<PlatformerJumpYellow>().JumpForce = leavesJumpForce;
            leavesObjects[2].GetComponent<PlatformerJumpYellow>().JumpForce = leavesJumpForce;
            leavesObjects[3].GetComponent<PlatformerJumpYellow>().JumpForce = leavesJumpForce;

            leavesObjects[4].GetComponent<PlatformerJumpBlue>().JumpForce = leavesJumpForce;
            leavesObjects[5].GetComponent<PlatformerJumpBlue>().JumpForce = leavesJumpForce;
            leavesObjects[6].GetComponent<PlatformerJumpBlue>().JumpForce = leavesJumpForce;
            leavesObjects[7].GetComponent<PlatformerJumpBlue>().JumpForce = leavesJumpForce;

            leavesObjects[8].GetComponent<PlatformerJumpRed>().JumpForce = leavesJumpForce;
            leavesObjects[9].GetComponent<PlatformerJumpRed>().JumpForce = leavesJumpForce;
            leavesObjects[10].GetComponent<PlatformerJumpRed>().JumpForce = leavesJumpForce;
            leavesObjects[11].GetComponent<PlatformerJumpRed>().JumpForce = leavesJumpForce;

            myPlayer.GetComponent<Rigidbody2D>().gravityScale = playerGravityScale;

            // Example: starting from jump force 10 and gravity 1, the first tick applies 10 and 1
            // unchanged, the second applies 10.15 and 1.031, so tick n applies 10 + 0.15(n - 1).
            leavesJumpForce += 0.15f;
            playerGravityScale += 0.031f;
        }
    }

    void ResetValues()
    {
        leavesObjects[0].GetComponent<PlatformerJumpYellow>().JumpForce = originalJumpForce;
        leavesObjects[1].GetComponent<PlatformerJumpYellow>().JumpForce = originalJumpForce;
        leavesObjects[2].GetComponent<PlatformerJumpYellow>().JumpForce = originalJumpForce;
        leavesObjects[3].GetComponent<PlatformerJumpYellow>().JumpForce = originalJumpForce;

        leavesObjects[4].GetComponent<PlatformerJumpBlue>().JumpForce = originalJumpForce;
        leavesObjects[5].GetComponent<PlatformerJumpBlue>().JumpForce = originalJumpForce;
        leavesObjects[6].GetComponent<PlatformerJumpBlue>().JumpForce = originalJumpForce;
        leavesObjects[7].GetComponent<PlatformerJumpBlue>().JumpForce = originalJumpForce;

        leavesObjects[8].GetComponent<PlatformerJumpRed>().JumpForce = originalJumpForce;
        leavesObjects[9].GetComponent<PlatformerJumpRed>().JumpForce = originalJumpForce;
        leavesObjects[10].GetComponent<PlatformerJumpRed>().JumpForce = originalJumpForce;
        leavesObjects[11].GetComponent<PlatformerJumpRed>().JumpForce = originalJumpForce;

        myPlayer.GetComponent<Rigidbody2D>().gravityScale = originalGravityScale;

        // The running values are reset too, so the next ChangeValues starts again from the
        // originals.
        leavesJumpForce = originalJumpForce;
        playerGravityScale = originalGravityScale;
    }

    public void StartInvoke()
    {
        ResetValues();
        // First step after five seconds, then every five seconds.
        InvokeRepeating("ChangeValues", 5, 5);
    }

    public void StopInvoke()
    {
        CancelInvoke("ChangeValues");
    }

    IEnumerator OrderList()
    {
        // Waits until the end of the frame before sorting and reading the starting values from the
        // first leaf and the player's Rigidbody2D.
        yield return new WaitForEndOfFrame();

        leavesObjects = leavesObjects.OrderBy(go => go.name).ToList();

        originalJumpForce = leavesObjects[0].GetComponent<PlatformerJumpYellow>().JumpForce;
        originalGravityScale = myPlayer.GetComponent<Rigidbody2D>().gravityScale;
        scoreScript = GetComponent<ScoreManager>();
        leavesJumpForce = originalJumpForce;
        playerGravityScale = originalGravityScale;
        StartInvoke();
    }
}
