/*
 * Drives the stage, score, analytics and text add-ons the way screens call them, checks their
 * results, and checks what survives a restart. StartAddOns clears the recorded analytics events,
 * starts the core and registers the add-ons. Restart saves PlayerPrefs, resets the engine on the
 * same data path and starts the add-ons again, so any value read after it must come from the saved
 * prefs.
 */
using System;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using Wellano;
using Wellano.Xeno.Firebase;
using Xunit;

namespace Braver.Tests
{
    /// <summary>The game's add-ons as the screens use them, with PlayerPrefs on the engine stand-in.</summary>
    public class AddOnTests : EngineTest
    {
        private void StartAddOns()
        {
            FirebaseAnalytics.LoggedEvents.Clear();
            StartCore(Startup<AnalyticsBehaviour>());
            Core.AddAO(() => new StageManagement());
            Core.AddAO(() => new ScoreManagement());
            Core.AddAO(() => new AnalyticsEvent());
            Core.AddAO(() => new TextMill());
        }

        /// <summary>A later start on the same data: the prefs are read again and the add-ons made anew.</summary>
        private void Restart()
        {
            PlayerPrefs.Save();
            Engine.Reset(dataPath);
            StartAddOns();
        }

        [Fact]
        public void StarsDropPastThirtyAndOneHundredFiftySeconds()
        {
            StartAddOns();
            var score = Core.GetAO<ScoreManagement>();
            // These cases pin the star boundaries: 30 seconds or less gives three stars, up to 150
            // gives two, and anything slower gives one.
            Assert.Equal(3, score.CalcScore(0f));
            Assert.Equal(3, score.CalcScore(30f));
            Assert.Equal(2, score.CalcScore(30.01f));
            Assert.Equal(2, score.CalcScore(150f));
            Assert.Equal(1, score.CalcScore(150.01f));
            Assert.Equal(60, score.MaxTotalScore);
        }

        [Fact]
        public void OnlyABetterTimeReplacesTheBestAndTheTotalFollows()
        {
            StartAddOns();
            var score = Core.GetAO<ScoreManagement>();
            var totals = new System.Collections.Generic.List<int>();
            score.TotalScore.Subscribe(totals.Add);
            Assert.Equal(0, score.LoadScore(4));

            score.SaveScore(4, 100f);
            score.SaveScore(4, 200f);
            score.SaveScore(5, 10f);
            score.SaveScore(4, 20f);
            Assert.Equal(3, score.LoadScore(4));
            Assert.Equal(3, score.LoadScore(5));
            // Traced: the list starts with 0. Stage 4 at 100 seconds earns 2 stars, so the total
            // is 2. Stage 4 at 200 seconds would earn 1, so the best stays. Stage 5 at 10 seconds
            // adds 3, giving 5. Stage 4 at 20 seconds raises its best from 2 to 3, giving 6.
            Assert.Equal(new[] { 0, 2, 5, 6 }, totals);
            Assert.Equal("006/060", Core.GetAO<TextMill>().CreateTotalScoreText(score.TotalScore.Value));

            Restart();
            Assert.Equal(6, Core.GetAO<ScoreManagement>().TotalScore.Value);
            Assert.Equal(3, Core.GetAO<ScoreManagement>().LoadScore(4));
        }

        [Fact]
        public void UnlockingStopsAtTheLastStageAndSurvivesARestart()
        {
            StartAddOns();
            var stage = Core.GetAO<StageManagement>();
            Assert.Equal(0, stage.currentStageNo);
            stage.OpenNextStage();
            stage.OpenNextStage();
            // Opening unlocks only the stage after the current one, so a second call from stage 0
            // still leaves the maximum at 1.
            Assert.Equal(1, stage.maxStageNo);

            stage.SetStageNo(BraverDef.NUM_OF_STAGES - 2);
            stage.OpenNextStage();
            Assert.Equal(BraverDef.NUM_OF_STAGES - 1, stage.maxStageNo);
            Assert.True(stage.NextStage());
            stage.OpenNextStage();
            Assert.Equal(BraverDef.NUM_OF_STAGES - 1, stage.maxStageNo);
            // At the last stage, opening adds nothing, and NextStage answers false without moving
            // the current stage.
            Assert.False(stage.NextStage());
            Assert.Equal(BraverDef.NUM_OF_STAGES - 1, stage.currentStageNo);

            stage.SetStageNo(3);
            stage.OpenNextStage();
            Restart();
            stage = Core.GetAO<StageManagement>();
            // Opening from stage 3 does not lower the saved maximum, and after the restart the
            // current stage starts at that maximum.
            Assert.Equal(BraverDef.NUM_OF_STAGES - 1, stage.maxStageNo);
            Assert.Equal(stage.maxStageNo, stage.currentStageNo);
            Assert.Equal("Stage020", Core.GetAO<TextMill>().CreateCurrentStageSceneName());
        }

        [Fact]
        public void LoginEventsGoOncePerValueAndStageEventsOnOpenAndEveryPlay()
        {
            StartAddOns();
            var analytics = Core.GetAO<AnalyticsEvent>();
            analytics.Login();
            analytics.Login();
            analytics.PlayStage(1);
            analytics.PlayStage(1);
            analytics.PlayStage(2);
            // Repeating Login or PlayStage(1) logs no second login or open event; only the play
            // event repeats.
            Assert.Equal(new[] { "login", "login_total_times_1", "login_elapsed_days_0", "login_total_days_1", "stage_number_open_1", "stage_number_play_1", "stage_number_play_1", "stage_number_open_2", "stage_number_play_2" },
                FirebaseAnalytics.LoggedEvents.Select(e => e.Name));

            PlayerPrefs.SetString(BraverDef.PP_KEY_LAST_LOGIN_DATE, "2000-01-01");
            PlayerPrefs.SetString(CoreDef.PP_KEY_FIRST_OPEN_DATE, System.DateTime.UtcNow.AddDays(-3).ToString());
            Restart();
            Core.GetAO<AnalyticsEvent>().Login();
            // The last login date is set in the past and the first open three days back, so the
            // Login after the restart counts a second time and a second day and reports 3 elapsed
            // days.
            Assert.Equal(new[] { "login", "login_total_times_2", "login_elapsed_days_3", "login_total_days_2" }, FirebaseAnalytics.LoggedEvents.Select(e => e.Name));
        }
    }
}
