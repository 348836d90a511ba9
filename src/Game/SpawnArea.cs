/*
 * One room of the level: a box volume with doors, hero and boss spawn points, enemy spawn points,
 * an enemy spawn trigger, a save point and teleport triggers. OpenArea opens the doors, resets the
 * triggers and sets the open flag. When the hero then walks into the box, EnterArea closes the
 * doors, reads the area number from the object's name and has SpawnAreaManager close every other
 * open area. Game modes and the manager show and hide the teleport and save point triggers per
 * area.
 */
using GameClient;
using System.Collections.Generic;
using UI;
using UnityEngine;

namespace Game
{
    [RequireComponent(typeof(BoxCollider))]
    public class SpawnArea : MonoBehaviour
    {
        public BoxCollider box;

        public SpawnPoint HeroSpawnPoint;
        public SpawnPoint BossSpawnPoint;

        public EnemySpawnTrigger SpawnTrigger;
        public SavePointTrigger SavePointTrigger;

        public List<TeleportTrigger> TeleportTriggers;
        public List<Door> EnterDoors;
        public List<SpawnArea> NeighbourAreas;
        public List<SpawnPoint> EnemySpawnPoint;
        public CameraInfo CameraInfo;
        /// <summary>
        /// OpenArea sets this; entry and CloseArea clear it. OnTriggerEnter only reacts while it is
        /// true, so an area is entered once per opening.
        /// </summary>
        private bool open;

        public bool Open
        {
            get { return open; }
        }

        public Transform HeroSpawnPos
        {
            get { return HeroSpawnPoint.transform; }
        }

        public Transform BossSpawnPos
        {
            get { return BossSpawnPoint.transform; }
        }

        private void Awake()
        {
            // The enemy spawn trigger stays off until OpenArea or EnableSpawnTrigger turns it on.
            SpawnTrigger.Disable();
        }

        public Vector3 GetRandomPos()
        {
            // The integer Random.Range excludes its upper bound, so every point can be picked. An
            // empty list makes the indexer throw.
            var index = Random.Range(0, EnemySpawnPoint.Count);
            return EnemySpawnPoint[index].transform.position;
        }

        private void OnTriggerEnter(Collider c)
        {
            if (c.CompareTag("Character") && open)
            {
                CharacterBase character = c.GetComponent<CharacterBase>();
                if (character != null && character.characterHealth.RoleType == RoleType.Man)
                {
                    OBROBEXCamera.Ins.lerp = true;
                    OBROBEXCamera.Ins.SetAngle(CameraInfo.Angle, true);
                    OBROBEXCamera.Ins.SetDistance(CameraInfo.Distance, false);
                    // This is sent with the manager's currentAreaIndex before EnterArea updates
                    // nowAreaIndex and lastAreaIndex.
                    Client.EventMgr.SendEvent(EventEnum.Game_Enter_Area, SpawnAreaManager.Ins.currentAreaIndex);
                    EnterArea();
                }
            }
        }

        #region 敌怪

        public void EnableSpawnTrigger()
        {
            SpawnTrigger.Enable();
        }

        public void DisableSpawnTrigger()
        {
            SpawnTrigger.Disable();
        }

        #endregion

        #region 传送门

        /// <summary>
        /// In Level mode only triggers flagged showInLevelMode or GotoNextChapter are enabled, and
        /// index is raised before each callback, so the first shown trigger gets startIndex + 1.
        /// Other modes enable every trigger, and each gets startIndex + i. Example with startIndex
        /// 0, A unflagged and B flagged: Level mode shows only B, with 1; Survival shows A with 0
        /// and B with 1.
        /// </summary>
        public void ShowTeleportTrigger(GameMode mode, System.Action<int, Transform> showArrow = null, int startIndex = 0)
        {
            int index = startIndex;
            if (TeleportTriggers.Count > 0)
            {
                for (int i = 0; i < TeleportTriggers.Count; i++)
                {
                    // Reset clears each trigger's triggered flag, even for triggers left disabled.
                    TeleportTriggers[i].Reset();
                    if (mode == GameMode.Level)
                    {
                        if (TeleportTriggers[i].showInLevelMode || TeleportTriggers[i].GotoNextChapter)
                        {
                            TeleportTriggers[i].Enable();
                            index++;
                            if (showArrow != null)
                            {
                                showArrow(index, TeleportTriggers[i].transform);
                            }
                        }
                    }
                    else
                    {
                        TeleportTriggers[i].Enable();
                        if (showArrow != null)
                        {
                            showArrow(startIndex + i, TeleportTriggers[i].transform);
                        }
                    }
                }
            }
        }

        public void DisableTeleportTrigger()
        {
            if (TeleportTriggers.Count > 0)
            {
                for (int i = 0; i < TeleportTriggers.Count; i++)
                {
                    TeleportTriggers[i].Reset();
                    TeleportTriggers[i].Disable();
                }
            }
        }

        #endregion

        #region 存档点

        [ContextMenu("Show Save Point")]
        public void ShowAreaShopPoint()
        {
            SavePointTrigger.Enable();
        }

        public void DisableShopPoint()
        {
            SavePointTrigger.Disable();
        }

        #endregion

        /// <summary>
        /// 开启某个地点
        /// </summary>
        public void OpenArea()
        {
            if (Client.ShowLog)
                Debug.Log("[Client] Open Area " + name);
            OpenAllDoor();
            ResetArea();
            SpawnTrigger.Enable();
            open = true;
        }

        /// <summary>
        /// 进入区域
        /// </summary>
        private void EnterArea()
        {
            if (Client.ShowLog)
                Debug.Log("[Client] Enter Area " + name);
            ClearDropItem();
            CloseAllDoor();
            open = false;
            // The part of the object's name after its first nine characters is taken as the area
            // number. A shorter name or a non-numeric tail makes Substring or int.Parse throw.
            string index = name.Substring(9);
            SpawnAreaManager.Ins.lastAreaIndex = SpawnAreaManager.Ins.nowAreaIndex;
            SpawnAreaManager.Ins.nowAreaIndex = int.Parse(index);
            // This closes the other open areas and turns off teleports and save points in every
            // area, this one included.
            SpawnAreaManager.Ins.CloseOtherExcept(this);
            if (Client.Game.Mode == GameMode.Survival)
            {
                GameManager.Ins.GetGameMode<Games.GameSurvivalMode>().NextLevel(SpawnAreaManager.Ins.nowAreaIndex);
            }
        }

        private void ClearDropItem()
        {
            PathologicalGames.PoolManager.Pools["Effect"].DespawnAll();
        }

        /// <summary>
        /// 关闭刷怪点
        /// </summary>
        public void CloseArea()
        {
            if (Client.ShowLog)
                Debug.Log("[Client] Close Area " + name);
            CloseAllDoor();
            open = false;
            // The area is left with its doors shut and its save point, spawn trigger and teleports
            // off until OpenArea is called again.
            SavePointTrigger.Disable();
            SpawnTrigger.Disable();
            DisableTeleportTrigger();
            ResetArea();
        }

        /// <summary>
        /// 打开相邻地区
        /// </summary>
        public void OpenNeighbouringArea()
        {
            // lastAreaIndex is read as a one-based number into Areas. A value below 1 means there
            // is no previous area.
            int last = SpawnAreaManager.Ins.lastAreaIndex;
            var cameFromIndex = -1;
            if (last >= 1)
            {
                cameFromIndex = NeighbourAreas.IndexOf(SpawnAreaManager.Ins.Areas[last - 1]);
            }
            for (int i = 0; i < NeighbourAreas.Count; i++)
            {
                // The area the hero came from is skipped only when there are at least two
                // neighbours, so a dead end reopens its single neighbour. Example: last 2 maps to
                // Areas[1]; if that is NeighbourAreas[0] of two, only NeighbourAreas[1] opens.
                // IndexOf gives -1 when the area is not a neighbour, so then none is skipped.
                if (NeighbourAreas.Count >= 2 && i == cameFromIndex)
                {
                    continue;
                }
                NeighbourAreas[i].OpenArea();
            }
        }

        public void ResetArea()
        {
            SpawnTrigger.Reset();
            SavePointTrigger.Disable();
        }

        public void CloseAllDoor()
        {
            for (int i = 0; i < EnterDoors.Count; i++)
            {
                EnterDoors[i].CloseDoor();
            }
        }

        public void OpenAllDoor()
        {
            for (int i = 0; i < EnterDoors.Count; i++)
            {
                EnterDoors[i].OpenDoor();
            }
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            if (box != null)
            {
                Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                Gizmos.DrawWireCube(box.center, box.size);
            }
        }

        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            if (box != null)
            {
                Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                Gizmos.DrawWireCube(box.center, box.size);
            }
        }
    }
}
