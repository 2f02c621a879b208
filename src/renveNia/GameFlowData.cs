/*
 * Shared asset holding the puzzle list and the running counters for the active puzzle: alert, mana
 * and damage done. Start has to be called by other code, since Unity sends no Start message to a
 * ScriptableObject; it selects puzzle 0 and initializes it. Cards add to and spend these counters
 * through the small mutators. CheckGame compares damage done with the puzzle's damage target, then
 * moves on, restarts or loads the victory scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

namespace renveNia
{
[CreateAssetMenu(fileName = "newCardData", menuName = "Data/gameFlow")]
public class GameFlowData : ScriptableObject{

    // Contains all card combination to solve the puzzle & the objective text for each. 
    public List<PuzzleData> puzzles;

    private int currentPuzzleIndex;
    private int currentPuzzleObjective;
    private String puzzleObjectiveMessage;


    /// <summary>
    /// These counters belong to the current attempt, and every restart or progression resets all
    /// three to 0.
    /// </summary>
    private int alert;
    private int currentMana;
    private int dmgDone;
   

    public void Start()
    {
        currentPuzzleIndex = 0;
        currentPuzzleObjective = puzzles[currentPuzzleIndex].GetDamageToWin();
        puzzleObjectiveMessage = puzzles[currentPuzzleIndex].objectiveMessage;

        alert = 0;
        currentMana = 0;
        dmgDone = 0;
        Debug.Log("puzzle initialized");
        puzzles[currentPuzzleIndex].InitializePuzzle();


    }

   

    public List<GameObject> GetCurrentTerrainSlot()
    {
        return puzzles[currentPuzzleIndex].GetCurrentTerrain();
    }

    /// <summary>
    /// Index 1 counts as the final puzzle: a win there loads "Victory Screen", a win at index 0
    /// moves to puzzle 1, and a loss anywhere restarts. For a target of 5, 4 damage restarts and 5
    /// wins.
    /// </summary>
    public void CheckGame()
    {
        if (currentPuzzleIndex == 1)
        {
            if (this.dmgDone >= this.currentPuzzleObjective)
            {
                SceneManager.LoadScene("Victory Screen");
            }
            else
            {
                RestartPuzzle();
            }
        }
        else
        {
            if (this.dmgDone >= this.currentPuzzleObjective)
            {
                ProgressPuzzle();
            }
            else
            {
                RestartPuzzle();
            }
        }
    }

    /// <summary>
    /// Clears the old puzzle's board before the index moves, then initializes the next puzzle and
    /// reads its target and message.
    /// </summary>
    public void ProgressPuzzle()
    {
        
        this.puzzles[currentPuzzleIndex].ClearBoard();
        currentPuzzleIndex += 1;
        alert = currentMana = dmgDone = 0;
        this.puzzles[currentPuzzleIndex].InitializePuzzle();

        currentPuzzleObjective = puzzles[currentPuzzleIndex].GetDamageToWin();
        puzzleObjectiveMessage = puzzles[currentPuzzleIndex].objectiveMessage;
    }

    /// <summary>
    /// Keeps the index, target and message, and resets only the board and the counters.
    /// </summary>
    public void RestartPuzzle()
    {
        this.puzzles[currentPuzzleIndex].ClearBoard();
        alert = currentMana = dmgDone = 0;
        this.puzzles[currentPuzzleIndex].InitializePuzzle();
    }

    public void defeat()
    {
        RestartPuzzle();
    }

    public int GetCurrentIndex() { return currentPuzzleIndex; }

    public String GetObjectiveMessage() { return puzzleObjectiveMessage; }

    public List<PuzzleData> GetPuzzle() { return puzzles; }

    public void addDamage(int _damage)
    {
        dmgDone += _damage;
    }

    public void addMana(int _mana)
    {
        currentMana += _mana;
    }

    public void subMana(int _mana)
    {
        currentMana -= _mana;
    }

    public int getCurrentMana()
    {
        return currentMana;
    }

    public int getAlert()
    {
        return alert;
    }

    public void addAlert(int _alert)
    {
        alert += _alert;
    }

    public void subAlert(int _alert)
    {
        alert -= _alert;
    }

    
}
}
