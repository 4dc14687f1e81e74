/*
 * Plays the game end to end through the Game host, which takes the commands a user types (wait,
 * click, drag, slide, look) and returns text. Start writes the furthest stage to PlayerPrefs,
 * builds a Game on the test's data folder and waits three seconds for Top. Run sends each command
 * in turn and joins the replies, and Look returns a text picture of the current screen, game
 * state, objects, sounds and ads. Most assertions match lines of that text; where the text does
 * not show a value, tests read Core domains, PlayerPrefs or BraverDef fields directly, and a few
 * change them to reach a case quickly.
 */
using System.Linq;
using Braver.Host;
using UnityEngine;
using Wellano;
using Xunit;

namespace Braver.Tests
{
    /// <summary>The game, played through the host's scenes with the commands a user types.</summary>
    public class GameTests : EngineTest
    {
        /// <summary>
        /// The running game; Start replaces it, and one test builds a second Game on the same data
        /// to read progress back.
        /// </summary>
        private Game game;

        /// <summary>Starts the game (after saving the furthest unlocked stage, if given) and waits for Top.</summary>
        private string Start(SystemLanguage language = SystemLanguage.English, int maxStageNo = 0)
        {
            // Saved before the Game is built so that startup reads it; Top then shows the next
            // stage, so 0 appears as STAGE 001, 1 as STAGE 002 and 6 as STAGE 007.
            PlayerPrefs.SetInt(BraverDef.PP_KEY_MAX_PLAYING_STAGE_INDEX, maxStageNo);
            PlayerPrefs.Save();
            game = new Game(dataPath, language);
            return Run("wait 3");
        }

        /// <summary>
        /// Replies are joined without separators, so tests search the result with Contains.
        /// </summary>
        private string Run(params string[] commands) => string.Concat(commands.Select(c => game.Execute(c)));

        private string Look() => Run("look");

        /// <summary>Stage 1 from Top through the tutorial into the round.</summary>
        private void PlayTutorial()
        {
            // Leaves Top, steps through the tutorial descriptions with half-second waits and
            // checks that the round itself is running.
            Run("click ButtonStart", "wait 1");
            for (int i = 0; i < 4; i++) Run("click ButtonNext", "wait 0.5");
            Run("wait 0.5");
            Assert.Contains("game: Game", Look());
        }

        [Fact]
        public void StartUpReachesTopWithTheStageAndTheTotal()
        {
            var output = Start();
            // The first start on fresh data sends the login count event with 1; a later start on
            // the same data sends 2.
            Assert.Contains("event: login_total_times_1", output);
            var look = Look();
            Assert.Contains("composition: Main", look);
            Assert.Contains("text TextStageNo: STAGE 001", look);
            // Nothing has been cleared yet, so the total is 000 out of 060.
            Assert.Contains("text TextTotalScore: 000/060", look);
            Assert.Contains("button ButtonStart", look);
            Assert.Contains("button ButtonLevel", look);
            Assert.Contains("button ButtonSound (SoundOn)", look);
            Assert.Contains("game: Top", look);
            Assert.Contains("sound: IngameBGM (loop)", look);
            Assert.Contains("ads: banner Opened, interstitial Ready", look);
        }

        [Fact]
        public void SoundButtonMutesAndUnmutesAndSwapsItsSprite()
        {
            Start();
            Run("click ButtonSound");
            var look = Look();
            Assert.Contains("button ButtonSound (SoundOff)", look);
            Assert.Contains("sound: IngameBGM (loop) [muted]", look);
            Run("click ButtonSound");
            look = Look();
            Assert.Contains("button ButtonSound (SoundOn)", look);
            Assert.DoesNotContain("[muted]", look);
        }

        [Theory]
        [InlineData(SystemLanguage.English, "Thank you for playing!", "The objective is to destroy all blocks.", "Tutorial")]
        [InlineData(SystemLanguage.Japanese, "プレイして頂きありがとうございます！", "全てのブロックを破壊するとゲームクリアです。", "チュートリアル")]
        public void TutorialStepsThroughItsDescriptionsOnceTheDemoShotsStopped(SystemLanguage language, string first, string second, string title)
        {
            Start(language);
            // The first Next click plus a one-second wait is needed before the first description
            // appears.
            Run("click ButtonStart", "click ButtonNext", "wait 1");
            var look = Look();
            Assert.Contains("text TextDescription: " + first, look);
            Assert.Contains("text TextTutorial: " + title, look);
            Assert.Contains("game: Tutorial", look);

            Run("click ButtonNext", "wait 0.5");
            Assert.Contains("text TextDescription: " + second, Look());
            var tutorial = Core.Get<Braver.ScreenTutorial.ScreenTutorial>();
            int blocks = Core.Get<Braver.ContentGame.ContentGame>().Blocks.Count;
            // The hollow material holds a radius of 50 at index blocks minus one and 0 at index
            // blocks, so no radius is set past the last block index.
            Assert.Equal(50f, tutorial.materialHollow.GetFloat(Shader.PropertyToID("_HollowRadius" + (blocks - 1))));
            Assert.Equal(0f, tutorial.materialHollow.GetFloat(Shader.PropertyToID("_HollowRadius" + blocks)));

            // Three more Next clicks end the tutorial: the round starts with the player at (0,
            // -1.5, 0) firing, and the description text is gone.
            Run("click ButtonNext", "wait 0.5", "click ButtonNext", "wait 0.5", "click ButtonNext", "wait 1");
            look = Look();
            Assert.Contains("game: Game", look);
            Assert.Contains("player: at (0.00, -1.50, 0.00), Fire", look);
            Assert.DoesNotContain("TextDescription", look);
        }

        [Fact]
        public void ClearedRoundSavesItsStarsUnlocksTheNextStageAndGoesOn()
        {
            Start();
            PlayTutorial();
            // The stage 001 round clears without input within ten seconds; the two-second wait
            // comes before the star count is read.
            Assert.True(Engine.RunUntil(() => Look().Contains("game: Result"), 10f));
            Run("wait 2");
            var look = Look();
            Assert.Contains("blocks: 0", look);
            Assert.Contains("stars ImageMaskStar: 3/3", look);
            Assert.Contains("text TextTotalScore: 003/060", look);
            Assert.Contains("text TextLevel: STAGE 001", look);
            Assert.Contains("button ButtonRetry", look);
            // PlayerPrefs indexes are zero-based: stage 001 uses score key 0, and the furthest
            // index moves from 0 to 1.
            Assert.Equal(1, PlayerPrefs.GetInt(BraverDef.PP_KEY_MAX_PLAYING_STAGE_INDEX));
            Assert.Equal(3, PlayerPrefs.GetInt(BraverDef.PP_KEY_HEADER_STAGE_SCORE + 0));

            Run("click ButtonNextLevel", "wait 1");
            look = Look();
            Assert.Contains("text TextStageNo: STAGE 002", look);
            Assert.Contains("game: Top", look);
            // Stage 002 starts with ten blocks on Top.
            Assert.Contains("blocks: 10", look);
        }

        [Fact]
        public void ShotsBreakBlocksHitByHitUntilOneReturnsAndKillsThePlayer()
        {
            // maxStageNo 6 opens stage 007, and the coordinates below refer to its layout.
            Start(maxStageNo: 6);
            Run("click ButtonStart", "wait 2");
            // After two seconds a block with one hit point sits at (0.7, 3.5); one second later
            // the block at (2.1, 3.5) is gone, with one break effect and its sound.
            Assert.Contains("hp1(0.7,3.5)", Look());
            Run("wait 1");
            var look = Look();
            Assert.Contains("sound: IngameBGM (loop), IngameFire (loop), IngameBreakBlock", look);
            Assert.DoesNotContain("(2.1,3.5)", look);
            Assert.Single(Engine.AllObjects(), g => g.name == "EffectBreakBlock(Clone)");
            var block = Engine.AllObjects().First(g => g.name == "NormalBlock").GetComponent<Braver.ContentGame.NormalBlock>();
            // The remaining block's sprite name follows its hit points, Block plus hp.
            Assert.Equal("Block" + block.hp, block.GetComponent<SpriteRenderer>().sprite.name);

            // Without input the player dies within five seconds; the round ends in Result, and two
            // seconds later Top shows the same stage with no score added.
            Assert.True(Engine.RunUntil(() => Look().Contains("player: gone"), 5f));
            look = Look();
            Assert.Contains("game: Result", look);
            Assert.Contains("IngamePlayerDeath", look);
            Assert.Single(Engine.AllObjects(), g => g.name == "EffectPlayerDeath(Clone)");
            Run("wait 2");
            look = Look();
            Assert.Contains("game: Top", look);
            Assert.Contains("text TextStageNo: STAGE 007", look);
            Assert.Contains("text TextTotalScore: 000/060", look);
        }

        [Fact]
        public void BombsAndRocketsClearOtherBlocksAndTheItemVanishesWhenTouched()
        {
            // maxStageNo 9 opens stage 010, which shows one item on Top.
            Start(maxStageNo: 9);
            Assert.Contains("items: 1", Look());
            Run("click ButtonStart", "wait 2.9");
            var look = Look();
            // By 2.9 s the item has been touched and is gone, the bomb no longer appears, the
            // block at (0.0, 3.0) is cleared and 13 blocks remain.
            Assert.Contains("items: 0", look);
            Assert.Contains("blocks: 13", look);
            Assert.DoesNotContain("bomb", look);
            Assert.DoesNotContain("(0.0,3.0)", look);

            // A fresh Start replaces the game with stage 006; after three seconds the rocket has
            // cleared (0.0, 3.5) while the hp3 block at (-0.7, 3.5) stays.
            Start(maxStageNo: 5);
            Run("click ButtonStart", "wait 3");
            look = Look();
            Assert.DoesNotContain("rocket", look);
            Assert.DoesNotContain("(0.0,3.5)", look);
            Assert.Contains("hp3(-0.7,3.5)", look);
        }

        [Fact]
        public void DraggingSteersThePlayerAndReleasingFiresAgain()
        {
            Start(maxStageNo: 6);
            // Drags 500 pixels to the right over 0.3 s; afterwards the player lies between 0.5 and
            // 2.9 world units in x, keeps y at -1.5, fires again and has zero velocity.
            Run("click ButtonStart", "drag 540 1000 1040 1000 0.3");
            var player = Core.Get<Braver.ContentGame.ContentGame>().Player.Behaviour;
            Assert.InRange(player.transformPlayer.position.x, 0.5f, 2.9f);
            Assert.Equal(-1.5f, player.transformPlayer.position.y, 2);
            Assert.Contains(", Fire", Look());
            Assert.Equal(Vector2.zero, player.rigidbody2DPlayer.velocity);
        }

        [Fact]
        public void HeaderCountsTimeAndDropsStarsPastThirtyAndOneHundredFiftySeconds()
        {
            Start(maxStageNo: 6);
            Run("click ButtonStart", "wait 1");
            var look = Look();
            Assert.Contains("text TextTime: 1", look);
            Assert.Contains("stars StarSet: 3/3", look);
            var content = Core.Get<Braver.ContentGame.ContentGame>();
            // Moving startTime back counts as elapsed time: 1 s plus two 0.5 s waits plus 30 s and
            // 120 s gives the 152 shown, past the 30 s and 150 s steps, so 3 stars fall to 2 and
            // then to 1.
            content.startTime -= 30;
            Run("wait 0.5");
            Assert.Contains("stars StarSet: 2/3", Look());
            content.startTime -= 120;
            Run("wait 0.5");
            look = Look();
            Assert.Contains("text TextTime: 152", look);
            Assert.Contains("stars StarSet: 1/3", look);
        }

        [Fact]
        public void StageSelectShowsStarsAndLocksAndPlaysAnUnlockedStage()
        {
            // A score of 2 for stage index 0 is saved before the start so the select screen can
            // show it.
            PlayerPrefs.SetInt(BraverDef.PP_KEY_HEADER_STAGE_SCORE + 0, 2);
            Start(maxStageNo: 1);
            var total = Engine.AllObjects().First(g => g.name == "TextTotalScore").GetComponent<TMPro.TextMeshProUGUI>();
            Run("click ButtonLevel", "wait 1");
            var look = Look();
            Assert.Contains("composition: SelectStage", look);
            Assert.Contains("button ButtonDecide stage 001, stars 2", look);
            // Carriage returns are removed so the line can be matched up to its end, which shows
            // that stage 002 has no locked suffix.
            Assert.Contains("button ButtonDecide stage 002, stars 0\n", look.Replace("\r", ""));
            Assert.Contains("button ButtonDecide (disabled) stage 003, stars 0, locked", look);
            // Twenty stage buttons are listed; with maxStageNo 1 only stages 001 and 002 are open.
            Assert.Equal(20, look.Split('\n').Count(l => l.Contains("button ButtonDecide")));

            Core.GetAO<ScoreManagement>().SaveScore(19, 10);
            Assert.Equal("000/060", total.text);

            // Clicking a disabled button only prints a message; Back then returns to Top, still on
            // STAGE 002.
            Assert.Contains("ButtonDecide is disabled", Run("click ButtonDecide 3"));
            Run("click ButtonBack", "wait 1");
            Assert.Contains("text TextStageNo: STAGE 002", Look());

            // Picking stage 001 returns to Main with that stage shown.
            Run("click ButtonLevel", "wait 1", "click ButtonDecide 1", "wait 1");
            look = Look();
            Assert.Contains("composition: Main", look);
            Assert.Contains("text TextStageNo: STAGE 001", look);
        }

        [Fact]
        public void LevelSelectOpensStageSelectFromEachLevel()
        {
            Start();
            // Level select is opened through the conductor directly; it lists five level buttons,
            // and picking the fifth leads to stage select.
            Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition("SelectLevel");
            Run("wait 1");
            var look = Look();
            Assert.Contains("composition: SelectLevel", look);
            Assert.Equal(5, look.Split('\n').Count(l => l.Contains("button ButtonDecide")));
            Run("click ButtonDecide 5", "wait 1");
            Assert.Contains("composition: SelectStage", Look());
        }

        [Fact]
        public void HomeReturnsToTopFromARoundAndFromAResult()
        {
            Start();
            PlayTutorial();
            // Home works both during a running round and from the result; the second round's stars
            // still count, giving 003/060.
            Assert.Contains("button ButtonHome", Look());
            Run("click ButtonHome", "wait 1");
            var look = Look();
            Assert.Contains("game: Top", look);
            Assert.Contains("text TextStageNo: STAGE 001", look);

            PlayTutorial();
            Assert.True(Engine.RunUntil(() => Look().Contains("game: Result"), 10f));
            Run("click ButtonHome", "wait 1");
            look = Look();
            Assert.Contains("game: Top", look);
            Assert.Contains("text TextTotalScore: 003/060", look);
        }

        [Fact]
        public void DebugSlidersSetTheShotIntervalBulletForceAndMuzzleSpeed()
        {
            Start();
            // BraverDef fields are static and shared with later tests, so finally puts these
            // values back even if an assertion fails.
            try
            {
                Run("slide SliderShootIntervalTime 0.25", "slide SliderBulletForce 3", "slide SliderDegreesPerSecondOfMuzzle 90");
                var look = Look();
                // The interval is shown with three decimals and the other two values with one.
                Assert.Contains("text TextShootIntervalTime: 0.250", look);
                Assert.Contains("text TextBulletForce: 3.0", look);
                Assert.Contains("text TextDegreesPerSecondOfMuzzle: 90.0", look);
                Assert.Equal(3f, BraverDef.BULLET_FORCE);
                Assert.Equal(0.25f, BraverDef.PLAYER_SHOOT_INTERVAL_TIME);
                Assert.Equal(90f, BraverDef.DEGREES_PER_SECOND_OF_MUZZLE);
                // An unknown slider name only prints a message.
                Assert.Contains("no active slider named SliderX", Run("slide SliderX 1"));
            }
            finally
            {
                BraverDef.PLAYER_SHOOT_INTERVAL_TIME = 0.1f;
                BraverDef.BULLET_FORCE = 1.5f;
                BraverDef.DEGREES_PER_SECOND_OF_MUZZLE = 240f;
            }
        }

        [Fact]
        public void ProgressIsReadBackByASecondStartOnTheSameData()
        {
            Start();
            PlayTutorial();
            Assert.True(Engine.RunUntil(() => Look().Contains("game: Result"), 10f));
            Run("wait 0.5");

            // The second Game starts on the same data folder: it counts a second login, sends no
            // login_total_days event, and shows stage 002 and the 003 total saved by the first
            // run.
            game = new Game(dataPath);
            var output = Run("wait 3");
            Assert.Contains("event: login_total_times_2", output);
            Assert.DoesNotContain("login_total_days_", output);
            var look = Look();
            Assert.Contains("text TextStageNo: STAGE 002", look);
            Assert.Contains("text TextTotalScore: 003/060", look);
        }

        [Fact]
        public void UnknownCommandsAndNamesOnlyPrintAMessage()
        {
            Start();
            // An unknown command, or wait with a non-number, returns the usage text; a name with
            // no active button returns a message.
            Assert.Equal(Game.USAGE, Run("jump").Trim());
            Assert.Equal(Game.USAGE, Run("wait soon").Trim());
            Assert.Contains("no active button named ButtonNextLevel", Run("click ButtonNextLevel"));
        }
    }
}
