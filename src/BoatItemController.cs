/*
 * Keeps a boat's queue of held items and applies their effects. Pickups of a known id add to that
 * entry's count, and new ids are appended. UseItem and AIUseItem act on the front item. Update
 * runs the defence countdown, and LateUpdate freezes steering and speed while iced. Swap and ice
 * box only target the entry just before this boat in BoatsManager's boatAIList. They check its
 * checkpoint distance, lap, defence and dead state, then resolve two seconds later through
 * DelayExtend callbacks. UpdateItem tells listeners the list changed.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;

public class BoatItemController : MonoBehaviour {

    private BoatController boatcontroller;
    private BoatAI boatai;
    /// <summary>
    /// Index 0 is the item UseItem acts on. Entries with the same id share one ItemClass whose
    /// count stacks.
    /// </summary>
    public List<ItemClass> itemList;

    /// <summary>
    /// Raised after the list changes so listeners can refresh. GetItem, UseItem and ResetItem check
    /// it for null before calling.
    /// </summary>
    public Action UpdateItem;

    public GameObject swaphalo;
    public GameObject defenceEffect;
    public GameObject iceBoxEffect;


    /// <summary>
    /// Seconds of defence left. Any value above zero makes this boat ineligible as a swap or
    /// ice-box target and makes BeUseIceBox return early.
    /// </summary>
    public float defencetimer = 0f;

    /// <summary>
    /// True while frozen by an ice box. LateUpdate zeroes horizontal and speed every frame while it
    /// is set.
    /// </summary>
    public bool iceing = false;
    /// <summary>
    /// Set on both boats for the two-second swap window, so neither can start or join another swap.
    /// </summary>
    public bool swaping = false;

    void Awake() {
        itemList = new List<ItemClass>();
        boatcontroller = GetComponent<BoatController>();
        boatai = GetComponent<BoatAI>();
        swaphalo = transform.Find("Effects/SwapEffect").gameObject;
        defenceEffect = transform.Find("Effects/DefenceEffect").gameObject;
        iceBoxEffect = transform.Find("Effects/IceBox").gameObject;
    }

    void Update() {
        DefenceTimerControl();

    }

    /// <summary>
    /// Runs after all Update calls, so the zeroing overrides values written in Update that frame.
    /// </summary>
    void LateUpdate() {
        if (iceing) {
            boatcontroller.horizontal = 0;
            boatcontroller.speed = 0;
        }
    }

    /// <summary>
    /// Counts down by frame time and spins the defence effect 60 degrees per second around z. For
    /// example, 3 seconds at 60 fps is about 180 frames, and the effect is hidden on the frame the
    /// timer crosses zero.
    /// </summary>
    public void DefenceTimerControl() {
        if (defencetimer > 0) {
            defencetimer -= Time.deltaTime;
            defenceEffect.transform.localEulerAngles += new Vector3(0f, 0f, Time.deltaTime * 60f);
            if (defencetimer <= 0) {
                defenceEffect.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Rotates the queue, so [A,B,C] becomes [B,C,A]. With one item nothing moves and no event
    /// fires.
    /// </summary>
    public void ChangeItemToNext() {
        if (itemList.Count > 1) {
            ItemClass firstItem = itemList[0];
            itemList.Remove(itemList[0]);
            itemList.Add(firstItem);
            UpdateItem();
        }
    }
    /// <summary>
    /// A duplicate id adds its count to the existing entry. A new id is appended as the passed
    /// object itself.
    /// </summary>
    public void GetItem(ItemClass item, Vector3 itempos) {
        if (boatcontroller.player) {
            SFXManager.PlaySFX(2);
        }
        //金币直接转为积分
        if (item.id == 1000 && boatcontroller.player) {
            // Gold (id 1000) picked up by a player boat becomes score at the pickup position and
            // never enters the list. AI boats store it like any other item.
            GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController).GetGold(itempos);
        } else {
            bool thatitem = false;
            for (int i = 0; i < itemList.Count; i++) {
                if (itemList[i].id == item.id) {
                    thatitem = true;
                    itemList[i].count += item.count;
                }
            }
            // 没有这个道具， 加入列表
            if (!thatitem) {
                itemList.Add(item);
            }
            if (UpdateItem != null) { UpdateItem(); }
            //执行教学提示
            if (itemList.Count > 1 && boatcontroller.player) {
                UIManager.GetPanelByName<TutorialPanel>(UIPanelEnum.TutorialPanel).ShowTutorial(4);
            }

        }
    }
    /// <summary>
    /// Decrements the stack. The entry leaves the list only when its count reaches exactly zero.
    /// </summary>
    public void RemoveItemFromList(int index) {
        itemList[index].count--;
        if (itemList[index].count == 0) {
            itemList.Remove(itemList[index]);
        }
    }
    /// <summary>
    /// If the front item is id 1003, the AI moves it behind the next item and uses that one
    /// instead. When 1003 is the only item, nothing is used, which leaves it for AIAutoUseDefence.
    /// </summary>
    public void AIUseItem() {
        if (itemList.Count > 0 && boatcontroller.stage == BoatStage.Normal) {
            if (itemList[0].id == 1003) {
                if (itemList.Count > 1) {
                    ItemClass firstItem = itemList[0];
                    itemList.Remove(itemList[0]);
                    itemList.Add(firstItem);
                    UseItem();
                }
            } else {
                UseItem();
            }
        }
    }
    /// <summary>
    /// Lets a targeted AI boat spend a held 1003 item and start defence. Player boats do nothing
    /// here.
    /// </summary>
    public void AIAutoUseDefence() {
        if (boatai.AI) {
            for (int i = 0; i < itemList.Count; i++) {
                if (itemList[i].id == 1003) {
                    RemoveItemFromList(i);
                    UseDefence();
                }
            }
        }
    }
    /// <summary>
    /// Dispatches on the front item's id and requires Normal stage. Swap and ice box report whether
    /// they found a target, and the item is consumed only if they did. Nitro, defence and unlisted
    /// ids are always consumed.
    /// </summary>
    public void UseItem() {
        bool removeable = true;
        if (itemList.Count > 0 && boatcontroller.stage == BoatStage.Normal) {
            switch (itemList[0].id) {
                case 1001:
                    UseNitro();
                    break;
                case 1002:
                    removeable = UseSwap();
                    break;
                case 1003:
                    UseDefence();
                    break;
                case 1004:
                    removeable = UseIceBox();
                    break;
            }
            if (removeable) {
                RemoveItemFromList(0);
            }
            if (UpdateItem != null) {
                UpdateItem();
            }

        }
    }
    public void UseDefence() {
        defenceEffect.SetActive(true);
        defencetimer = 3f;
    }
    /// <summary>
    /// Nitro lasts 2 seconds. StopNitro is called by name through Invoke, so renaming it stops the
    /// revert.
    /// </summary>
    public void UseNitro() {
        boatcontroller.ChangeStage(BoatStage.NITRO);
        this.Invoke("StopNitro", 2);

    }
    public void StopNitro() {
        // Reverts only if the boat is still in NITRO, leaving any stage entered meanwhile
        // untouched.
        if (boatcontroller.stage == BoatStage.NITRO) {
            boatcontroller.ChangeStage(BoatStage.Normal);
        }
    }
    /// <summary>
    /// Finds this boat in boatAIList and checks only the previous entry, so the boat at index 0 has
    /// no target. The target must be within 3 checkpoints on the same lap, and must not be iced,
    /// defending or dead.
    /// </summary>
    public bool UseIceBox() {
        bool swapAble = false;
        List<BoatAI> boatAIList = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager).boatAIList;
        BoatAI nearboat = null;
        for (int i = 0; i < boatAIList.Count; i++) {
            if (boatAIList[i].boatControl == boatcontroller && i != 0) {
                BoatAI AIboat1 = boatAIList[i - 1];
                if (Mathf.Abs(AIboat1.checkIndex - boatai.checkIndex) > 3 || AIboat1.cycle_no != boatai.cycle_no || AIboat1.itemController.iceing || AIboat1.itemController.defencetimer > 0f || AIboat1.boatControl.stage == BoatStage.Dead) {
                    swapAble = false;
                } else { nearboat = AIboat1; break; }
            }
        }
        if (nearboat != null) {
            nearboat.itemController.ActiveHalo();
            swapAble = true;
            nearboat.itemController.AIAutoUseDefence();
            // The target shows its halo for 2 seconds first. An AI target may auto-defend in that
            // time, and BeUseIceBox then returns early.
            DelayExtend.NewDelay(this, 2, () => {
                nearboat.itemController.BeUseIceBox();

            });
        }
        return swapAble;
    }
    public void ActiveHalo() {
        swaphalo.SetActive(true);
        if (boatcontroller.player) {
            UIManager.GetPanelByName<TutorialPanel>(UIPanelEnum.TutorialPanel).ShowTutorial(7);
        }
    }
    public void UnActiveHalo() {
        swaphalo.SetActive(false);
    }
    /// <summary>
    /// Freezes the boat for 2 seconds unless it is defending or dead. The halo is cleared either
    /// way.
    /// </summary>
    public void BeUseIceBox() {
        swaphalo.SetActive(false);
        if (defencetimer > 0 || boatcontroller.stage == BoatStage.Dead) { return; }
        iceBoxEffect.SetActive(true);
        iceing = true;
        DelayExtend.NewDelay(this, 2, () => {
            iceBoxEffect.SetActive(false);
            iceing = false;
        });

    }

    /// <summary>
    /// Uses the same targeting as UseIceBox, but an ineligible predecessor returns false
    /// immediately.
    /// </summary>
    public bool UseSwap() {
        if (swaping) { return false; }
        List<BoatAI> boatAIList = GoManager.GetControllerByName<BoatsManager>(GoControlEnum.BoatsManager).boatAIList;
        for (int i = 0; i < boatAIList.Count; i++) {
            if (boatAIList[i].boatControl == boatcontroller && i != 0) {
                BoatAI swapBoat = boatAIList[i - 1];
                if (Mathf.Abs(swapBoat.checkIndex - boatai.checkIndex) > 3 || swapBoat.cycle_no != boatai.cycle_no || swapBoat.itemController.swaping || swapBoat.itemController.defencetimer > 0f || swapBoat.boatControl.stage == BoatStage.Dead) {
                    return false;
                } else {
                    swapBoat.itemController.ActiveHalo();
                    swaphalo.SetActive(true);
                    swaping = true;
                    swapBoat.itemController.swaping = true;
                    swapBoat.itemController.AIAutoUseDefence();
                    DelayExtend.NewDelay(this, 2, () => {
                        // Rechecks after the delay: defence started or death during the window
                        // cancels the exchange. The flags and halos are still cleared.
                        if (swapBoat.itemController.defencetimer <= 0 && swapBoat.boatControl.stage != BoatStage.Dead) {
                            // The target's values are saved first so the exchange of position,
                            // rotation, checkpoint index and lap does not overwrite them.
                            Vector3 pos1 = swapBoat.transform.position;
                            Quaternion qua1 = swapBoat.transform.rotation;
                            int checkindex1 = swapBoat.checkIndex;
                            int cycle_no1 = swapBoat.cycle_no;
                            swapBoat.transform.position = transform.position;
                            swapBoat.transform.rotation = transform.rotation;
                            swapBoat.checkIndex = boatai.checkIndex;
                            swapBoat.cycle_no = boatai.cycle_no;
                            transform.position = pos1;
                            transform.rotation = qua1;
                            boatai.checkIndex = checkindex1;
                            boatai.cycle_no = cycle_no1;
                        }
                        swaping = false;
                        swapBoat.itemController.swaping = false;
                        swapBoat.itemController.UnActiveHalo();
                        swaphalo.SetActive(false);
                    });
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces the list rather than clearing it.
    /// </summary>
    public void ResetItem() {
        itemList = new List<ItemClass>();
        if (UpdateItem != null) {
            UpdateItem();
        }
    }
}
