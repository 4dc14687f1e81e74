/*
 * Add-on that builds display strings with one reused StringBuilder. Enter must run before any
 * Create method, because that is where the builder is created.
 */
using System.Text;
using Wellano;

namespace Braver
{
    /// <summary>
    /// 主にシーンで使われるテキストを組み立てるAddon
    /// </summary>
    public class TextMill : IAddOn
    {
        private StringBuilder stringBuilder;

        public void Enter()
        {
            stringBuilder = new StringBuilder();
            return;
        }


        public void Exit()
        {
            return;
        }

        public string CreateCurrentStageSceneName()
        {
            // The builder is shared, so every method clears it first; ToString returns a separate
            // string each time.
            stringBuilder.Clear();
            stringBuilder.Append(BraverDef.STAGE_SCENE_NAME_HEADER);
            stringBuilder.Append(CreateCurrentStageName());
            return stringBuilder.ToString();
        }

        public string CreateCurrentStageName()
        {
            // Stage numbers are zero-based and shown one-based with three digits: 0 gives "001",
            // and 99 gives "100".
            return (Core.GetAO<StageManagement>().currentStageNo + 1).ToString("000");
        }


        public string CreateTotalScoreText(int total)
        {
            stringBuilder.Clear();
            // For example, a total of 45 with a maximum of 120 gives "045/120"; values of 1000 or
            // more just print more digits.
            stringBuilder.Append(total.ToString("000"));
            stringBuilder.Append("/");
            stringBuilder.Append(Core.GetAO<ScoreManagement>().MaxTotalScore.ToString("000"));
            return stringBuilder.ToString();
        }
    }
}
