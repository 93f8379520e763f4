/*
 * Spawns a set of aircraft characters listed in a slot table, gives them name-tag anchors, and
 * lets the "Changer" button move camera focus among the first three slots. Awake sets PlayerNum
 * and selectPlayerNum to 3 when they are null, flags which characters are in play and starts
 * PlayerStartup. PlayerStartup instantiates one prefab per slot at that slot's position and points
 * the finish camera at the selected character. Its first run also swaps the NPC targets of slots 1
 * and 2 and clears InitializeFlg. Update then cycles flightPattern 0→1→2→0, each step selecting
 * another slot and giving the other two slots new NPC targets.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SelectCharacter : MonoBehaviour
{
    /// <summary>
    /// Indexed by character number minus one, so character 13 uses element 12.
    /// </summary>
    public GameObject[] players_prefab; //＜プレイヤーの数＞の配列
    /// <summary>
    /// PlayerStartup fills the element at character number minus one; elements for unspawned
    /// characters keep whatever they held. The name-tag checks read elements 0 to 12, so the array
    /// needs at least 13 entries.
    /// </summary>
    public GameObject[] players; //＜プレイヤーの数＞の配列
    /// <summary>
    /// Indexed two ways: by slot when spawning and assigning Npc_pos, and by selected character
    /// number minus one when setting the camera target. With the default table (character 13
    /// selected) it must therefore hold at least 13 entries.
    /// </summary>
    public Transform[] playersPos; //＜プレイヤーの数＞分生成するPosの配列
    /// <summary>
    /// The GameObject under control, boxed as object; rewritten by PlayerStartup and on each
    /// Changer press.
    /// </summary>
    public static object currentPlayer;
    /// <summary>
    /// Awake sets this to 3 when it is null; no other code in this class reads it.
    /// </summary>
    public static object PlayerNum;
    /// <summary>
    /// Number of slots to spawn. Both loops compare against it with Boo's dynamic op_LessThan, and
    /// PlayerStartup tests it against 1, 3, 5, 7, 9 and 11. Awake sets it only when it is still
    /// null, so a value set earlier by other code is kept.
    /// </summary>
    public static object selectPlayerNum;
    /// <summary>
    /// Character number of the current selection, boxed; each assignment is unboxed straight into
    /// selectedCharacter.
    /// </summary>
    public static object StartPlayer;

    /// <summary>
    /// Changer cycle state: 0 selects slot 1 next, 1 selects slot 2, and 2 returns to slot 0.
    /// </summary>
    private int flightPattern;
    private int previousCharacter;
    private int selectedCharacter;
    /// <summary>
    /// One flag per character number minus one. A flag is true when that character sits in one of
    /// the first selectPlayerNum slots, and only flagged characters get a name-tag target.
    /// </summary>
    private bool[] playerFlag;
    /// <summary>
    /// True until the first PlayerStartup run reaches its end block; it gates the one-time NPC
    /// target swap.
    /// </summary>
    private bool InitializeFlg;
    /// <summary>
    /// Slot table: entry i is the 1-based character number in slot i, and -1 marks an empty slot.
    /// With these values slot 0 holds character 13, slot 1 holds 2 and slot 2 holds 4.
    /// </summary>
    public static int[] PlayerNumber = new int[] { 13, 2, 4, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

        public SelectCharacter()
        {
            previousCharacter = 1; //プレイヤーの変化前の数
            //プレイヤーの初期選択を1に
            selectedCharacter = 1;
            // Thirteen flags, one per possible character number, matching the thirteen entries of
            // PlayerNumber.
            playerFlag = new bool[13];
            InitializeFlg = true;
        }

        public virtual void Awake()
        {
            StartPlayer = CopyValue.CurrentPlayer;
            // This overwrites the value read from CopyValue.CurrentPlayer, so startup always
            // begins with slot 0's character (13 with the default table).
            StartPlayer = PlayerNumber[0];
            // Null means no value has been set yet; 3 then matches the three filled slots of the
            // default table.
            if (RuntimeServices.EqualityOperator(PlayerNum, null))
                PlayerNum = 3;
            if (RuntimeServices.EqualityOperator(selectPlayerNum, null))
                selectPlayerNum = 3;
            //初期飛行フラグを0に
            flightPattern = 0;
            //UnboxInt32で数値型を入手
            selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);

            //for文でぐるぐる
            for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, selectPlayerNum));
                i++)
            {
                // Skips -1 entries. With the defaults and a count of 3, this sets flags 12, 1 and
                // 3. The count must not exceed 13, the length of PlayerNumber.
                if (PlayerNumber[i] != -1)
                    playerFlag[PlayerNumber[i] - 1] = true;
            }
            // StartCoroutine runs the body up to its only yield at once, so spawning, camera setup
            // and the InitializeFlg reset finish before Awake returns.
            StartCoroutine_Auto(PlayerStartup());

        }

        public virtual void Start()
        {
        }

        //プレイヤー変更操作
        public virtual void Update()
        {
            // Awake's run normally clears InitializeFlg before the first frame. This call only
            // restarts PlayerStartup if that run stopped before its end block, and a restart
            // spawns every slot again.
            if(InitializeFlg)
                StartCoroutine_Auto(PlayerStartup());
            // Each press moves the camera one slot forward among slots 0 to 2 only, whatever
            // selectPlayerNum holds.
            if (Input.GetButtonDown("Changer"))
            {
                //どの方法で出現するか
                if (flightPattern == 0)
                {
                    // Pattern 0 selects slot 1. With the defaults that is character 2, and the
                    // camera follows playersPos[1]. Character 4 gets playersPos[1] and character
                    // 13 gets playersPos[2] as Npc_pos.
                    StartPlayer = PlayerNumber[1];
                    selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                    currentPlayer = players[selectedCharacter - 1];
                    //カメラが追いかける関数
                    RuntimeServices.SetProperty(GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"), "currentTarget", playersPos[selectedCharacter - 1]);
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[0] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    flightPattern = 1;
                }
                else if (flightPattern == 1)
                {
                    // Pattern 1 selects slot 2, which is character 4 by default, and puts the
                    // camera on playersPos[3]. Character 13 takes playersPos[1] and character 2
                    // takes playersPos[2].
                    StartPlayer = PlayerNumber[2];
                    selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                    currentPlayer = players[selectedCharacter - 1];
                    RuntimeServices.SetProperty(GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"), "currentTarget", playersPos[selectedCharacter - 1]);
                    ((moveairplane_NpcControlA)players[PlayerNumber[0] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    flightPattern = 2;
                }
                else if (flightPattern == 2)
                {
                    // Pattern 2 returns to slot 0 (character 13, camera on playersPos[12]) with
                    // the same Npc_pos targets the first PlayerStartup run left, so three presses
                    // restore the start state.
                    StartPlayer = PlayerNumber[0];
                    selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                    currentPlayer = players[selectedCharacter - 1];
                    RuntimeServices.SetProperty(GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"), "currentTarget", playersPos[selectedCharacter - 1]);
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    flightPattern = 0;
                }
            }
        }

        //プレイヤーを召喚する奴
        public virtual IEnumerator PlayerStartup()
        {
            //プレイヤーの数だけ行うループ
            for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, selectPlayerNum));
                    ++i) {
                //プレイヤー召喚
                //<GameObject> プレイヤー[プレイヤー番号-1] プレイヤーPrefabs[プレイヤー番号-1]をインスタンス化,播す場所
                    players[PlayerNumber[i] - 1] = ((GameObject)Instantiate(players_prefab[PlayerNumber[i] - 1], playersPos[i].position, playersPos[i].rotation));
                ((moveairplane_NpcControlA)players[PlayerNumber[i] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[i];
            }
            //選択したキャラクター
            currentPlayer = players[selectedCharacter - 1];
            // The loop above needs each of the first selectPlayerNum entries to be a character
            // number from 1 to 13; a -1 there would index players_prefab at -2. SetProperty writes
            // currentTarget by name at run time, so the camera component's type is not referenced
            // here.
            RuntimeServices.SetProperty(GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"), "currentTarget", playersPos[selectedCharacter - 1]);

            //名前タグの調整
            if ((players[0]) && (playerFlag[0]))
                Name_tag_script.target0 = players[0].transform.Find("mover/Nametag_pos");
            // These checks use Unity's Object-to-bool test, so a null or destroyed element is
            // skipped. Element 0 looks for "Nametag_pos" with no suffix, and the others append
            // their index.
            if ((players[1]) && (playerFlag[1]))
                Name_tag_script.target1 = players[1].transform.Find("mover/Nametag_pos1");
            if ((players[2]) && (playerFlag[2]))
                Name_tag_script.target2 = players[2].transform.Find("mover/Nametag_pos2");
            if ((players[3]) && (playerFlag[3]))
                Name_tag_script.target3 = players[3].transform.Find("mover/Nametag_pos3");
            if ((players[4]) && (playerFlag[4]))
                Name_tag_script.target4 = players[4].transform.Find("mover/Nametag_pos4");
            if ((players[5]) && (playerFlag[5]))
                Name_tag_script.target5 = players[5].transform.Find("mover/Nametag_pos5");
            if ((players[6]) && (playerFlag[6]))
                Name_tag_script.target6 = players[6].transform.Find("mover/Nametag_pos6");
            if ((players[7]) && (playerFlag[7]))
                Name_tag_script.target7 = players[7].transform.Find("mover/Nametag_pos7");
            if ((players[8]) && (playerFlag[8]))
                Name_tag_script.target8 = players[8].transform.Find("mover/Nametag_pos8");
            if ((players[9]) && (playerFlag[9]))
                Name_tag_script.target9 = players[9].transform.Find("mover/Nametag_pos9");
            if ((players[10]) && (playerFlag[10]))
                Name_tag_script.target10 = players[10].transform.Find("mover/Nametag_pos10");
            if ((players[11]) && (playerFlag[11]))
                Name_tag_script.target11 = players[11].transform.Find("mover/Nametag_pos11");
            // Element 12 is character 13, slot 0 of the default table, so this last check sets its
            // anchor.
            if ((players[12]) && (playerFlag[12]))
                Name_tag_script.target12 = players[12].transform.Find("mover/Nametag_pos12");
            // Runs once. It resets the selection to slot 0 and swaps targets so that slot 2's
            // character aims at playersPos[1] and slot 1's at playersPos[2].
            if (InitializeFlg)
            {
                StartPlayer = PlayerNumber[0];
                selectedCharacter = RuntimeServices.UnboxInt32(StartPlayer);
                currentPlayer = players[selectedCharacter - 1];
                RuntimeServices.SetProperty(GameObject.Find("CamObject/FinishCam_root").GetComponent("SmoothFollow_FinishCam"), "currentTarget", playersPos[selectedCharacter - 1]);
                // Only odd counts from 1 to 11 have a branch. Slots 3 and up are given the same
                // playersPos index they spawned at, and any other count leaves every slot on its
                // spawn target.
                if (RuntimeServices.EqualityOperator(selectPlayerNum, 1))
                {
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                }

                else if (RuntimeServices.EqualityOperator(selectPlayerNum, 3))
                {
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                }
                else if (RuntimeServices.EqualityOperator(selectPlayerNum, 5))
                {
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    ((moveairplane_NpcControlA)players[PlayerNumber[3] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[3];
                    ((moveairplane_NpcControlA)players[PlayerNumber[4] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[4];
                }
                else if (RuntimeServices.EqualityOperator(selectPlayerNum, 7))
                {
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    ((moveairplane_NpcControlA)players[PlayerNumber[3] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[3];
                    ((moveairplane_NpcControlA)players[PlayerNumber[4] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[4];
                    ((moveairplane_NpcControlA)players[PlayerNumber[5] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[5];
                    ((moveairplane_NpcControlA)players[PlayerNumber[6] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[6];
                }
                else if (RuntimeServices.EqualityOperator(selectPlayerNum, 9))
                {
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    ((moveairplane_NpcControlA)players[PlayerNumber[3] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[3];
                    ((moveairplane_NpcControlA)players[PlayerNumber[4] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[4];
                    ((moveairplane_NpcControlA)players[PlayerNumber[5] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[5];
                    ((moveairplane_NpcControlA)players[PlayerNumber[6] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[6];
                    ((moveairplane_NpcControlA)players[PlayerNumber[7] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[7];
                    ((moveairplane_NpcControlA)players[PlayerNumber[8] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[8];
                }
                else if (RuntimeServices.EqualityOperator(selectPlayerNum, 11))
                {
                    ((moveairplane_NpcControlA)players[PlayerNumber[2] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[1];
                    ((moveairplane_NpcControlA)players[PlayerNumber[1] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[2];
                    ((moveairplane_NpcControlA)players[PlayerNumber[3] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[3];
                    ((moveairplane_NpcControlA)players[PlayerNumber[4] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[4];
                    ((moveairplane_NpcControlA)players[PlayerNumber[5] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[5];
                    ((moveairplane_NpcControlA)players[PlayerNumber[6] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[6];
                    ((moveairplane_NpcControlA)players[PlayerNumber[7] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[7];
                    ((moveairplane_NpcControlA)players[PlayerNumber[8] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[8];
                    ((moveairplane_NpcControlA)players[PlayerNumber[9] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[9];
                    ((moveairplane_NpcControlA)players[PlayerNumber[10] - 1].GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos = playersPos[10];
                }
                // Clearing the flag keeps Update from restarting the coroutine and keeps this
                // block from running on any later run.
                InitializeFlg = false;
            }
            // The only yield. The coroutine waits 0.1 seconds after all its work and then ends.
            yield return new WaitForSeconds(0.1f);
        }

        public virtual void Main()
        {
        }

}//end - SelectCharacter
