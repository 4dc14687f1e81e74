/*
 * Runs the game from text commands. The constructor resets Engine to a 1080x1920 portrait screen,
 * registers all assets and adds the core object. Execute then parses one line, advances frames or
 * feeds input, and returns everything written meanwhile. Every frame goes through Frame, which
 * also prints any analytics events logged since the last print, so event lines come out with the
 * command that caused them. Input helpers pick active objects by name, and Look prints the visible
 * screens, the game world, playing sounds and ad states.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Braver.ContentGame;
using Braver.ContentGame.Player;
using Braver.ScreenSelectStage;
using Firebase.Analytics;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Wellano;
using Wellano.Furin;
using Wellano.Mies;
using Wellano.Xeno.Ads;

namespace Braver.Host
{
    /// <summary>
    /// Does the engine's part for the game: sets up the device, loads the first scene's core object,
    /// and runs frames on typed commands.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// Printed for an unknown command, a wrong number of words, or a number that fails to
        /// parse.
        /// </summary>
        public const string USAGE = "commands: wait S | click NAME [N] | drag X1 Y1 X2 Y2 S | slide NAME V | look | quit";

        /// <summary>
        /// Collects text during one Execute call; it is emptied before that call returns.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Index of the first analytics event not yet printed. It starts at 0, matching the event
        /// list cleared in the constructor.
        /// </summary>
        private int printedEvents;

        /// <summary>Starts the game on a 1080x1920 portrait screen with its data in the folder.</summary>
        public Game(string dataPath, SystemLanguage language = SystemLanguage.English)
        {
            // Engine is reset first so registration starts from empty tables, and the core object
            // is added only after every resource and scene is registered.
            Engine.Reset(dataPath, 1080, 1920, language);
            FirebaseAnalytics.LoggedEvents.Clear();
            Assets.Register();
            new GameObject("Core").AddComponent<CoreBehaviour>();
        }

        /// <summary>Runs one command line and returns what it printed.</summary>
        public string Execute(string line)
        {
            // Splitting on spaces and tabs without empty entries means a blank line has no words.
            // FirstOrDefault then gives null, which prints nothing. A known word with the wrong
            // argument count falls through to default.
            var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.FirstOrDefault())
                {
                    case "wait" when words.Length == 2:
                        Run(Number(words[1]));
                        break;
                    case "click" when words.Length == 2 || words.Length == 3:
                        Click(words[1], words.Length == 3 ? int.Parse(words[2]) : 1);
                        break;
                    case "drag" when words.Length == 6:
                        Drag(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])), Number(words[5]));
                        break;
                    case "slide" when words.Length == 3:
                        Slide(words[1], Number(words[2]));
                        break;
                    case "look" when words.Length == 1:
                        Look();
                        break;
                    case null:
                        break;
                    default:
                        output.WriteLine(USAGE);
                        break;
                }
            }
            catch (FormatException)
            {
                output.WriteLine(USAGE);
            }
            var text = output.ToString();
            // Clearing the builder leaves the next command's output empty.
            output.GetStringBuilder().Clear();
            return text;
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse the same on any machine locale.
        /// </summary>
        private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        private void Run(float seconds)
        {
            // Runs round(seconds / FrameTime) frames. If FrameTime were 1/60, "wait 1" would run
            // 60 frames, and a wait under half a frame would run none.
            for (int i = 0, n = (int)Math.Round(seconds / Engine.FrameTime); i < n; i++) Frame();
        }

        private void Frame()
        {
            Engine.Frame();
            // Prints each event logged since the last frame, in logging order.
            for (; printedEvents < FirebaseAnalytics.LoggedEvents.Count; printedEvents++)
            {
                output.WriteLine("event: " + FirebaseAnalytics.LoggedEvents[printedEvents].Name);
            }
        }

        #region Input
        /// <summary>A tap on the N-th active button of that name; the framework's touch blockers stop it, as they stop a finger.</summary>
        private void Click(string name, int index)
        {
            // N counts from 1 among active objects that have this name and a ButtonEx, in the
            // order AllObjects returns them. The "#N" suffix is shown only when N is above 1.
            var buttons = Engine.AllObjects().Where(g => g.activeInHierarchy && g.name == name && g.GetComponent<ButtonEx>() != null).ToArray();
            if (index < 1 || index > buttons.Length)
            {
                output.WriteLine($"no active button named {name}" + (index > 1 ? $" #{index}" : ""));
                return;
            }
            var orchestra = Engine.AllObjects().Select(g => g.GetComponent<OrchestraBehaviour>()).FirstOrDefault(o => o != null);
            // Either system touch blocker being enabled refuses the tap.
            if (orchestra != null && (orchestra.imageSystemTouchBlocker.enabled || orchestra.imageUrgentTouchBlocker.enabled))
            {
                output.WriteLine("the tap is blocked (the screen is changing or an ad is open)");
                return;
            }
            // A false result from ExecuteEvents is reported as a disabled button. One frame runs
            // in either case so the click's effects show.
            if (!ExecuteEvents.Execute(buttons[index - 1], new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler))
            {
                output.WriteLine($"{name} is disabled");
            }
            Frame();
        }

        private void Drag(Vector2 from, Vector2 to, float seconds)
        {
            // At least one move frame, so a drag with 0 seconds still moves. The touch goes Began
            // at from, then interpolated Moved steps whose last one is exactly at to, then Ended,
            // then none. That is frames + 3 frames in all. Touches[0] assumes this is the only
            // touch.
            int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
            Engine.Touches.Add(new Touch { position = from, phase = TouchPhase.Began });
            Frame();
            for (int i = 1; i <= frames; i++)
            {
                Engine.Touches[0] = new Touch { position = Vector2.Lerp(from, to, (float)i / frames), phase = TouchPhase.Moved };
                Frame();
            }
            Engine.Touches[0] = new Touch { position = to, phase = TouchPhase.Ended };
            Frame();
            Engine.Touches.Clear();
            Frame();
        }

        private void Slide(string name, float value)
        {
            // Takes the first active object with this name that has a Slider. Setting the value
            // triggers whatever the slider is hooked to, shown after one frame.
            var slider = Engine.AllObjects().Where(g => g.activeInHierarchy && g.name == name).Select(g => g.GetComponent<Slider>()).FirstOrDefault(s => s != null);
            if (slider == null)
            {
                output.WriteLine($"no active slider named {name}");
                return;
            }
            slider.value = value;
            Frame();
        }
        #endregion

        #region Look
        /// <summary>Prints what a person would see and hear.</summary>
        private void Look()
        {
            var orchestra = Core.Get<Orchestra>();
            // Prints "-" when there is no Orchestra or no current composition.
            output.WriteLine($"composition: {orchestra?.currentComposition?.name ?? "-"}" + (orchestra?.nextComposition != null ? $" (changing to {orchestra.nextComposition.name})" : ""));
            // Only root screen objects whose canvas is active and enabled are printed, so hidden
            // screens are skipped.
            foreach (var root in Engine.AllObjects().Where(g => g.transform.parent == null && g.GetComponent<IScreenBehaviour>() != null))
            {
                var canvas = root.transform.Find(CoreDef.CANVAS_ROOT_GAMEOBJECT_PATH).GetComponent<Canvas>();
                if (!canvas.isActiveAndEnabled) continue;
                output.WriteLine($"[{root.name}]");
                foreach (var g in root.GetComponentsInChildren<Transform>().Select(t => t.gameObject))
                {
                    var text = g.GetComponent<TMP_Text>();
                    // Prints texts that are non-empty and above 0.05 alpha, but not those directly
                    // under a StageItem, which Describe reports instead.
                    if (text != null && text.text.Length > 0 && text.alpha > 0.05f && g.transform.parent.GetComponent<StageItem>() == null) output.WriteLine($"  text {g.name}: {text.text.Replace("\n", " ")}");
                    var stars = g.transform.Cast<Transform>().Where(t => t.name.StartsWith("Star") && t.gameObject.activeSelf && t is RectTransform).ToArray();
                    // Counts active RectTransform children named Star…; one is lit when its scale
                    // x exceeds 0.5. For example, two stars at scale 1 and one at 0 print 2/3.
                    if (stars.Length > 0) output.WriteLine($"  stars {g.name}: {stars.Count(t => t.localScale.x > 0.5f)}/{stars.Length}");
                    var button = g.GetComponent<ButtonEx>();
                    if (button != null) output.WriteLine($"  button {g.name}" + (button.enabled ? "" : " (disabled)") + Describe(g));
                    var slider = g.GetComponent<Slider>();
                    if (slider != null) output.WriteLine($"  slider {g.name}: {slider.value.ToString("0.###", CultureInfo.InvariantCulture)}");
                }
            }
            LookWorld();
            var furin = Core.Get<Furin>();
            if (furin != null)
            {
                var playing = furin.audioSourceList.Where(s => s.isPlaying).Select(s => s.clip.name + (s.loop ? " (loop)" : "")).ToArray();
                output.WriteLine($"sound: {(playing.Length > 0 ? string.Join(", ", playing) : "silence")}" + (furin.isMute ? " [muted]" : ""));
            }
            var ads = Core.Get<Ads>();
            // Ad states are printed only when AppLovin ads can be used.
            if (ads != null && ads.canUseAppLovinAds)
            {
                output.WriteLine($"ads: banner {ads.Get<UBanner>().AdStateCurrent}, interstitial {ads.Get<UInterstitial>().AdStateCurrent}");
            }
        }

        /// <summary>What a button shows besides its name: the sound sprite, a stage item's number, stars and lock.</summary>
        private static string Describe(GameObject button)
        {
            var image = button.GetComponent<Image>();
            var item = button.transform.parent?.GetComponent<StageItem>();
            // A button directly under a StageItem shows its stage number, the count of active star
            // nodes and whether the lock set is shown. Any other button shows its sprite name, or
            // nothing if it has none.
            if (item != null)
            {
                return $" stage {item.textStageNo.text}, stars {item.goStars.Count(s => s.activeSelf)}" + (item.goLockSet.activeSelf ? ", locked" : "");
            }
            return image?.sprite != null ? $" ({image.sprite.name})" : "";
        }

        private void LookWorld()
        {
            var content = Core.Get<ContentGame.ContentGame>();
            // Without a ContentGame service, as on the selection screens, no world lines are
            // printed.
            if (content == null) return;
            // The state's class name is printed with "ContentGameState" removed, and the player's
            // with "PlayerState" removed.
            output.WriteLine($"game: {content.State?.GetType().Name.Replace("ContentGameState", "")}, time {content.PlayTime:0.0}s");
            var player = Engine.AllObjects().Select(g => g.GetComponent<PlayerBehaviour>()).FirstOrDefault(p => p != null);
            output.WriteLine(player == null ? "player: gone" : $"player: at {player.transformPlayer.position}, {player.UnitDomain.ReactiveUnitState.Value?.GetType().Name.Replace("PlayerState", "")}");
            // Only active blocks are listed, while items and bullets are counted whether active or
            // not.
            var blocks = Engine.AllObjects().Where(g => g.activeInHierarchy && g.GetComponent<Block>() != null).Select(g => g.GetComponent<Block>()).ToArray();
            output.WriteLine($"blocks: {blocks.Length}" + (blocks.Length > 0 ? " - " + string.Join(", ", blocks.Select(DescribeBlock)) : ""));
            output.WriteLine($"items: {Engine.AllObjects().Count(g => g.GetComponent<PierceBulletItem>() != null)}, bullets: {Engine.AllObjects().Count(g => g.GetComponent<Bullet>() != null)}");
        }

        private static string DescribeBlock(Block block)
        {
            var p = block.transform.position;
            var place = $"({p.x:0.0},{p.y:0.0})";
            switch (block)
            {
                case NormalBlock normal: return $"hp{normal.hp}{place}";
                case RocketBlock rocket: return $"rocket-{rocket.category.ToString().ToLowerInvariant()}{place}";
                // Any block that is neither a NormalBlock nor a RocketBlock is printed as a bomb.
                default: return $"bomb{place}";
            }
        }
        #endregion
    }
}
