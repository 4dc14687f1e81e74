/*
 * Turns a clear time into 1 to 3 stars and keeps each stage's best in PlayerPrefs, keyed by a
 * prefix plus the stage number. The running sum is held in a reactive property that observers can
 * watch. Enter must run before SaveScore or TotalScore is used, because it creates the property
 * from the saved total; Exit disposes it.
 */
using UniRx;
using UnityEngine;
using Wellano;

namespace Braver
{
    /// <summary>
    /// ステージごとの星の数とその合計を管理するAddon
    /// </summary>
    public class ScoreManagement : IAddOn
    {
        /// <summary>
        /// ステージごとのベストの星の合計
        /// </summary>
        public ReactiveProperty<int> TotalScore { get; private set; }

        /// <summary>
        /// 全ステージで星 3 つの時の合計
        /// </summary>
        public int MaxTotalScore => 3 * BraverDef.NUM_OF_STAGES;

        public void Enter()
        {
            TotalScore = new ReactiveProperty<int>(PlayerPrefs.GetInt(BraverDef.PP_KEY_TOTAL_SCORE, 0));
        }


        public void Exit()
        {
            TotalScore.Dispose();
        }

        /// <summary>
        /// クリアにかかった時間から星の数を決める
        /// </summary>
        public int CalcScore(float time)
        {
            // The three-star limit is checked first, and a tie counts as the better result, so a
            // time exactly at THREE_STARS_THRESHOLD_TIME gives 3. Any longer time, however long,
            // still gives 1, so a cleared stage never scores 0.
            if (time <= BraverDef.THREE_STARS_THRESHOLD_TIME)
            {
                return 3;
            }
            if (time <= BraverDef.TWO_STARS_THRESHOLD_TIME)
            {
                return 2;
            }
            return 1;
        }

        /// <summary>
        /// ベストを超えた時だけステージの星と合計を保存する
        /// </summary>
        public void SaveScore(int stageNo, float time)
        {
            int score = CalcScore(time);
            int bestScore = LoadScore(stageNo);
            // An equal or worse result returns early without writing anything.
            if (score <= bestScore)
            {
                return;
            }

            PlayerPrefs.SetInt(BraverDef.PP_KEY_HEADER_STAGE_SCORE + stageNo, score);
            // Only the improvement is added. For example, a best of 1 and a new 3 adds 2, which
            // keeps the total equal to the sum of per-stage bests without re-reading every stage;
            // setting Value also notifies subscribers.
            TotalScore.Value += score - bestScore;
            PlayerPrefs.SetInt(BraverDef.PP_KEY_TOTAL_SCORE, TotalScore.Value);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// ステージのベストの星の数 (未クリアは 0)
        /// </summary>
        public int LoadScore(int stageNo)
        {
            return PlayerPrefs.GetInt(BraverDef.PP_KEY_HEADER_STAGE_SCORE + stageNo, 0);
        }
    }
}
