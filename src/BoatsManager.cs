/*
 * Keeps the boats that are children of this object as two parallel lists, BoatController and
 * BoatAI, taken in child order, and ranks them. From Init, SortBoatList runs every half second: it
 * reorders the AI list by lap, checkpoint and distance, finds the player's place and lap, and
 * sends both to UpdateBoatInfo. InitBoats rebuilds the lists, has CheckPointManager reload
 * checkpoints, and moves each boat to a start slot from BoatPosManager. StartBoats then sets them
 * racing. boatControlList stays in child order, so index 0 is the boat that the input, speed
 * display and result code use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoatsManager : GoController
{
    public List<BoatAI> boatAIList;
    public List<BoatController> boatControlList;
    public int playerRank = 1;
    public int playerRound;
    public Action<int, int> UpdateBoatInfo;
    public override void Init()
    {
        base.Init();
        GetBoatslist();
        // The method is invoked by name with no initial delay, so ranking starts at once and
        // repeats every 0.5 seconds.
        InvokeRepeating("SortBoatList", 0f, 0.5f);
    }

    public override void InitLater()
    {
        base.InitLater();
    }

    public void GetBoatslist()
    {
        boatControlList = new List<BoatController>();
        boatAIList = new List<BoatAI>();
        foreach (Transform item in transform)
        {
            // Each child adds one entry to each list in the same order. Index i refers to the same
            // boat in both lists until SortBoatList reorders boatAIList.
            boatControlList.Add(item.GetComponent<BoatController>());
            boatAIList.Add(item.GetComponent<BoatAI>());
        }
    }

    public void InitBoats()
    {       
        GetBoatslist();
        BoatPosManager bpm = GoManager.GetControllerByName<BoatPosManager>(GoControlEnum.BoatPosManager);
        bpm.GetInitPos();
        CheckPointManager cpm = GoManager.GetControllerByName<CheckPointManager>(GoControlEnum.CheckPointManager);
        cpm.GetCheckPoint();
        for (int i = 0; i < boatControlList.Count; i++)
        {
            boatControlList[i].gameObject.SetActive(true);
            // Start slots are offset by one: boat i takes boatsPosTrans[i + 1]. This means
            // BoatPosManager needs at least Count + 1 slots.
            boatControlList[i].transform.position = bpm.boatsPosTrans[i + 1].position;
            boatControlList[i].transform.rotation = bpm.boatsPosTrans[i + 1].rotation;
            boatControlList[i].ResetBoat();
        }
    }

    public void StartBoats()
    {
        foreach (var item in boatControlList)
        {
            item.StartRacing();
        }
        // Tutorial step 0 appears one second after the boats start.
        DelayExtend.Delay(this, 1f, () => {
            UIManager.GetPanelByName<TutorialPanel>(UIPanelEnum.TutorialPanel).ShowTutorial(0);
        });
    }

    public void SortBoatList()
    {
        // Every ordered pair (i, j) is compared, and the two are swapped when the boat at i is
        // ahead of the boat at j. A boat is ahead with a higher cycle_no; on a tie, with a higher
        // checkIndex; on a second tie, with a smaller distance. The list ends with the leader
        // first. For example, [B lap 1, A lap 2] swaps at i=1, j=0, giving [A, B].
        for (int i = 0; i < boatAIList.Count; i++)
        {
            for (int j = 0; j < boatAIList.Count; j++)
            {
                // Both boats are re-read on each pass because earlier swaps change what sits at i
                // and j.
                var boati = boatAIList[i];
                var boatj = boatAIList[j];
                if (boati == boatj) continue;
                if (boati.cycle_no > boatj.cycle_no)
                {
                    SwapBoat(i, j);
                }
                else if (boati.cycle_no == boatj.cycle_no)
                {
                    if (boati.checkIndex > boatj.checkIndex)
                    {
                        SwapBoat(i, j);
                    }
                    else if (boati.checkIndex == boatj.checkIndex)
                    {
                        if (boati.distance < boatj.distance)
                        {
                            SwapBoat(i, j);
                        }
                    }
                }
            }
        }
        for (int i = 0; i < boatAIList.Count; i++)
        {
            // Rank is the 1-based index of the first AI whose controller has the player flag set.
            // If no boat has the flag, rank and lap keep their previous values.
            if (boatAIList[i].boatControl.player)
            {
                playerRank = i + 1;
                playerRound = boatAIList[i].cycle_no;
                break;
            }
        }
        if (UpdateBoatInfo != null)
        {
            UpdateBoatInfo(playerRank, playerRound);

        }

    }

    /// <summary>
    /// Only the AI list is swapped, so boatControlList keeps its child order.
    /// </summary>
    public void SwapBoat(int i, int j)
    {
        BoatAI temp = boatAIList[i];
        boatAIList[i] = boatAIList[j];
        boatAIList[j] = temp;
    }
}
