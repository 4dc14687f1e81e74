/*
 * Shared constants and tuning values for the game: stage count, the scene-name prefix, two star
 * time thresholds, the PlayerPrefs keys, and bullet and muzzle settings. The keys are MD5 hashes
 * computed once when the class is first used, which is why they are static readonly and not const.
 */
using Wellano;
using Wellano.Aegis;

namespace Braver
{
    public static class BraverDef
    {
        /// <summary>
        /// シーンの数
        /// </summary>
        public const int NUM_OF_STAGES = 20;

        /// <summary>
        /// TextMill.CreateCurrentStageSceneName puts this in front of a three-digit, one-based
        /// stage number, so stage index 0 gives "Stage001".
        /// </summary>
        public const string STAGE_SCENE_NAME_HEADER = "Stage";
        
        public const float THREE_STARS_THRESHOLD_TIME = 30;
        public const float TWO_STARS_THRESHOLD_TIME = 150;

        /// <summary>
        /// playerpre的に 最後に遊んだステージ番号
        /// </summary>        
        public static readonly string PP_KEY_MAX_PLAYING_STAGE_INDEX = Hash.ComputeMD5("max_playing_stage_index");


        /// <summary>
        /// playerpre的に ステージベストスコア
        /// </summary>        
        public static readonly string PP_KEY_HEADER_STAGE_SCORE = Hash.ComputeMD5("stage_score_");

        /// <summary>
        /// playerpre的に　トータルスコア
        /// </summary>        
        public static readonly string PP_KEY_TOTAL_SCORE = Hash.ComputeMD5("total_score");

        /// <summary>
        /// playerpre的に 最後に起動した日
        /// </summary>
        public static readonly string PP_KEY_LAST_LOGIN_DATE = Hash.ComputeMD5("last_login_date");

        /// <summary>
        /// playerpre的に 起動した日数
        /// </summary>
        public static readonly string PP_KEY_TOTAL_LOGIN_DAYS = Hash.ComputeMD5("total_login_days");

        /// <summary>
        /// バレットがブロックをこわせる回数
        /// </summary>
        public static float NUM_OF_TIMES_BULLET_BREAKS = 3f;
        /// <summary>
        /// Unlike the thresholds above, these bullet and player values are plain mutable static
        /// floats, so any code can change them at runtime.
        /// </summary>
        public static float BULLET_FORCE = 1.5f;

        public static float DEGREES_PER_SECOND_OF_MUZZLE = 240f;

        public static float PLAYER_SHOOT_INTERVAL_TIME = 0.1f;
    }
}
