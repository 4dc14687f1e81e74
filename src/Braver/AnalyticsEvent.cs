/*
 * Sends login and stage-play analytics through the USendEvent use case taken from Core's Analytics
 * service. Each event name is an event prefix with a number appended, such as the open count, the
 * days since first open or the distinct login days. Because the number is part of the name, each
 * new value is a separate event. Login also keeps its own count of login days in PlayerPrefs.
 * Enter and Exit do nothing.
 */
using System;
using System.Globalization;
using UnityEngine;
using Wellano;
using Wellano.Xeno.Firebase;

namespace Braver
{
    /// <summary>
    /// ゲームの分析イベントを送るAddon
    /// </summary>
    public class AnalyticsEvent : IAddOn
    {
        private const string DATE_FORMAT = "yyyy-MM-dd";

        public void Enter()
        {
            return;
        }


        public void Exit()
        {
            return;
        }

        /// <summary>
        /// 起動回数, 初回起動からの日数, 起動した日数を値ごとに 1 度だけ送る
        /// </summary>
        public void Login()
        {
            var uSendEvent = Core.Get<Analytics>().Get<USendEvent>();

            // The open count is only read here; this class never writes it.
            int openCount = PlayerPrefs.GetInt(CoreDef.PP_KEY_APPLICATION_OPEN_COUNT);
            uSendEvent.SendOnce(FirebaseEvent.login_total_times_.ToString() + openCount);

            DateTime now = DateTime.UtcNow;
            // DateTime.Parse throws a FormatException if the stored first-open text does not parse
            // as a date.
            DateTime firstOpenDate = DateTime.Parse(PlayerPrefs.GetString(CoreDef.PP_KEY_FIRST_OPEN_DATE));
            uSendEvent.SendOnce(FirebaseEvent.login_elapsed_days_.ToString() + now.CompareDay(firstOpenDate));

            // The day key is formatted in UTC with the invariant culture, so the stored text
            // compares equal whatever the device locale is, and the day rolls over at UTC midnight
            // rather than local midnight.
            string today = now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
            int totalDays = PlayerPrefs.GetInt(BraverDef.PP_KEY_TOTAL_LOGIN_DAYS, 0);
            // Only the first Login on a new UTC day increments the count. For example, three
            // logins on one day and one on the next give totalDays 2.
            if (PlayerPrefs.GetString(BraverDef.PP_KEY_LAST_LOGIN_DATE) != today)
            {
                totalDays++;
                PlayerPrefs.SetInt(BraverDef.PP_KEY_TOTAL_LOGIN_DAYS, totalDays);
                PlayerPrefs.SetString(BraverDef.PP_KEY_LAST_LOGIN_DATE, today);
                PlayerPrefs.Save();
            }
            uSendEvent.SendOnce(FirebaseEvent.login_total_days_.ToString() + totalDays);
        }

        /// <summary>
        /// ステージを初めて遊んだ時と, 遊ぶたびに送る
        /// </summary>
        /// <param name="stageNo">ステージ番号 (1 始まり)</param>
        public void PlayStage(int stageNo)
        {
            var uSendEvent = Core.Get<Analytics>().Get<USendEvent>();
            // stageNo is appended as it is given; ScreenGameStateShow passes the 0-based current
            // stage plus 1.
            uSendEvent.SendOnce(FirebaseEvent.stage_number_open_.ToString() + stageNo);
            uSendEvent.Send(FirebaseEvent.stage_number_play_.ToString() + stageNo);
        }
    }
}
