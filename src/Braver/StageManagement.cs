/*
 * Tracks the selected stage and the furthest unlocked stage, both 0-based. Only the unlock is
 * saved to PlayerPrefs, and Enter restores it and selects it, so play resumes at the furthest
 * unlocked stage.
 */
using UnityEngine;
using Wellano;

namespace Braver
{
    /// <summary>
    /// 遊ぶステージと解放済みのステージを管理するAddon
    /// </summary>
    public class StageManagement : IAddOn
    {
        /// <summary>
        /// 遊ぶステージ番号 (0 始まり)
        /// </summary>
        public int currentStageNo;

        /// <summary>
        /// 解放済みの一番先のステージ番号 (0 始まり)
        /// </summary>
        public int maxStageNo;

        public void Enter()
        {
            // With nothing saved yet, only stage 0 is unlocked.
            maxStageNo = PlayerPrefs.GetInt(BraverDef.PP_KEY_MAX_PLAYING_STAGE_INDEX, 0);
            currentStageNo = maxStageNo;
        }


        public void Exit()
        {
            return;
        }

        /// <summary>
        /// There is no range check; the value is stored as given.
        /// </summary>
        public void SetStageNo(int stageNo)
        {
            currentStageNo = stageNo;
        }

        /// <summary>
        /// 遊んでいるステージの次を解放して保存する
        /// </summary>
        public void OpenNextStage()
        {
            int nextStageNo = currentStageNo + 1;
            // Nothing happens past the last stage or when the next stage is already unlocked, so
            // replaying an early stage never lowers maxStageNo. With 10 stages and currentStageNo
            // 9, nextStageNo 10 is rejected.
            if (nextStageNo >= BraverDef.NUM_OF_STAGES || nextStageNo <= maxStageNo)
            {
                return;
            }

            maxStageNo = nextStageNo;
            PlayerPrefs.SetInt(BraverDef.PP_KEY_MAX_PLAYING_STAGE_INDEX, maxStageNo);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 次のステージへ進む
        /// </summary>
        /// <returns>最後のステージより先には進めず false</returns>
        public bool NextStage()
        {
            // Only the stage count limits the move, and the new selection is not saved.
            if (currentStageNo + 1 >= BraverDef.NUM_OF_STAGES)
            {
                return false;
            }

            currentStageNo++;
            return true;
        }
    }
}
