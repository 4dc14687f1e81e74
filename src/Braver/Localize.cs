/*
 * Returns tutorial text for a LocalizeID by using the enum value as an index into one of two
 * parallel string arrays. Japanese text is chosen when the device language is Japanese, and
 * English otherwise.
 */
using UnityEngine;

namespace Braver
{
    public static class Localize
    {
        /// <summary>
        /// Both arrays must keep the same order and length as the LocalizeID values, because
        /// GetText indexes them with the enum's integer value.
        /// </summary>
        private static string[] jpTexts = new string[]
        {
            "チュートリアル",
            "プレイして頂きありがとうございます！\nより楽しんで頂くために簡単なチュートリアルを用意しました！\n画面をタップすることでチュートリアルを進められます。",
            "全てのブロックを破壊するとゲームクリアです。",
            "ブロックはプレイヤーから発射されたボールで破壊できます。",
            "プレイヤーは常にボールを発射し、タップすると停止します。",
            "これが最後のチュートリアルです！サクサク遊べなくてごめんなさい。",
            "プレイヤーはスワイプで移動することが出来ます。",
            "ボールはブロックを破壊すると消えますが、壁や障害物に当たると 3 回跳ね返ります。",
            "プレイヤーがボールに当たると、ゲームオーバーになってしまいます。"
        };

        private static string[] enTexts = new string[]
        {
            "Tutorial",
            "Thank you for playing!\nWe have prepared a simple tutorial so that you can have more fun!\nTap the screen to start the tutorial.",
            "The objective is to destroy all blocks.",
            "You can destroy blocks using the balls that your character shoots.",
            "Your character constantly shoots balls, but this stops when you tap the screen.",
            "This is the last part of the tutorial! We're sorry that you can't get right into the game.",
            "You can move your character by swiping the screen.",
            "Balls disappear when they destroy a block, but otherwise, they will bounce off the walls or obstacles 3 times.",
            "You lose when a ball hits your character.",
        };

        /// <summary>
        /// テキスト取得
        /// </summary>
        /// <param name="localizeID">ローカライズID</param>
        /// <returns>対応するテキストの返し </returns>
        public static string GetText(LocalizeID localizeID)
        {
            // The enum's integer value is used directly as the index, so a value outside 0–8
            // throws IndexOutOfRangeException.
            int id = (int)localizeID;
            // Every system language other than Japanese falls back to the English array.
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                return Localize.jpTexts[id];
            }
            else
            {
                return Localize.enTexts[id];
            }
        }
    }
}
