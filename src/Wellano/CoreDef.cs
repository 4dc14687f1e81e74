/*
 * Collects the framework's constant names: Resources paths and editor menu names for each settings
 * asset, Canvas hierarchy paths, error messages and PlayerPrefs keys. Paths are built by
 * concatenation, so PATH_RESOURCES_WELLANO_SETTINGS is "Settings/" + "CoreSettings" =
 * "Settings/CoreSettings". CoreBehaviour hands that path to Resources.Load at startup.
 * MENU_NAME_WELLANO_SETTINGS goes into the CreateAssetMenu attribute on CoreSettings, and
 * attribute arguments accept only compile-time constants. The two PlayerPrefs keys are static
 * readonly instead of const because Hash.ComputeMD5 computes them when the class is initialized.
 * CoreBehaviour stores the first-open date and the open count under them.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// フレームワークの定数情報です.
    /// </summary>
    public static class CoreDef
    {
        /// <summary> 設定関連のルートパス </summary>
        public const string PATH_RESOURCES_SETTINGS_ROOT                = "Settings/";

        /// <summary> メニューネームのルート </summary>
        public const string MENU_NAME_ROOT                              = "Wellano Framework/";
        /// <summary> 設定情報のルートメニューネーム </summary>
        public const string MENU_NAME_SETTINGS_ROOT                     = "Wellano Framework/Settings/";

        /// <summary> 取り扱うファイル名 </summary>
        public const string FILE_NAME_WELLANO_SETTINGS                = "CoreSettings";
        /// <summary> Resourcesのフォルダパス</summary>
        public const string PATH_RESOURCES_WELLANO_SETTINGS           = PATH_RESOURCES_SETTINGS_ROOT + FILE_NAME_WELLANO_SETTINGS;
        /// <summary> メニューネーム </summary>
        public const string MENU_NAME_WELLANO_SETTINGS                = MENU_NAME_SETTINGS_ROOT + FILE_NAME_WELLANO_SETTINGS;
        /// <summary> 取り扱うファイル名 </summary>
        public const string FILE_NAME_ORCHESTRA_SETTINGS                = "OrchestraSettings";
        /// <summary> Resourcesのフォルダパス</summary>
        public const string PATH_RESOURCES_ORCHESTRA_SETTINGS           = PATH_RESOURCES_SETTINGS_ROOT + FILE_NAME_ORCHESTRA_SETTINGS;
        /// <summary> メニューネーム </summary>
        public const string MENU_NAME_ORCHESTRA_SETTINGS                = MENU_NAME_SETTINGS_ROOT + FILE_NAME_ORCHESTRA_SETTINGS;
        /// <summary> 取り扱うファイル名 </summary>
        public const string FILE_NAME_CURTAIN_SETTINGS                  = "CurtainSettings";
        /// <summary> Resourcesのフォルダパス</summary>
        public const string PATH_RESOURCES_CURTAIN_SETTINGS             = PATH_RESOURCES_SETTINGS_ROOT + FILE_NAME_CURTAIN_SETTINGS;
        /// <summary> メニューネーム </summary>
        public const string MENU_NAME_CURTAIN_SETTINGS                  = MENU_NAME_SETTINGS_ROOT + FILE_NAME_CURTAIN_SETTINGS;
        /// <summary> 取り扱うファイル名 </summary>
        public const string FILE_NAME_SCREEN_SETTINGS                   = "ScreenSettings";
        /// <summary> Resourcesのフォルダパス</summary>
        public const string PATH_RESOURCES_SCREEN_SETTINGS              = PATH_RESOURCES_SETTINGS_ROOT + FILE_NAME_SCREEN_SETTINGS;
        /// <summary> メニューネーム </summary>
        public const string MENU_NAME_SCREEN_SETTINGS                   = MENU_NAME_SETTINGS_ROOT + FILE_NAME_SCREEN_SETTINGS;

        /// <summary> 取り扱うファイル名 </summary>
        public const string FILE_NAME_COMPOSITION                       = "Composition";
        /// <summary> シーンネームのルート </summary>
        public const string PATH_RESOURCES_COMPOSITIONS_ROOT            = "Compositions/";
        /// <summary> メニューネーム </summary>
        public const string MENU_NAME_COMPOSITION                       = MENU_NAME_ROOT + "Compositions/" + FILE_NAME_COMPOSITION;

        /// <summary> Bootシーンのネーム </summary>
        public const string FIRST_COMPOSITION_NAME                      = "Boot";



        // 必要最小のオブジェクトの個数 (Canvasが必要)
        public const int ROOT_OBJECT_LIMITED_NUM                    = 1;
        // 向き制御のイベント優先度 (CameraApertureが100で動くので, 入力制御はそれより後に動かす必要がある)
        public const int ORIENTATION_CHANGED_EVENT_PRIORITY         = 100;
        // キャンバスを持つオブジェクトのパス
        public const string CANVAS_ROOT_GAMEOBJECT_PATH             = "Canvas";
        // ビューエリアを持つオブジェクトのパス
        public const string VIEW_AREA_GAMEOBJECT_PATH               = "Canvas/ViewArea";
        // ビュー高さを持つオブジェクトのパス
        public const string VIEW_AREA_HEIGHT_GAMEOBJECT_PATH        = "Canvas/ViewArea/ViewAreaAdjustHeight";
        // ビュー幅を持つオブジェクトのパス
        public const string VIEW_AREA_WIDTH_GAMEOBJECT_PATH         = "Canvas/ViewArea/ViewAreaAdjustHeight/ViewAreaAdjustWidth";

        /// <summary> コアシーンが見つからないエラー </summary>
        public const string ERROR_CORE_SCENE_NOT_EXIST              = "コアシーンが存在しません.";
        /// <summary> 標準のゲームオブジェクトが見つからないエラー </summary>
        public const string ERROR_DEFAULT_OBJECTS_NOT_FOUND         = "標準で必要なゲームオブジェクトが存在しません.";
        /// <summary>
        /// Carries no number of its own; the limit it reports is ROOT_OBJECT_LIMITED_NUM above, one
        /// root object, so changing the limit means changing that constant only.
        /// </summary>
        public const string ERROR_ROOT_OBJECT_EXCEEDS_LIMIT         = "ルートオブジェクトが上限を超えています.";

        /// <summary>
        /// The literal is a float, so the double is set from its widened value, about
        /// 1.7799999713897705, not exactly 1.78, and any ratio compared against it meets that
        /// value. For scale, 1920 / 1080 is about 1.7778, which falls below it.
        /// </summary>
        public const double OVER_FULL_HD_SCREEN_RATIO               = 1.78f;

        /// <summary>
        /// アクセスインターフェースのインスタンスを取得します.
        /// </summary>
        public static readonly Type BASE_ACCESS_INTERFACE_TYPE      = typeof(ISemiSingletonPass);

        /// <summary> 初回オープン日を保存するPlayerPrefsのキー名 </summary>
        public static readonly string PP_KEY_FIRST_OPEN_DATE = Wellano.Aegis.Hash.ComputeMD5("first_open_date");
        /// <summary> アプリケーションオープン回数を保存するPlayerPrefsのキー名 </summary>
        public static readonly string PP_KEY_APPLICATION_OPEN_COUNT = Wellano.Aegis.Hash.ComputeMD5("application_open_count");
    }
}
