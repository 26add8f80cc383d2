/*
 * Starts background music by id through the scene system, passing the replayIfSame flag along, and
 * ends immediately.
 */
using UnityEngine;

namespace Battle
{
    public class PlayBkgMusicAction : Action
    {
        public int musicId;
        public bool replayIfSame;

        public PlayBkgMusicAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.PlayBkgMusic(musicId,replayIfSame);
        }

    }
}
