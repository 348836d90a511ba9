/*
 * A level mode won by killing one enemy: Start takes the target id from the level arguments, and a
 * dead enemy whose hero data ID matches it calls GameWin.
 */
using GameClient;
using UnityEngine;

namespace Game
{
    public class GameKillMode : GameLevelMode
    {
        protected int targetId;

        public override void Start()
        {
            base.Start();
            targetId = levelArgs;
        }

        public override void OnEnemyDead(CharacterBase enemy)
        {
            Debug.Log("Kill Mode End");
            if (enemy.characterHealth.HeroInfo.Data.ID == targetId)
            {
                GameWin();
            }
        }
    }
}
