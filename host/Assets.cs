/*
 * Builds in code every settings object, composition, audio clip, prefab and scene hierarchy that
 * the game loads, and registers each with Engine under the resource path or scene name the game
 * code asks for. Game calls Register before it adds the core object, so these resources are in
 * place first. Compositions only list scene names. Each name is bound to a builder method here,
 * which creates the root objects and wires their behaviours' fields, either directly or through
 * SetField for private ones. Small helpers (Node, Rect, Text, Button, ScreenRoot, Wall, Block)
 * create the nested GameObjects, so each builder reads as a flat list of assignments.
 */
using System;
using System.Reflection;
using Braver.ContentGame;
using Braver.ContentGame.Player;
using Braver.ContentSelectStage;
using Braver.ScreenBoot;
using Braver.ScreenGame;
using Braver.ScreenHeader;
using Braver.ScreenResult;
using Braver.ScreenSelectLevel;
using Braver.ScreenSelectStage;
using Braver.ScreenTop;
using Braver.ScreenTutorial;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Wellano;
using Wellano.Drive;
using Wellano.Furin;
using Wellano.Gnosis;
using Wellano.Mies;
using Wellano.Xeno.Ads;
using Wellano.Xeno.Firebase;

namespace Braver.Host
{
    /// <summary>
    /// What the engine's asset files would hold: settings, compositions, placeholder sprites, silent
    /// clips, prefabs, and one builder a scene.
    /// </summary>
    public static class Assets
    {
        /// <summary>
        /// Layer given to the NormalBullet prefab. Register turns off collisions between this layer
        /// and itself, so two bullets never collide with each other.
        /// </summary>
        public const int BULLET_LAYER = 8;

        /// <summary>Registers every asset and scene with the engine stand-in.</summary>
        public static void Register()
        {
            // The startup prefabs are listed with the Orchestra first, followed by one prefab per
            // service that carries only that service's behaviour component.
            var coreSettings = ScriptableObject.CreateInstance<CoreSettings>();
            coreSettings.prefabStartups = new[]
            {
                OrchestraPrefab(),
                StartupPrefab<FurinBehaviour>("Furin"),
                StartupPrefab<GnosisBehaviour>("Gnosis"),
                StartupPrefab<DriveBehaviour>("Drive"),
                StartupPrefab<AdsBehaviour>("Ads"),
                StartupPrefab<AnalyticsBehaviour>("Analytics"),
            };
            Engine.RegisterResource(CoreDef.PATH_RESOURCES_WELLANO_SETTINGS, coreSettings);

            var curtainSettings = ScriptableObject.CreateInstance<CurtainSettings>();
            // Screen transitions use a black curtain over 0.3 seconds on a straight 0-to-1 curve.
            curtainSettings.duration = 0.3f;
            curtainSettings.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            curtainSettings.colorTransition = Color.black;
            var orchestraSettings = ScriptableObject.CreateInstance<OrchestraSettings>();
            orchestraSettings.spriteSplash = Placeholder("Splash");
            // The portrait reference size matches the 1080x1920 canvases that ScreenRoot builds
            // and the screen size Game passes to Engine.Reset.
            orchestraSettings.referenceResolutionPortrait = new Vector2(1080, 1920);
            orchestraSettings.referenceResolutionLandscape = new Vector2(1920, 1080);
            orchestraSettings.curtainSettings = curtainSettings;
            Engine.RegisterResource(CoreDef.PATH_RESOURCES_ORCHESTRA_SETTINGS, orchestraSettings);
            // Ads settings are registered with their default field values; nothing is set on them.
            Engine.RegisterResource(AdsDef.PATH_RESOURCES_ADS_SETTINGS, ScriptableObject.CreateInstance<AdsSettings>());

            // Each string must match a scene name registered below. Main stacks the game content
            // under the header and every in-game screen, and both selection compositions reuse
            // ContentSelectStage.
            Composition("Boot", "ScreenBoot");
            Composition("Main", "ContentGame", "ScreenHeader", "ScreenTop", "ScreenGame", "ScreenTutorial", "ScreenResult");
            Composition("SelectStage", "ContentSelectStage", "ScreenSelectStage");
            Composition("SelectLevel", "ContentSelectStage", "ScreenSelectLevel");

            // Creates one mono 44.1 kHz clip per Sound value, with no sample data written, under
            // the sounds path plus the enum name. The in-game BGM is 60 seconds long; every other
            // clip is 0.5 seconds, i.e. 0.5 × 44100 = 22050 samples.
            foreach (Sound sound in Enum.GetValues(typeof(Sound)))
            {
                float seconds = sound == Sound.IngameBGM ? 60f : 0.5f;
                Engine.RegisterResource(Wellano.Furin.ULoad.PATH_RESOURCES_SOUNDS + sound, AudioClip.Create(sound.ToString(), (int)(seconds * 44100), 1, 44100, false));
            }

            // The boot screen needs only the bare screen root, so the behaviour reference is
            // discarded.
            Engine.RegisterScene("ScreenBoot", () => ScreenRoot<ScreenBootBehaviour>("ScreenBoot", out _));
            Engine.RegisterScene("ContentGame", BuildContentGame);
            Engine.RegisterScene("ScreenHeader", BuildScreenHeader);
            Engine.RegisterScene("ScreenTop", BuildScreenTop);
            Engine.RegisterScene("ScreenGame", BuildScreenGame);
            Engine.RegisterScene("ScreenTutorial", BuildScreenTutorial);
            Engine.RegisterScene("ScreenResult", BuildScreenResult);
            Engine.RegisterScene("ContentSelectStage", BuildContentSelectStage);
            Engine.RegisterScene("ScreenSelectStage", BuildScreenSelectStage);
            Engine.RegisterScene("ScreenSelectLevel", BuildScreenSelectLevel);
            // Stage scenes are named with the header plus a three-digit number, so stage 7 becomes
            // the header + "007". stageNo is copied inside the loop because a C# for loop shares
            // one variable across iterations; without the copy every lambda would see the final
            // value, NUM_OF_STAGES + 1.
            for (int i = 1; i <= BraverDef.NUM_OF_STAGES; i++)
            {
                int stageNo = i;
                Engine.RegisterScene(BraverDef.STAGE_SCENE_NAME_HEADER + stageNo.ToString("000"), () => BuildStage(stageNo));
            }
            Physics2D.IgnoreLayerCollision(BULLET_LAYER, BULLET_LAYER);
        }

        #region Helpers
        /// <summary>
        /// SetParent with false keeps local values, and the local position is then set explicitly.
        /// With a null parent the object becomes a scene root at (x, y, 0).
        /// </summary>
        private static GameObject Node(string name, Transform parent, float x = 0, float y = 0)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>
        /// Width and height default to 0, which gives a zero-sized rect; ScreenHeader's star rects
        /// are made this way.
        /// </summary>
        private static RectTransform Rect(string name, Transform parent, float width = 0, float height = 0)
        {
            var rect = Node(name, parent).AddComponent<RectTransform>();
            rect.sizeDelta = new Vector2(width, height);
            return rect;
        }

        private static TextMeshProUGUI Text(string name, Transform parent, string text = "")
        {
            // Every label is 600x100 regardless of its text.
            var label = Rect(name, parent, 600, 100).gameObject.AddComponent<TextMeshProUGUI>();
            label.text = text;
            return label;
        }

        private static ButtonEx Button(string name, Transform parent)
        {
            // The Image is added before ButtonEx so the button's graphic sits on the same object.
            // Game.Describe prints that Image's sprite name, and BuildScreenTop uses it as the
            // sound icon.
            var go = Rect(name, parent, 400, 150).gameObject;
            go.AddComponent<Image>();
            return go.AddComponent<ButtonEx>();
        }

        private static Sprite Placeholder(string name)
        {
            // Makes a 1x1 texture with a centred pivot. The name matters because Game.Look prints
            // sprite names to show what a button displays.
            var sprite = Sprite.Create(new Texture2D(1, 1), new UnityEngine.Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }

        private static GameObject EffectPrefab(string name)
        {
            // The particle system is started on the prefab itself, so each copy made from it
            // begins with it playing.
            var prefab = Engine.CreatePrefab(name);
            prefab.AddComponent<ParticleSystem>().Play();
            return prefab;
        }

        /// <summary>Sets a private serialized field, as the editor's inspector would.</summary>
        private static void SetField(object target, string field, object value)
        {
            // Walks from the runtime type up through each base class, because DeclaredOnly makes
            // GetField see only the fields declared on that exact type. The first match wins. If
            // no type declares the field, nothing is set and no error is raised, so a misspelled
            // name fails silently.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var info = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
        }

        private static void Composition(string name, params string[] scenePaths)
        {
            // Registered under the compositions root plus the name. The scene paths keep the order
            // they are given in.
            var composition = ScriptableObject.CreateInstance<Composition>();
            composition.name = name;
            composition.scenePaths = scenePaths;
            Engine.RegisterResource(CoreDef.PATH_RESOURCES_COMPOSITIONS_ROOT + name, composition);
        }

        private static GameObject StartupPrefab<T>(string name) where T : Component
        {
            // The prefab carries only component T, with nothing else configured.
            var prefab = Engine.CreatePrefab(name);
            prefab.AddComponent<T>();
            return prefab;
        }

        /// <summary>A screen's root with Canvas/ViewArea/ViewAreaAdjustHeight/ViewAreaAdjustWidth; returns the innermost.</summary>
        private static Transform ScreenRoot<T>(string name, out T behaviour) where T : Component
        {
            // Builds root → canvas (named after CoreDef's canvas path, which Game.Look uses to
            // find it) → ViewArea with a CanvasGroup → ViewAreaAdjustHeight → ViewAreaAdjustWidth,
            // all 1080x1920, and puts T on the root. Callers hang widgets on the returned
            // innermost transform, so area.parent.parent is ViewArea.
            var root = Node(name, null);
            var canvas = Rect(CoreDef.CANVAS_ROOT_GAMEOBJECT_PATH, root.transform, 1080, 1920);
            canvas.gameObject.AddComponent<Canvas>();
            canvas.gameObject.AddComponent<CanvasScaler>();
            var viewArea = Rect("ViewArea", canvas, 1080, 1920);
            viewArea.gameObject.AddComponent<CanvasGroup>();
            var width = Rect("ViewAreaAdjustWidth", Rect("ViewAreaAdjustHeight", viewArea, 1080, 1920), 1080, 1920);
            behaviour = root.AddComponent<T>();
            return width;
        }

        private static Camera GameCamera(Transform parent)
        {
            // Tagged MainCamera and pulled back to z = -10 so it faces the z = 0 plane where Node
            // places everything.
            var go = Node("GameCamera", parent);
            go.tag = "MainCamera";
            go.transform.localPosition = new Vector3(0, 0, -10);
            return go.AddComponent<Camera>();
        }

        private static Transform Wall(string name, Transform parent, float x, float y, float width, float height)
        {
            // Returns the transform so callers can keep a guardrail's position as well as its
            // collider.
            var wall = Node(name, parent, x, y);
            wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            return wall.transform;
        }
        #endregion

        #region Startups
        private static GameObject OrchestraPrefab()
        {
            // orthographicSize 960 is half the 1920 reference height, so the camera shows the
            // whole portrait canvas vertically.
            var prefab = Engine.CreatePrefab("Orchestra");
            var camera = Node("ScreenCamera", prefab.transform).AddComponent<Camera>();
            camera.orthographicSize = 960;
            var systemRoot = Rect("SystemCanvas", prefab.transform, 1080, 1920);
            var waitingFor = Node("WaitingFor", systemRoot).AddComponent<WaitingFor>();
            // WaitingFor's canvas and text fields are private, so they are filled by reflection;
            // the other objects here expose public fields.
            SetField(waitingFor, "canvas", waitingFor.gameObject.AddComponent<Canvas>());
            SetField(waitingFor, "textWaitingFor", Text("TextWaitingFor", waitingFor.transform));
            var curtain = Node("Curtain", systemRoot).AddComponent<Curtain>();
            curtain.imageCurtain = curtain.gameObject.AddComponent<Image>();
            var behaviour = prefab.AddComponent<OrchestraBehaviour>();
            behaviour.imageSplash = Node("Splash", systemRoot).AddComponent<Image>();
            behaviour.cameraScreen = camera;
            behaviour.rectTransformSystemRoot = systemRoot;
            behaviour.canvasSystemRoot = systemRoot.gameObject.AddComponent<Canvas>();
            behaviour.canvasScalerSystemRoot = systemRoot.gameObject.AddComponent<CanvasScaler>();
            // Game.Click refuses taps while this image or the urgent touch blocker below it is
            // enabled.
            behaviour.imageSystemTouchBlocker = Node("TouchBlocker", systemRoot).AddComponent<Image>();
            behaviour.curtain = curtain;
            behaviour.waitingFor = waitingFor;
            behaviour.transformUrgent = Node("Urgent", systemRoot).transform;
            behaviour.imageUrgentTouchBlocker = Node("UrgentTouchBlocker", systemRoot).AddComponent<Image>();
            return prefab;
        }
        #endregion

        #region Main
        private static void BuildContentGame()
        {
            var root = Node("ContentGame", null);
            // Bullet prefab: tag Bullet, the bullet layer, mass 0.5 and a 0.1 collider radius; it
            // is parented to nothing until the game copies it.
            var bullet = Engine.CreatePrefab("NormalBullet");
            bullet.tag = "Bullet";
            bullet.layer = BULLET_LAYER;
            bullet.AddComponent<SpriteRenderer>();
            bullet.AddComponent<Rigidbody2D>().mass = 0.5f;
            bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
            bullet.AddComponent<NormalBullet>();

            var behaviour = root.AddComponent<ContentGameBehaviour>();
            behaviour.prefabNormalBullet = bullet;
            behaviour.cameraGame = GameCamera(root.transform);
            behaviour.transformBackground = Node("Background", root.transform).transform;
            behaviour.transformBackground.gameObject.AddComponent<SpriteRenderer>().sprite = Placeholder("Background");
            behaviour.transformBulletFolder = Node("Bullets", root.transform).transform;
            // Walls of width 1 centred at x = ±3.65 leave a play area from -3.15 to 3.15.
            // Guardrails of height 1 at y = ±5.1 leave -4.6 to 4.6, and their width of 8.3 spans
            // -4.15 to 4.15, reaching the walls' outer edges.
            Wall("WallLeft", root.transform, -3.65f, 0, 1, 12);
            Wall("WallRight", root.transform, 3.65f, 0, 1, 12);
            behaviour.transformGuardrailTop = Wall("GuardrailTop", root.transform, 0, 5.1f, 8.3f, 1);
            behaviour.transformGuardrailBottom = Wall("GuardrailBottom", root.transform, 0, -5.1f, 8.3f, 1);
        }

        /// <summary>
        /// Stage N: the player with a ring of blocks around it (12 in stage 1, 10 in stage 2); later
        /// stages have rows of blocks of 1 to 3 HP above, rockets of both kinds, bombs and a pierce item.
        /// </summary>
        private static void BuildStage(int stageNo)
        {
            // Index hp − 1 picks the sprite, so these three cover hp 1 to 3.
            var sprites = new[] { Placeholder("Block1"), Placeholder("Block2"), Placeholder("Block3") };
            var effect = EffectPrefab("EffectBreakBlock");

            // The player is a scene root at (0, -1.5), and its muzzle sits 0.5 above it.
            var player = Node("Player", null, 0, -1.5f);
            player.tag = "Player";
            player.AddComponent<SpriteRenderer>().sprite = Placeholder("Player");
            var body = player.AddComponent<Rigidbody2D>();
            player.AddComponent<CircleCollider2D>().radius = 0.3f;
            var muzzle = Node("Muzzle", player.transform, 0, 0.5f);
            var playerBehaviour = player.AddComponent<PlayerBehaviour>();
            playerBehaviour.prefabPlayerDeathEffect = EffectPrefab("EffectPlayerDeath");
            playerBehaviour.transformPlayer = player.transform;
            playerBehaviour.rigidbody2DPlayer = body;
            playerBehaviour.transformMuzzle = muzzle.transform;

            if (stageNo <= 2)
            {
                // Blocks are spaced evenly on a circle around the player. In stage 1 there are 12
                // at 30° steps with radius 1.2, so i = 3 (90°) lands at (0, -0.3). Stage 2 has 10
                // at 36° steps with radius 1.6. The return keeps the row layout out of these
                // stages.
                int ringCount = stageNo == 1 ? 12 : 10;
                float ringRadius = stageNo == 1 ? 1.2f : 1.6f;
                for (int i = 0; i < ringCount; i++)
                {
                    float angle = (float)(2 * Math.PI * i / ringCount);
                    NormalBlock(sprites, effect, (float)Math.Cos(angle) * ringRadius, -1.5f + (float)Math.Sin(angle) * ringRadius, 1);
                }
                return;
            }

            // Block count is min(stageNo + 4, 21), so stage 3 has 7 and stage 17 onward has 21.
            // Column i % 7 runs from x = -2.1 to 2.1 in steps of 0.7, row i / 7 sits at y = 3.5,
            // 3.0 or 2.5, and hp cycles 1, 2, 3. For example, i = 9 gives (-0.7, 3.0) with hp 1.
            for (int i = 0; i < Math.Min(stageNo + 4, 21); i++)
            {
                NormalBlock(sprites, effect, -2.1f + 0.7f * (i % 7), 3.5f - 0.5f * (i / 7), 1 + i % 3);
            }
            // One special block right above the player, where the first shot goes.
            if (stageNo % 5 == 0) Block<BombBlock>("Bomb", 0, 2f).radius = 1.2f;
            else if (stageNo % 4 == 0) Block<RocketBlock>("RocketRow", 0, 2f).category = RocketCategory.Row;
            else if (stageNo % 3 == 0) Block<RocketBlock>("RocketColumn", 0, 2f).category = RocketCategory.Column;
            // The special-block tests above run in the order 5, 4, 3, so stage 20 gets a bomb and
            // stage 12 a row rocket. Separately, every even stage adds a pierce item at (1.4, 0.5)
            // whose collider is a trigger: it reports overlaps without blocking bodies.
            if (stageNo % 2 == 0)
            {
                var item = Node("PierceBulletItem", null, 1.4f, 0.5f);
                item.AddComponent<SpriteRenderer>().sprite = Placeholder("PierceBulletItem");
                var trigger = item.AddComponent<CircleCollider2D>();
                trigger.isTrigger = true;
                trigger.radius = 0.2f;
                item.AddComponent<PierceBulletItem>();
            }
        }

        private static T Block<T>(string name, float x, float y) where T : Block
        {
            // Every block is a root tagged Block with a 0.6x0.3 box and a sprite named after the
            // block. NormalBlock then replaces that sprite.
            var block = Node(name, null, x, y);
            block.tag = "Block";
            block.AddComponent<SpriteRenderer>().sprite = Placeholder(name);
            block.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.3f);
            return block.AddComponent<T>();
        }

        private static void NormalBlock(Sprite[] sprites, GameObject effect, float x, float y, int hp)
        {
            // hp must be 1 to 3, because it indexes the three-sprite array. The block also keeps
            // the whole array, so it can show a different sprite for another hp.
            var block = Block<NormalBlock>("NormalBlock", x, y);
            block.GetComponent<SpriteRenderer>().sprite = sprites[hp - 1];
            block.sprites = sprites;
            block.hp = hp;
            block.prefabEffectBreakBlock = effect;
        }

        private static void BuildScreenHeader()
        {
            // area is ViewAreaAdjustWidth, so two parents up is ViewArea, which holds the
            // CanvasGroup.
            var area = ScreenRoot<ScreenHeaderBehaviour>("ScreenHeader", out var behaviour);
            behaviour.buttonHome = Button("ButtonHome", area);
            behaviour.buttonBack = Button("ButtonBack", area);
            behaviour.canvasGroupViewArea = area.parent.parent.GetComponent<CanvasGroup>();
            behaviour.goTotalScoreSet = Node("TotalScoreSet", area);
            behaviour.textTotalScore = Text("TextTotalScore", behaviour.goTotalScoreSet.transform);
            behaviour.goTimeSet = Node("TimeSet", area);
            behaviour.textTime = Text("TextTime", behaviour.goTimeSet.transform);
            behaviour.goStarSet = Node("StarSet", area);
            // The stars are RectTransforms named Star…, which is what Game.Look counts when it
            // prints a stars line for StarSet.
            behaviour.goStars = new[] { Rect("Star1", behaviour.goStarSet.transform).gameObject, Rect("Star2", behaviour.goStarSet.transform).gameObject, Rect("Star3", behaviour.goStarSet.transform).gameObject };
            behaviour.goLevelSet = Node("LevelSet", area);
            behaviour.textLevel = Text("TextLevel", behaviour.goLevelSet.transform);
            behaviour.textTutorial = Text("TextTutorial", area);
            behaviour.textStageNo = Text("TextStageNo", area);
        }

        private static void BuildScreenTop()
        {
            var area = ScreenRoot<ScreenTopBehaviour>("ScreenTop", out var behaviour);
            behaviour.buttonStart = Button("ButtonStart", area);
            behaviour.textStart = Text("TextStart", behaviour.buttonStart.transform, "TAP TO START");
            behaviour.buttonLevel = Button("ButtonLevel", area);
            behaviour.buttonSound = Button("ButtonSound", area);
            // The sound button's own Image shows the state. spriteSounds lists off first and on
            // second.
            behaviour.imageSound = behaviour.buttonSound.GetComponent<Image>();
            behaviour.spriteSounds = new[] { Placeholder("SoundOff"), Placeholder("SoundOn") };
        }

        private static void BuildScreenGame()
        {
            // ScreenGame's behaviour is not wired here. Only its debug sliders and labels are
            // built, and Game.Slide finds the sliders by these names.
            var area = ScreenRoot<ScreenGameBehaviour>("ScreenGame", out _);
            var debug = Node("Debug", area).AddComponent<ScreenGameDebug>();
            debug.sliderShootIntervalTime = Node("SliderShootIntervalTime", debug.transform).AddComponent<Slider>();
            debug.textShootIntervalTime = Text("TextShootIntervalTime", debug.transform);
            debug.sliderBulletForce = Node("SliderBulletForce", debug.transform).AddComponent<Slider>();
            debug.textBulletForce = Text("TextBulletForce", debug.transform);
            debug.sliderDegreesPerSecondOfMuzzle = Node("SliderDegreesPerSecondOfMuzzle", debug.transform).AddComponent<Slider>();
            debug.textDegreesPerSecondOfMuzzle = Text("TextDegreesPerSecondOfMuzzle", debug.transform);
        }

        private static void BuildScreenTutorial()
        {
            var area = ScreenRoot<ScreenTutorialBehaviour>("ScreenTutorial", out var behaviour);
            behaviour.imageHollow = Rect("ImageHollow", area, 1080, 1920).gameObject.AddComponent<Image>();
            // Full-screen image whose material is built from a shader looked up by name.
            behaviour.imageHollow.material = new Material(Shader.Find("UI/Hollow"));
            behaviour.buttonNext = Button("ButtonNext", area);
            behaviour.textDescription = Text("TextDescription", area);
        }

        private static void BuildScreenResult()
        {
            var area = ScreenRoot<ScreenResultBehaviour>("ScreenResult", out var behaviour);
            behaviour.textLevel = Text("TextLevel", area);
            behaviour.rectTransformImageMaskStar = Rect("ImageMaskStar", area, 600, 500);
            // The three star slots share index i between the rect and particle arrays. Their names
            // start with "Star" and they are RectTransforms, so Game.Look reports them under
            // ImageMaskStar, counting as lit those with scale x above 0.5.
            behaviour.rectTransformStarInners = new RectTransform[3];
            behaviour.particleSystemStarInners = new ParticleSystem[3];
            for (int i = 0; i < 3; i++)
            {
                behaviour.rectTransformStarInners[i] = Rect("StarInner" + (i + 1), behaviour.rectTransformImageMaskStar, 150, 150);
                behaviour.particleSystemStarInners[i] = behaviour.rectTransformStarInners[i].gameObject.AddComponent<ParticleSystem>();
            }
            behaviour.particleSystemConfettiSpray = new[] { Node("ConfettiLeft", area).AddComponent<ParticleSystem>(), Node("ConfettiRight", area).AddComponent<ParticleSystem>() };
            behaviour.rectTransformImageCompleted = Rect("ImageCompleted", area, 600, 200);
            behaviour.buttonNextLevel = Button("ButtonNextLevel", area);
            behaviour.rectTransformButtonNextLevel = behaviour.buttonNextLevel.GetComponent<RectTransform>();
            behaviour.buttonRetry = Button("ButtonRetry", area);
            behaviour.rectTransformButtonRetry = behaviour.buttonRetry.GetComponent<RectTransform>();
        }
        #endregion

        #region Select
        private static void BuildContentSelectStage()
        {
            // Unlike ContentGame, the guardrails here are bare nodes at y = ±5.1 with no
            // colliders, and there are no walls or bullet prefab.
            var root = Node("ContentSelectStage", null);
            var behaviour = root.AddComponent<ContentSelectStageBehaviour>();
            behaviour.cameraGame = GameCamera(root.transform);
            behaviour.transformBackground = Node("Background", root.transform).transform;
            behaviour.transformGuardrailTop = Node("GuardrailTop", root.transform, 0, 5.1f).transform;
            behaviour.transformGuardrailBottom = Node("GuardrailBottom", root.transform, 0, -5.1f).transform;
        }

        private static void BuildScreenSelectStage()
        {
            var area = ScreenRoot<ScreenSelectStageBehaviour>("ScreenSelectStage", out var behaviour);
            behaviour.buttonBack = Button("ButtonBack", area);
            // Content starts with zero height.
            behaviour.rectTransformContent = Rect("Content", area, 1080, 0);

            var prefab = Engine.CreatePrefab("StageItem");
            prefab.AddComponent<RectTransform>().sizeDelta = new Vector2(800, 120);
            var item = prefab.AddComponent<StageItem>();
            item.goLockSet = Node("LockSet", prefab.transform);
            // StageItem's stars are plain nodes, not RectTransforms, so Game.Look's star count
            // skips them. Game.Describe reports them through the item's fields instead.
            item.goStars = new[] { Node("Star1", prefab.transform), Node("Star2", prefab.transform), Node("Star3", prefab.transform) };
            item.textStageNo = Text("TextStageNo", prefab.transform);
            item.buttonDecide = Button("ButtonDecide", prefab.transform);
            behaviour.prefabStageItem = prefab;
        }

        private static void BuildScreenSelectLevel()
        {
            var area = ScreenRoot<ScreenSelectLevelBehaviour>("ScreenSelectLevel", out var behaviour);
            behaviour.rectTransformContent = Rect("Content", area, 1080, 0);

            var prefab = Engine.CreatePrefab("LevelItem");
            // Each level item is an 800x200 rect whose only wired field is its decide button.
            prefab.AddComponent<RectTransform>().sizeDelta = new Vector2(800, 200);
            prefab.AddComponent<LevelItem>().buttonDecide = Button("ButtonDecide", prefab.transform);
            behaviour.prefabLevelItem = prefab;
        }
        #endregion
    }
}
