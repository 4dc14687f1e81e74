using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Wellano.Aegis;

namespace Wellano
{
    /// <summary>
    /// コアシステム全体を制御するクラスです.
    /// </summary>
    [ExecutionOrder(-10000)]
    public class CoreBehaviour : SingletonBehaviour<CoreBehaviour>
    {
        /// <summary> ドメインのマップ辞書 </summary>
        private Dictionary<Type, ISemiSingletonDomain> domainDict = new Dictionary<Type, ISemiSingletonDomain>();
        /// <summary> 機能のマップ辞書 </summary>
        private Dictionary<Type, IAddOn> addOnDict = new Dictionary<Type, IAddOn>();

        /// <summary> コーチンの実行対象 </summary>
        private MonoBehaviour behaviourWellano = null;

        /// <summary> Wellano Framework </summary>
        private CoreSettings coreSettings = null;
        /// <summary> Transform情報 </summary>
        private Transform transformWellano = null;

        /// <summary> オブジェクトプール用の管理オブジェクトのTransform </summary>
        [SerializeField] private Transform transformObjectPool = null;

        /// <summary>
        /// 初回オブジェクト生成後にオブジェクト生成前に呼び出されます.
        /// シングルトンインターフェースです.
        /// </summary> 
        /// <remarks>
        /// オブジェクトはまだ状態が変動する前であるため, 呼ばれるのが一番初めとなります.<br />
        /// シーンおよびオブジェクトの状態に依存するパラメータなどを計上する場合はStartの方が向いています.
        /// </remarks>
        protected override void AwakeInternal()
        {
            Application.targetFrameRate = 60;
            // This turns off all output through Debug.unityLogger, including Deb's, even when its
            // log symbols are defined.
            Debug.unityLogger.logEnabled = false;

            // ドメイン格納用の辞書を初期化設定
            domainDict = new Dictionary<Type, ISemiSingletonDomain>();

            behaviourWellano = this;
            transformWellano = transform;

            // Loaded from Settings/CoreSettings in a Resources folder; if absent this stays null
            // and StartInternal throws.
            coreSettings = Resources.Load<CoreSettings>(CoreDef.PATH_RESOURCES_WELLANO_SETTINGS);
            {
                // 初回起動日を登録
                string KEY = CoreDef.PP_KEY_FIRST_OPEN_DATE;
                // The date is written only on the very first launch and never updated.
                if (!PlayerPrefs.HasKey(KEY))
                {
                    DateTime date = DateTime.UtcNow;
                    // ToString uses the current culture's format, so anything parsing this value
                    // must use the same culture.
                    PlayerPrefs.SetString(KEY, date.ToString());
                }

                // アプリ起動回数を取得, あるいは格納
                string KEY_OPEN_COUNT = CoreDef.PP_KEY_APPLICATION_OPEN_COUNT;
                if (PlayerPrefs.HasKey(KEY_OPEN_COUNT))
                {
                    // Gives 1 on the first launch, 2 on the second, and so on; the add is
                    // unchecked, so at int.MaxValue it wraps to a negative number.
                    int count = PlayerPrefs.GetInt(KEY_OPEN_COUNT) + 1;
                    PlayerPrefs.SetInt(KEY_OPEN_COUNT, count);
                }
                else
                {
                    PlayerPrefs.SetInt(KEY_OPEN_COUNT, 1);
                }

                // Writes to disk now instead of waiting for a normal quit, so the count survives a
                // crash.
                PlayerPrefs.Save();
            }
        }
        /// <summary>
        /// ウォームアップ処理を行います.
        /// シングルトンインターフェースです.
        /// </summary>
        /// <returns> 終了までのコルーチン情報 </returns>
        /// <remarks>
        /// 呼ばれるのは初めてのみです.
        /// </remarks>
        protected override IEnumerator WarmUp()
        {
            yield break;
        }
        /// <summary>
        /// スタートドメインです.
        /// 最初にPrefabを読み込んで実行を行います.
        /// </summary>
        protected override void StartInternal()
        {
            var prefabStartups = coreSettings.prefabStartups;

            foreach (var prefabStartup in prefabStartups)
            {
                // Instances are created in array order as children of this object, so they share
                // its lifetime.
                Instantiate(prefabStartup, transformWellano);
            }
        }
        /// <summary>
        /// オブジェクトの破壊前に呼び出されます.
        /// シングルトンインターフェースです.
        /// </summary>
        protected override void OnDestroyInternal()
        {

        }
        /// <summary>
        /// ドメインを登録します.
        /// </summary>
        /// <param name="domain"> 登録するドメイン </param>
        public void RegisterDomain(ISemiSingletonDomain domain)
        {
            var keys = domain.Keys;

            for (int i = 0; i < keys.Count; i++)
            {
                // The first domain registered for a key keeps it; later domains listing the same
                // key are not mapped for that key, and no error is raised.
                if (!Has(keys[i]))
                {
                    domainDict.Add(keys[i], domain);
                }
            }
        }

        /// <summary>
        /// ドメインクラスを取得します.
        /// </summary>
        /// <typeparam name="T"> ドメインクラスの型 </typeparam>
        /// <returns> ドメインクラスのインスタンス </returns>
        public T GetDomain<T>() where T : ISemiSingletonDomain
        {
            return (T)SearchDomain(typeof(T));
        }
        /// <summary>
        /// 指定のドメインを解体します.
        /// </summary>
        /// <typeparam name="T"> 指定のドメイン </typeparam>
        public void RemoveDomain<T>() where T : ISemiSingletonDomain
        {
            var domain = SearchDomain(typeof(T));
            // Throws NullReferenceException when no domain is registered for T.
            RemoveDomain(domain);
        }
        /// <summary>
        /// 指定のドメインを解体します.
        /// </summary>
        /// <param name="domain"> 指定のドメイン </param>
        private void RemoveDomain(ISemiSingletonDomain domain)
        {
            var keys = domain.Keys;
            for (int i = 0; i < keys.Count; i++)
            {
                // Keys that RegisterDomain left mapped to a different domain stay with it.
                if (SearchDomain(keys[i]) == domain)
                {
                    domainDict.Remove(keys[i]);
                }
            }
        }
        /// <summary>
        /// ドメインのインスタンスを検索します.
        /// </summary>
        /// <param name="type"> ドメインの型 </param>
        /// <returns>
        /// 一致するドメインのインスタンス,
        /// 存在しない場合はNULLを返します.
        /// </returns>
        private ISemiSingletonDomain SearchDomain(Type type)
        {
            ISemiSingletonDomain domain = null;

            if (domainDict.TryGetValue(type, out domain))
            {
                return domain;
            }

            return null;
        }


        /// <summary>
        /// 包括しているドメインのゲット処理を実行します.
        /// </summary>
        /// <typeparam typeparam name="T"> 特定のドメインのインターフェース </typeparam>
        public T Get<T>() where T : class, ISemiSingletonPass
        {
            // Returns null when nothing is registered, and throws InvalidCastException when the
            // mapped domain does not implement T.
            return (T)SearchDomain(typeof(T));
        }
        /// <summary>
        /// 包括しているドメインの存在を検出を実行します.
        /// </summary>
        /// <typeparam typeparam name="T"> 特定のドメインのインターフェース </typeparam>
        public bool Has<T>() where T : class, ISemiSingletonPass
        {
            return Has(typeof(T));
        }
        /// <summary>
        /// 包括しているドメインの存在を検出を実行します.
        /// </summary>
        /// <param name="type"> ドメインの型 </param>
        public bool Has(Type type)
        {
            return domainDict.ContainsKey(type);
        }
        /// <summary>
        /// 包括しているドメインの状態が変更されるまで待機を実行します.
        /// </summary>
        public CustomYieldInstruction Wait<T>(BehaviourState behaviourState) where T : class, ISemiSingletonPass
        {
            Type type = typeof(T);
            // Wait and WaitOver differ only in which IUnitBehaviour check they use; both poll
            // every frame and keep waiting while the domain is unregistered.
            return new WaitUntil(() =>
            {
                ISemiSingletonDomain domain = SearchDomain(type);
                return domain != null && domain.IUnitBehaviour.IsBehaviourState(behaviourState);
            });
        }
        /// <summary>
        /// 包括しているドメインの状態が変更されるまで待機を実行します.
        /// </summary>
        public CustomYieldInstruction WaitOver<T>(BehaviourState behaviourState) where T : class, ISemiSingletonPass
        {
            Type type = typeof(T);
            return new WaitUntil(() =>
            {
                ISemiSingletonDomain domain = SearchDomain(type);
                return domain != null && domain.IUnitBehaviour.FulfillBehaviourState(behaviourState); 
            });
        }

        /// <summary>
        /// 機能追加を行います.
        /// </summary> 
        /// <typeparam typeparam name="TA"> 追加する機能 </typeparam> 
        /// <param name="generator"> 機能を生成するメソッド </param>
        public void AddAddOn<TA>(Func<TA> generator) where TA : IAddOn
        {
            Type key = typeof(TA);

            // Checked before the generator runs, so a duplicate never creates an instance.
            if (addOnDict.ContainsKey(key))
            {
                throw new InvalidOperationException(string.Concat("[", key.Name, "] は既に存在します."));
            }

            var addOn = generator.Invoke();
            // Enter runs before the add-on is stored; if it throws, nothing is registered.
            addOn.Enter();
            addOnDict.Add(key, addOn);
        }
        /// <summary>
        /// 機能の取得を行います.
        /// </summary> 
        /// <typeparam typeparam name="TA"> 機能の型 </typeparam> 
        public TA GetAddOn<TA>() where TA : IAddOn
        {
            Type key = typeof(TA);

            if (addOnDict.ContainsKey(key))
            {
                return (TA)addOnDict[key];
            }

            throw new InvalidOperationException(string.Concat("[", key.Name, "] が登録されていません."));
        }
        /// <summary>
        /// 包括している機能を判定します.
        /// </summary>
        /// <typeparam name="TA"> 機能の型 </typeparam>
        public bool HasAddOn<TA>() where TA : IAddOn
        {
            Type key = typeof(TA);
            return addOnDict.ContainsKey(key);
        }
        /// <summary>
        /// 包括している機能を除去を行います.
        /// </summary>
        /// <typeparam name="TA"> 機能の型 </typeparam>
        public bool RemoveAddOn<TA>() where TA : IAddOn
        {
            Type key = typeof(TA);
            // Throws KeyNotFoundException for an unregistered type; Exit runs first, so if it
            // throws the add-on stays registered.
            addOnDict[key].Exit();
            return addOnDict.Remove(key);
        }

        /// <summary>
        /// コルーチンを作成します.
        /// </summary>
        /// <param name="creator"> コルーチンを生成 </param>
        /// <returns> 生成したコルーチン </returns>
        public CoroutineEx CreateCoroutineEx(Func<IEnumerator> creator)
        {
            // Coroutines run on this object, so they stop if it is destroyed or its GameObject is
            // deactivated.
            var coroutine = new CoroutineEx(creator, behaviourWellano);
            return coroutine;
        }
        /// <summary>
        /// オブジェクトプールを作成します.
        /// </summary>
        /// <param name="template"> テンプレートにするオブジェクト </param>
        /// <param name="poolSize"> オブジェクトプールのサイズ </param>
        /// <param name="autoResize"> 自動的にプールオブジェクトを増やす </param>
        /// <returns> 作成したオブジェクトプールのインスタンス </returns>
        public ObjectPool CreateObjectPool(GameObject template, int poolSize, bool autoResize)
        {
            // For a template named "Enemy" the container is "EnemyPool".
            GameObject gameObjectPool = new GameObject(template.name + "Pool");
            // With transformObjectPool unassigned the container stays at the scene root; setting
            // parent keeps its world position.
            gameObjectPool.transform.parent = transformObjectPool;

            var pool = new ObjectPool(gameObjectPool, template, poolSize, autoResize);
            return pool;
        }
    }
}
