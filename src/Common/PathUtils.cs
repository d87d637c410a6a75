/*
 * Builds the file-system and Unity resource paths the game loads from, converts between their
 * different forms, and wraps recursive directory work. Fixed folder names are constants. Values
 * that depend on the runtime (data path, persistent data path, app version) are static fields set
 * once during type initialization. Most asset locations are getters that join a base constant with
 * a tail through CombinePath on every read. CombinePath is the joiner nearly everything goes
 * through: it turns backslashes into forward slashes and in the usual case puts one slash between
 * parts. The conversion methods move between Assets-relative, Resources-relative, prefab-key,
 * patch-key and download-archive forms, and the first use of the class creates the archive folder
 * under the persistent data path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace com.bribevex.Common
{
    // 路径管理类
    public static class PathUtils
    {
        #region 路径

        // -------------------------------------- 根路径 --------------------------------------

        // ----- 工程根目录 -----

        // Shell目录使用以下路径 ../../  
        // 非Shell目录使用以下路径  ../

        public static string RootPath
        {
            // Climbs from the Assets folder to the project root: two levels when the data path
            // contains Shell, otherwise one. The .. segments are kept as literal text and left for
            // the OS to resolve, so a data path of /w/Proj/Assets gives /w/Proj/Assets/../ and
            // /w/ProjShell/Assets gives /w/ProjShell/Assets/../../. The value is rebuilt on each
            // read but can only change if AssetsPath does, and AssetsPath is fixed at type
            // initialization.
            get
            {
                // Contains is an ordinal, case-sensitive substring test over the whole absolute
                // data path, so Shell anywhere in a parent folder's name switches to the two-level
                // climb, not just a folder named exactly Shell; shell in lower case does not.
                if (AssetsPath.Contains("Shell"))
                {
                    return CombinePath(AssetsPath, "../../");
                }
                return CombinePath(AssetsPath, "../");
            }
        }

        // 打包工具配置文件
        public static string BuildPackageDataFilePath
        {
            get
            {
                // RootPath already ends in a slash, so CombinePath adds none before the tail; with
                // the one-level root this yields <data>/../BuildTools/Tools/BuildPackageData.json,
                // which the OS resolves to a BuildTools folder beside Assets.
                return CombinePath(RootPath, "BuildTools/Tools/BuildPackageData.json");
            }
        }

        // ----- 持久化根目录 -----

        // 持久化保存目录
        public static readonly string PersistentDataPath = UnityEngine.Application.persistentDataPath;

        // 持久化临时目录
        public static readonly string TempPath = CombinePath(PersistentDataPath, "temp");

        /// <summary>
        /// Like TempPath and SharePath, this is joined from PersistentDataPath by a static field
        /// initializer. Such initializers run in declaration order before the static constructor
        /// body, so PersistentDataPath is already set when they run. CombinePath with two parts
        /// adds no trailing slash, so the result is &lt;persistent&gt;/GameRecord.
        /// </summary>
        public static readonly string GameRecordPath = CombinePath(PersistentDataPath, "GameRecord");

        // 分享目录
        public static readonly string SharePath = CombinePath(PersistentDataPath, "Share");

        // ----- 资源根目录-----

        // 场景内容根目录
        public static readonly string AssetsPath = UnityEngine.Application.dataPath;

        // 流媒体内容根目录
        public static readonly string StreamingAssetsPath = UnityEngine.Application.dataPath + "!assets";
        /// <summary>
        /// Unlike StreamingAssetsPath just above, which appends !assets straight onto the data path
        /// with no separator, this value ends in the platform directory separator.
        /// GetStreamingAssetsBundlePath uses it as a prefix test and cuts exactly its length off,
        /// so for &lt;streaming&gt;/cfg/a.json the remainder is cfg/a.json.
        /// </summary>
        public static readonly string StreamingAssetsWWWPath = UnityEngine.Application.streamingAssetsPath + Path.DirectorySeparatorChar;

        // ------------ 资源目录-----------

        // 资源文件夹名
        public const string AssetsName = "Assets";
        /// <summary>
        /// These two names are used only inside this class: ResourcesName rebuilds the absolute
        /// Resources folder in GetFullPathFromResourcePath and GetResourcePathFromFullPath, and
        /// StreamingAssetsName rebuilds the Assets/StreamingAssets prefix in
        /// GetStreamingAssetsBundlePath.
        /// </summary>
        private const string ResourcesName = "Resources";
        private const string StreamingAssetsName = "StreamingAssets";

        // Assets资源路径
        public const string ResourcesAssetPath = "Assets/Resources";
        /// <summary>
        /// ResourcesAssetPath is the prefix that GetResourcePathFromAssetPath and
        /// GetResourcePathFromAssetPathWithExtension test with StartsWith and cut off. It has no
        /// trailing slash, so those methods TrimStart the '/' that is left. Public const values are
        /// copied into every compiled caller, so editing one of these strings also means rebuilding
        /// the assemblies that read it.
        /// </summary>
        public const string ScenesAssetPath = "Assets/Scenes";

        // Bytes目录
        public const string BytesResourcePath = "Bytes";
        // Configs目录
        public const string ConfigsResourcePath = "Configs";
        // Audios目录
        public const string AudiosResourcePath = "Audios";
        // Database目录
        public const string DatabasesResourcePath = "Databases";

        // Prefabs目录
        public const string PrefabsResourcePath = "Prefabs";
        /// <summary>
        /// Each Prefabs/... constant is a Resources-relative folder under PrefabsResourcePath.
        /// GetPrefabPathFromResourcePath strips the leading Prefabs segment, so
        /// Prefabs/Lights/UI3DLight becomes the key Lights/UI3DLight.
        /// </summary>
        public const string PrefabsLightsResourcePath = "Prefabs/Lights";
        public const string PrefabsCamerasResourcePath = "Prefabs/Cameras";
        /// <summary>
        /// IsUIPrefabPath searches for the substring Prefabs/UIEffects, which this Prefabs/Effects
        /// value does not contain, so ordinary effect prefabs count as non-UI while UI effect
        /// prefabs count as UI.
        /// </summary>
        public const string PrefabsEffectsResourcePath = "Prefabs/Effects";
        public const string PrefabsUIEffectsResourcePath = "Prefabs/UIEffects";
        public const string PrefabsScenesResourcePath = "Prefabs/Scenes";
        /// <summary>
        /// Nested under Prefabs/Scenes rather than Prefabs/UIs, so any path built on it is not a UI
        /// prefab to IsUIPrefabPath. The same holds for the tank roles folder below it.
        /// </summary>
        public const string PrefabsJiaoFeiResourcePath = "Prefabs/Scenes/JiaoFei";
        public const string PrefabsRolesTankResourcePath = "Prefabs/Roles/Tank";
        /// <summary>
        /// This value and PrefabsUIEffectsResourcePath are the two substrings IsUIPrefabPath looks
        /// for. Most paths in the UI-prefab region are built on this value, so renaming the folder
        /// changes both where those prefabs are loaded from and how IsUIPrefabPath classifies them.
        /// </summary>
        public const string PrefabsUIsResourcePath = "Prefabs/UIs";
        /// <summary>
        /// Widgets nests under Prefabs/UIs, so anything built on it, such as the BuiltIn and
        /// Function widget paths, also makes IsUIPrefabPath return true.
        /// </summary>
        public const string PrefabsUIsWidgetsResourcePath = "Prefabs/UIs/Widgets";

        // Sprites目录
        public const string UISpritesResourcePath = "UI/Atlases";
        // Skins目录
        public const string UISkinsResourcePath = "UI/Skins";
        // Materials目录
        public const string UIMaterialsResourcePath = "UI/Materials";
        // Textures目录
        public const string UITexturesResourcePath = "UI/Textures";

        /// <summary>
        /// This Resources-relative folder sits outside Prefabs. For the animation paths built on it
        /// below, GetPrefabPathFromResourcePath returns an empty key and IsUIPrefabPath returns
        /// false.
        /// </summary>
        public const string EffectUIAnimationsNonReferencesPath = "EffectsUI/Animations/NonReferences";
      
        // Models目录
        public const string ModelsResourcePath = "Models";
        // 粒子特效动态加载贴图目录
        public const string EffectsTexturesResourcePath = "Effects/Textures";

        // Spine
        public const string SpineResourcePath = "Spine";
        // 用于UI粒子特效中间贴图Texture
        public const string EffectsUIsTexturesResourcePath = "EffectsUI/Textures";
        // 用于UI粒子特效中间材质球Mat
        public const string EffectsUIsMaterialsResourcePath = "EffectsUI/Materials";


        // -------------- 坦克预设目录------------------
        public const string TankTextureResourcePath = "Models/Roles/Tanks/Textures/Base";
        /// <summary>
        /// These tank texture folders sit under Models rather than Prefabs. Of the four, only the
        /// Mask folder is reused in this class, by TankDeathTextureResourcePath.
        /// </summary>
        public const string TankLowTextureResourcePath = "Models/Roles/Tanks/Textures/Base_Low";
        public const string TankBlendTextureResourcePath = "Models/Roles/Tanks/Textures/Blend";
        public const string TankMaskTextureResourcePath = "Models/Roles/Tanks/Textures/Mask";

        // 坦克死亡融合贴图
        public static string TankDeathTextureResourcePath
        {
            get
            {
                // Rebuilt on each read: Models/Roles/Tanks/Textures/Mask joined with
                // TankModel_DeathBlend gives
                // Models/Roles/Tanks/Textures/Mask/TankModel_DeathBlend, with no extension.
                return CombinePath(PathUtils.TankMaskTextureResourcePath, "TankModel_DeathBlend");
            }
        }


        // --------------- 文件目录-----------------

        // 普通策划表路径
        public static readonly string PublicTableFileResourcePath;
        // 服务策划表路径
        public static readonly string ClientTableFileResourcePath;
        // 语言策划表
        public static readonly string LanguageTableFileResourcePath;
        // 所有配置文件
        public static readonly string AllConfigFileResourcePath;


        // ----------------------- AssetsBundle目录 -----------------------
        public static readonly string AppInfoFilePath;
        /// <summary>
        /// The readonly path fields in this block are left unset here and filled in by the static
        /// constructor, which joins names such as this one onto ArchivePath, giving
        /// &lt;archive&gt;/appinfo.json.
        /// </summary>
        public const string AppInfoName = "appinfo.json";

        // AssetsBundle保存目录
        public static readonly string ArchivePath;

        //  补丁文件目录
        public const string PatchVersionName = "patchversion.json";
        /// <summary>
        /// This field is not readonly, unlike ArchivePath: the constructor sets it to
        /// &lt;archive&gt;/patchversion.json and any code may assign it later.
        /// </summary>
        public static string PatchVersionPath;

        // 下载资源目录
        public static readonly string DownloadArchivePath;


        // 公告路径
        public static string AfficheFileName = "affiche.json";
        public const string AfficheAfterLoginFileName = "afficheAfterLogin.json";
        /// <summary>
        /// AfficheFileName is a mutable field and AfficheAfterLoginFileName a const, but both paths
        /// are joined onto ArchivePath only once, in the static constructor. Changing
        /// AfficheFileName afterwards does not move AfficheFilePath, so the name and the path have
        /// to be set together, as SetServerList does for the server list pair.
        /// </summary>
        public static string AfficheFilePath;
        public static readonly string AfficheAfterLoginFilePath;

        // 服务器列表路径
        public static string ServerListFileName = "serverlist.json";
        /// <summary>
        /// Starts as &lt;archive&gt;/serverlist.json from the constructor and is recomputed only by
        /// SetServerList, which keeps it paired with ServerListFileName.
        /// </summary>
        public static string ServerListFilePath;

        // 版本资源配置表
        public static string UpdateTableDataName = "updatetable.bytes";
        /// <summary>
        /// These three files live one level deeper than the announcement and server-list files, in
        /// the per-version folder named by Version.GetAndroidAppVersion(), the same folder as
        /// DownloadArchivePath. For a returned string V this is
        /// &lt;archive&gt;/V/updatetable.bytes.
        /// </summary>
        public static string UpdateTableDataPath;

        // 版本热更代码修复
        public static string UpdateConfigName = "updateconfig.bytes";
        public static string UpdateConfigPath;

        //热更修复插件代码
        public static string InjectFixCodeName = "assembly-csharp.patch.bytes";
        /// <summary>
        /// Because the version string is part of the path, a different version at startup makes all
        /// three point into another folder, and files written under the earlier folder are no
        /// longer reached through them.
        /// </summary>
        public static string InjectFixCodePath;

        // 成语词库
        public static string IdiomFolderName = "idioms";                        // 内部 成语文件夹名称
        public static string IdiomExplainFolderName = "idiomsExplain";          // 内部 成语解释文件夹名称
        public static string IdiomDictionariesName = "idiomDictionaries";       // 内部 成语词典文件夹名称

        /// <summary>
        /// These are folder names, not files: the constructor joins each one under ArchivePath, so
        /// xiulian becomes &lt;archive&gt;/xiulian. The names are mutable fields read only once, by
        /// the constructor, so reassigning a name later leaves its folder path unchanged.
        /// </summary>
        public static string IdiomXiuLianDictionariesName = "xiulian";       // 内部 成语词典文件夹名称
        public static string IdiomXiuLianName = "idiomsXiuLian";                // 内部 修炼成语文件夹夹名称


        /// <summary>
        /// Set by the static constructor. ArchivePath itself is created there, but this class
        /// creates none of these subfolders.
        /// </summary>
        public static string IdiomFolderPath;                                   // 内部 成语文件夹目录
        public static string IdiomExplainFolderPath;                            // 内部 成语解释文件夹目录
        public static string IdiomDictionariesFolderPath;                       // 内部 成语词典文件夹目录
        public static string IdiomXiuLianDictionariesFolderPath;                       // 内部 成语词典文件夹目录
        public static string IdiomXiuLianFolderPath;                            // 内部 修炼成语文件夹目录

        /// <summary>
        /// Each remote template below carries a {0} placeholder, so a caller has to fill it with
        /// string.Format or similar before use. They are independent of the local idiom folders
        /// above, which live under ArchivePath.
        /// </summary>
        public static string IdiomCDNFilePath = "https://cdn.example/wmidiom/missions/chengyu{0}.json"; // CND上的所有成语文件
        public static string IdiomExplainCDNFilePath = "https://cdn.example/wmidiom/idiomsExplain/idiomExplain{0}.json"; // CND上的所有成语文件
        public static string IdiomTiaoZhanCDNFilePath = "https://cdn.example/chengyu/idiomsTiaoZhan/chengyu{0}.json"; // CND上的所有成语文件
        public static string IdiomTiaoZhanExplainCDNFilePath = "https://cdn.example/chengyu/idiomsTiaoZhanExplain/idiomExplain{0}.json"; // CND上的所有成语文件

        public static string IdiomXiuLianCDNFilePath = "https://cdn.example/chengyu/idiomsXiuLian/idiomXiuLian{0}.json"; // CND上的所有成语文件

        /// <summary>
        /// Runs once, after all the static field initializers above, on the first access to any
        /// static field, property or method of the class; const values are inlined at compile time
        /// and do not trigger it. It fills the readonly paths that need computation and the
        /// defaults of the mutable ones. Because it calls DirectoryCreate, the first read of
        /// something like TempPath also creates &lt;persistent&gt;/archive on disk, and an
        /// exception thrown here surfaces as TypeInitializationException on every later use of
        /// PathUtils.
        /// </summary>
        static PathUtils()
        {
            // Resources-relative table files with their extension kept, such as
            // Bytes/PublicTableData.bytes; CombinePath puts one slash after the Bytes folder name.
            PublicTableFileResourcePath = CombinePath(BytesResourcePath, "PublicTableData.bytes");
            ClientTableFileResourcePath = CombinePath(BytesResourcePath, "ClientTableData.bytes");
            LanguageTableFileResourcePath = CombinePath(BytesResourcePath, "LanguageTableData.bytes");
            AllConfigFileResourcePath = CombinePath(BytesResourcePath, "AllConfigData.bytes");

            // ArchivePath must be assigned first, because every path that follows hangs off it. It
            // has no trailing slash; CombinePath supplies the separator each time it is extended.
            ArchivePath = CombinePath(PersistentDataPath, "archive");
            PatchVersionPath = CombinePath(ArchivePath, PatchVersionName);
            // Only the archive root is created here, recursively, so a missing persistent data
            // folder is made first. The per-version folder named on the next line is not created
            // by this constructor.
            DirectoryCreate(ArchivePath, true);
            // DownloadArchivePath becomes <archive>/V, where V is whatever
            // Version.GetAndroidAppVersion() returns. GetArchivePathFromAssetPath,
            // GetFullPathFromArchivePath and GetArchivePathFromFullPath all hang off it.
            DownloadArchivePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion());
            AppInfoFilePath = CombinePath(ArchivePath, AppInfoName);

            AfficheFilePath = CombinePath(ArchivePath, AfficheFileName);
            AfficheAfterLoginFilePath = CombinePath(ArchivePath, AfficheAfterLoginFileName);
            ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);

            // This uses the three-part CombinePath form, where the middle part gets a trailing
            // slash: <archive>, V and updatetable.bytes become <archive>/V/updatetable.bytes.
            // Version.GetAndroidAppVersion() is called again for each of these paths rather than
            // reusing DownloadArchivePath.
            UpdateTableDataPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateTableDataName);
            UpdateConfigPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateConfigName);
            InjectFixCodePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), InjectFixCodeName);

            // The idiom folders sit directly under ArchivePath, not under the version folder, so
            // their paths stay the same when the version string, and with it DownloadArchivePath,
            // changes.
            IdiomFolderPath = CombinePath(ArchivePath, IdiomFolderName);
            IdiomExplainFolderPath = CombinePath(ArchivePath, IdiomExplainFolderName);
            IdiomDictionariesFolderPath = CombinePath(ArchivePath, IdiomDictionariesName);
            IdiomXiuLianDictionariesFolderPath = CombinePath(ArchivePath, IdiomXiuLianDictionariesName);
            IdiomXiuLianFolderPath = CombinePath(ArchivePath, IdiomXiuLianName);
        }
      
        #endregion

        #region 常量

        /// <summary>
        /// These are written out in full rather than built from BytesResourcePath, so they match
        /// that folder only while it is still named Bytes.
        /// </summary>
        public const string ShellAllTableFileResourcePath = "Bytes/ShellAllTableData.bytes";
        public const string ShellAllConfigFileResourcePath = "Bytes/ShellAllConfigData.bytes";
        /// <summary>
        /// Keeps the .prefab extension and sits under Prefabs/UIs, so IsUIPrefabPath returns true
        /// for it.
        /// </summary>
        public const string UICanvasResourcePath = "Prefabs/UIs/UICanvas.prefab";
        #endregion
        #region 配置

        // UI配置
        public static string UIConfigsResourcePath
        {
            get
            {
                // Configs/UIs. UIConfigResourcePath and UIDynamicEffectConfigResourcePath build on
                // this getter, so each read of theirs runs CombinePath twice.
                return CombinePath(PathUtils.ConfigsResourcePath, "UIs");
            }
        }

        // 场景配置
        public static string SceneConfigsResourcePath
        {
            get
            {
                // Configs/Scenes, the base that GlobalSceneConfigResourcePath extends.
                return CombinePath(PathUtils.ConfigsResourcePath, "Scenes");
            }
        }

        // 副本配置
        public static string FuBenConfigsResourcePath
        {
            get
            {
                // Configs/FuBen. Unlike the UI and scene config folders, no file path in this
                // class is built on it.
                return CombinePath(PathUtils.ConfigsResourcePath, "FuBen");
            }
        }

        #region 新手引导

        // 需要战斗表现的场景状态
        public static string BeginnerGuideFirstBattleRecordResourcePath
        {
            get
            {
                // Bytes/BeginnerGuideFirstBattleRecord.bytes. The battle record files all sit
                // directly in the Bytes folder beside the table data, with their .bytes extension
                // kept.
                return CombinePath(PathUtils.BytesResourcePath, "BeginnerGuideFirstBattleRecord.bytes");
            }
        }

        // 第二场战斗表现录像
        public static string BeginnerGuideBattleSecondRecordResourcePath
        {
            get
            {
                return CombinePath(PathUtils.BytesResourcePath, "BeginnerGuideSecondBattleRecord.bytes");
            }
        }
        #endregion

        #region 战斗测试

        // 战斗表现录像
        public static string ZJMonsterBattleRecordResourcePath
        {
            get
            {
                // Bytes/ZJMonsterBattleRecord.bytes, the same flat placement as the guide records
                // above.
                return CombinePath(PathUtils.BytesResourcePath, "ZJMonsterBattleRecord.bytes");
            }
        }

        // 战斗表现录像
        public static string ZhenYingJunTunBattleRecordResourcePath
        {
            get
            {
                return CombinePath(PathUtils.BytesResourcePath, "ZhenYingJunTunBattleRecord.bytes");
            }
        }

        #endregion

        // UI配置文件
        public static string UIConfigResourcePath
        {
            get
            {
                // Built in two stages, Configs then UIs then the file, giving
                // Configs/UIs/UIConfig.json.
                return CombinePath(PathUtils.UIConfigsResourcePath, "UIConfig.json");
            }
        }

        // UI特效配置文件
        public static string UIDynamicEffectConfigResourcePath
        {
            get
            {
                // The tail has its own inner slash; CombinePath only strips a leading slash and
                // leaves inner ones alone, giving Configs/UIs/UIEffect/UIDynamicEffectConfig.json.
                return CombinePath(PathUtils.UIConfigsResourcePath, "UIEffect/UIDynamicEffectConfig.json");
            }
        }

        // 场景配置文件
        public static string GlobalSceneConfigResourcePath
        {
            get
            {
                // Configs/Scenes/GlobalScene.json.
                return CombinePath(PathUtils.SceneConfigsResourcePath, "GlobalScene.json");
            }
        }

        #endregion

        #region 分享
        // 分享图片路径
        public static string ShareResourcePath
        {
            get
            {
                // Bytes/ShareImage.bytes is the packaged Resources-relative form of the share
                // image, loaded through Resources rather than from disk.
                return CombinePath(PathUtils.BytesResourcePath, "ShareImage.bytes");
            }
        }

        // 分享图片保存路径
        public static string ShareDocumentPath
        {
            get
            {
                // An absolute file, <persistent>/ShareImage.jpg, placed directly under the
                // persistent data path, so it is not inside SharePath, which is
                // <persistent>/Share.
                return CombinePath(PathUtils.PersistentDataPath, "ShareImage.jpg");
            }
        }
        #endregion

        #region UI

        // ---------------- UI布局 ----------------------------

        // 全屏界面资源
        public static string FullScreenUIViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Widgets/UIView/FullScreenUIView.prefab. The getters from here on
                // build a fresh string through CombinePath on every read, so a value read every
                // frame is worth caching.
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "UIView/FullScreenUIView.prefab");
            }
        }

        // 弹窗界面资源
        public static string PopUpUIViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "UIView/PopUpUIView.prefab");
            }
        }


        // ------------ 系统自带特效UI界面组件路径-----------

        // 倾斜文本路径
        public static string LinkImageTextResourcePath
        {
            get
            {
                // The BuiltIn widgets resolve under Prefabs/UIs/Widgets/BuiltIn and keep .prefab,
                // e.g. Prefabs/UIs/Widgets/BuiltIn/LinkImageText.prefab.
                // GetPrefabPathFromResourcePath turns that into UIs/Widgets/BuiltIn/LinkImageText.
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/LinkImageText.prefab");
            }
        }

        // 系统自带位图字体文本UI界面组件路径
        public static string BmpFontTextResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/BmpFontText.prefab");
            }
        }

        // 系统自带渐变颜色文本UI界面组件路径
        public static string GradientTextResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/GradientText.prefab");
            }
        }
        // 系统自带滚动条UI界面组件路径
        public static string ScrollViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/ScrollView.prefab");
            }
        }

        // 系统自带智能滚动条UI界面组件路径
        public static string SmartScrollViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/SmartScrollView.prefab");
            }
        }

        // 系统自带多格式智能滚动条UI界面组件路径
        public static string MultiSmartScrollViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/MultiSmartScrollView.prefab");
            }
        }
        // 系统自带富文本时间计时器UI界面组件路径
        public static string TextSliderResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/TextSlider.prefab");
            }
        }

        public static string EffectUIAnimationsCombetTextsPath
        {
            get
            {
                // EffectsUI/Animations/NonReferences/CombetTexts, which names a folder rather than
                // a file, under a base outside Prefabs.
                return CombinePath(PathUtils.EffectUIAnimationsNonReferencesPath, "CombetTexts");
            }
        }

        // 坦克抽卡UI动画
        public static string EffectUITankChouKaAnimationsResourcePath
        {
            get
            {
                // Points at an animator controller with its .controller extension kept.
                // IsUIPrefabPath returns false for it, because it contains neither Prefabs/UIs nor
                // Prefabs/UIEffects.
                return CombinePath(PathUtils.EffectUIAnimationsNonReferencesPath, "UITank_ChouKa_XiYou_Move.controller");
            }
        }

        // 坦克抽选UI召唤动画
        public static string EffectUITankDrawShowAnimationsResourcePath
        {
            get
            {
                return CombinePath(PathUtils.EffectUIAnimationsNonReferencesPath, "TankDrawShowUIView_1.controller");
            }
        }

        // 系统自带富文本多时间计时器UI界面组件路径
        public static string MultiTextSliderResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/MultiTextSlider.prefab");
            }
        }

        // 案件按钮组组件。
        public static string ToggleGroupResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/ToggleGroup.prefab");
            }
        }

        // 智能滚动条中带Toggle的预设。
        public static string ToggleSmartScrollViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/ToggleSmartScrollView.prefab");
            }
        }

        // 整体界面布局路径
        public static string UIContentResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "BuiltIn/UIContent.prefab");
            }
        }

        // 滑动计数器UI预设路径
        public static string CountSelectorResourcePath
        {
            get
            {
                // Function widgets sit in a sibling folder of BuiltIn, e.g.
                // Prefabs/UIs/Widgets/Function/CountSelector.prefab.
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/CountSelector.prefab");
            }
        }

        // 进度条UI预设路径
        public static string BoxProgressResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/BoxProgress.prefab");
            }
        }

        // 物质icon的路径
        public static string MatterIconViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/MatterIconView.prefab");
            }
        }

        // 可叠加物质icon的路径
        public static string MaxOverLapMatterIconViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/MaxOverLapMatterIconView.prefab");
            }
        }
        // 菜单类
        public static string MenuResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/Menu.prefab");
            }
        }

        // 玩家头像路径
        public static string PlayerHeadResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/PlayerHeadView.prefab");
            }
        }

        // 气泡路径
        public static string QiPaoResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsWidgetsResourcePath, "Function/QiPao.prefab");
            }
        }

        // 摄像机遮罩路径
        public static string CameraMaskResourcePath
        {
            get
            {
                // Built on PrefabsCamerasResourcePath, giving
                // Prefabs/Cameras/Other/CameraMask_Skill.prefab, which IsUIPrefabPath does not
                // count as UI even though it sits in this UI region.
                return CombinePath(PathUtils.PrefabsCamerasResourcePath, "Other/CameraMask_Skill.prefab");
            }
        }

        // UI界面灯光路径
        public static string UI3DLightResourcePath
        {
            get
            {
                // Prefabs/Lights/UI3DLight, with no extension. It is not a UI prefab to
                // IsUIPrefabPath either.
                return CombinePath(PathUtils.PrefabsLightsResourcePath, "UI3DLight");
            }
        }

        // 灰色的Mat
        public static string UIGreyMaterialResourcePath
        {
            get
            {
                // UI/Materials/UIGrey.mat. It is built on a UI/ folder, not Prefabs/UIs, so the UI
                // in its name does not make IsUIPrefabPath match.
                return CombinePath(PathUtils.UIMaterialsResourcePath, "UIGrey.mat");
            }
        }

        // 3D人物界面渲染动态贴图
        public static string UI3DActorRenderTextureResourcePath
        {
            get
            {
                // UI/Textures/UI3DActor.renderTexture. The movie texture below shares the folder
                // and also keeps its .renderTexture extension.
                return CombinePath(PathUtils.UITexturesResourcePath, "UI3DActor.renderTexture");
            }
        }

        // 角色界面视频渲染动态贴图
        public static string UIMovieRenderTextureResourcePath
        {
            get
            {
                return CombinePath(PathUtils.UITexturesResourcePath, "Movie.renderTexture");
            }
        }
       
        // 主界面背景动画图
        public static string HallBackgroundResourcePath
        {
            get
            {
                // Prefabs/Scenes/ZhuCheng/HallRender_Back, a scene-prefab path rather than a UI
                // one.
                return CombinePath(PathUtils.PrefabsScenesResourcePath, "ZhuCheng/HallRender_Back");
            }
        }

        #endregion

        #region 判断路径是否是UI预设
        public static bool IsUIPrefabPath(string resourcePath)
        {
            // Both checks are ordinal, case-sensitive substring tests, so the folder may appear
            // anywhere and the path may be Resources-relative or Assets-relative.
            // Prefabs/UIs/LoadingView and Assets/Resources/Prefabs/UIEffects/X give true, while
            // prefabs/uis/x, Prefabs/Effects/X and a null or empty path give false. A folder whose
            // name merely starts with UIs, such as Prefabs/UIsOld/X, also contains the searched
            // text and gives true.
            return !string.IsNullOrEmpty(resourcePath) &&
               (resourcePath.Contains(PathUtils.PrefabsUIsResourcePath) || resourcePath.Contains(PathUtils.PrefabsUIEffectsResourcePath));
        }
        #endregion

        #region UI预设

        // ---------------UI预设---------------------
        // 活动-登录豪礼
        public static string ActivityDengJiLiBaoElementViewResourcePath
        {
            get
            {
                // Most entries in this region join PrefabsUIsResourcePath with a tail, e.g.
                // Prefabs/UIs/Activity/ActivityDengJiLiBaoElementView. The tails usually have no
                // extension and some keep .prefab; both forms pass IsUIPrefabPath.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityDengJiLiBaoElementView");
            }
        }

        // 活动-分享有礼
        public static string ActivityFenXiangYouLiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityFenXiangYouLiElementView");
            }
        }

        // 活动-当充有礼
        public static string ActivityDanChongElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityDanChongElementView");
            }
        }

        // 活动-登录充值
        public static string ActivityLoginChongZhiElementViewResourcePath
        {
            get
            {
                // A tail with its own subfolder:
                // Prefabs/UIs/Activity/LoginChongZhi/ActivityLoginChongZhiElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/LoginChongZhi/ActivityLoginChongZhiElementView");
            }
        }

        // 活动-排行奖励
        public static string ActivityLunPanRankElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Activity/TuanGouTuanXiao/ActivityLunPanRankElementView; as a prefab
                // key this becomes UIs/Activity/TuanGouTuanXiao/ActivityLunPanRankElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityLunPanRankElementView");
            }
        }

        // 活动-矩阵奖励
        public static string ActivityTuanGouDaLaoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityTuanGouDaLaoElementView");
            }
        }

        // 活动-中秋回馈
        public static string ActivityZhongQiuBuyElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityZhongQiuBuyElementView");
            }
        }

        // 活动-中秋豪礼
        public static string ActivityZhongQiuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityZhongQiuElementView");
            }
        }

        // 活动-积分兑换
        public static string ActivityJiFenDuiHuanViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityJiFenDuiHuanElementView");
            }
        }

        // 活动-限时折扣
        public static string ActivityXianShiZheKouViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityXianShiZheKouElementView");
            }
        }

        // 活动-连充好礼
        public static string ActivityLianChongElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityLianChongHaoLiElementView");
            }
        }

        // 基地空投战
        public static string AirdropWarElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/AirdropWar/AirdropWarMissionElementView; the box view below lives in
                // the same AirdropWar folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "AirdropWar/AirdropWarMissionElementView");
            }
        }

        // 基地空投战宝箱
        public static string AirdropWarBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "AirdropWar/AirdropWarBoxMissionElementView");
            }
        }

        // 幸运女神的Item
        public static string XingYuNvShenElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/XingYunNvShenPopItemElementView");
            }
        }

        // 活动-首冲好礼
        public static string ActivityShouChongElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityShouChongElementView");
            }
        }

        // 活动-神装副本
        public static string ActivityShenZhuangRankElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Activity/XianShiShenZhuang/ShenZhuangJiFenRankElementView; the
                // reward view below shares this subfolder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangJiFenRankElementView");
            }
        }

        // 活动-神装排行榜
        public static string ActivityShenZhuangRankRewardElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangRankRewardElementView");
            }
        }

        // 积分奖励界面
        public static string JiFenRewardElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/JiFenRewardElementView");
            }
        }

        // 福利房送 通用
        public static string FuLiFangSongElemenViewResourcePath
        {
            get
            {
                // This tail keeps .prefab, unlike its neighbours; GetPathWithoutExtension or
                // GetPrefabPathFromResourcePath removes it where the extensionless form is needed.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/FuLiFangSongElementView.prefab");
            }
        }

        // 活动-全民福利
        public static string ActivitySuperFiveGoldElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivitySuperFiveGoldElementView");
            }
        }

        // 活动-招募探客
        public static string ActivityZhaoMuTankeElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityZhaoMuTankeElementView");
            }
        }

        // 活动-全民福利
        public static string ActivityQuanMingFuLiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/QuanMingFuLiElementView");
            }
        }

        // 活动-成长基金
        public static string ActivityChengZhangJiJinElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ChengZhangJiJiniElementView");
            }
        }

        // 开服竞赛
        public static string ActivityKaiFuJingSaiElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Activity/KaiFuJingSai/ActivityKaiFuJingSaiElementView; the ranking
                // list view below sits beside it.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiElementView");
            }
        }

        // 开服竟赛详情界面
        public static string ActivityKaiFuJingSaiRankingListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiRankingListElementView");
            }
        }

        // 活动-限时兑换
        public static string ActivityXianShiZhuanHuanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/XianShiZhuanHuanElementView");
            }
        }

        // VIP特权
        public static string VIPTextElementViewResourcePath
        {
            get
            {
                // Under Human rather than Activity: Prefabs/UIs/Human/VIPTextElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Human/VIPTextElementView");
            }
        }

        // vip福利 每日
        public static string ActivityVIPFuLiEveryDayElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/VipFuLiEveryDayElementView");
            }
        }

        // vip福利 每周
        public static string ActivityVIPFuLiWeeklyElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/VipFuLiWeeklyElementView");
            }
        }

        // 活动-签到
        public static string ActivityQianDaoElementPanelElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityQianDaoElementPanelElementView");
            }
        }

        // 活动-豪华签到
        public static string ActivityHaoHuaQianDaoElementPanelElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityHaoHuaQianDaoElementPanelElementView");
            }
        }

        // 活动-军备竞赛
        public static string ActivityJunBeiJingSaiElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/AtvciityJunBeiJingSaiElementView");
            }
        }


        // 活动互动
        public static string ActivityToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityToggleElementView");
            }
        }

        // 聊天头像UI模块
        public static string ChatEmojiContentElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Chat/ChatEmoji/EmojiImage, two folders below Chat.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Chat/ChatEmoji/EmojiImage");
            }
        }

        // 聊天UI模块
        public static string ChatContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Chat/ChatElementView");
            }
        }

        // 成员技能icon
        public static string ChengYuanSkillIconResourcePath
        {
            get
            {
                // Keeps .prefab: Prefabs/UIs/ChengYuan/ChengYuanSkillIcon.prefab.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ChengYuan/ChengYuanSkillIcon.prefab");
            }
        }

        // 成员招募界面在招募包中显示成员
        public static string ChengYuanZhaoMuBagViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ChengYuanZhaoMu/ChengYuanInZhaoMuBagElementView.prefab");
            }
        }

        // 战斗技能立绘
        public static string CombatSkillLiHuiPath
        {
            get
            {
                // Prefabs/UIs/Combat/Battle/CombatSkillLiHui, a combat-screen element that still
                // counts as UI by its folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Combat/Battle/CombatSkillLiHui");

            }
        }

        // 货币条
        public static string UICurrencyTiaoViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "CurrencyTiao/UICurrencyTiaoElementView");
            }
        }

        // 货币项
        public static string CurrencyItemViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "CurrencyTiao/CurrencyItemElementView");
            }
        }

        // 任务内部界面
        public static string DailyMissionElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/FuBen/Daily/DailyMisssionElementView; the string is used exactly as
                // written, so the file name must match it character for character.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Daily/DailyMisssionElementView");
            }
        }

        // 群英副本界面
        public static string QunYingLevelElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Daily/QunYingLevelElementView");
            }
        }

        // 副本关卡
        public static string DailyStageElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Daily/DailyStageElementView");
            }
        }
       

        // 热门精英二抽宝箱路径；
        public static string HotRedDragCardBoxElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/DrawCard/HotRedDrawCardBoxElementView.prefab, with its extension.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "DrawCard/HotRedDrawCardBoxElementView.prefab");
            }
        }

        // 中秋充值宝箱的显示路径
        public static string ZhongQiuBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ZhongQiuBoxElementView.prefab");
            }
        }

        // 积分转盘宝箱的显示路径
        public static string JiFenZhuanPanBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/JiFenZhuanPanBoxElementView.prefab");
            }
        }
        // 装备当前及下一属性显示项预设路径
        public static string EquipCurrentAndPrePropResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Equip/EquipCurrentAndPrePropElementView");
            }
        }

        // 成员当前及下一属性显示项预设路径
        public static string ChengYuanCurrentAndPrePropResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ChengYuan/ChengYuanCurrentAndPrePropElementView");
            }
        }

        // 特技当前以及下一属性显示项预设路径
        public static string TeJiCurrentAndPrePropResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TeJi/TeJiCurrentAndPrePropElementView");
            }
        }

        // 装备当前属性显示路径
        public static string EquipCurrentPropResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Equip/EquipCurrentPropElementView");
            }
        }

        // 特技当前属性显示路径
        public static string TeJiCurrentPropElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TeJi/TeJiCurrentPropElementView");
            }
        }

        // 特技当前效果描述显示路径
        public static string TeJiCurrentDescViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TeJi/TeJiCurrentDescView");
            }
        }

        // 副本任务宝箱显示路径
        public static string FuBenMissionBoxElementView
        {
            get
            {
                // Prefabs/UIs/FuBen/Mission/FuBenMissionBoxElementView; the other mission views
                // below share this folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionBoxElementView");
            }
        }

        // 副本任务
        public static string FuBenMissionContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionElementView");
            }
        }

        // 副本任务遮罩背景
        public static string FuBenMissionPerBackgroundElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionPerBackgroundElementView");
            }
        }

        // 副本扫荡界面
        public static string FuBenSaoDangElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangElementVeiw");
            }
        }

        // 副本扫荡奖励界面
        public static string FuBenSaoDangDropElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangDropElementView");
            }
        }

        // 副本关卡
        public static string FuBenStageContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FuBen/Stage/FuBenStageElementView");
            }
        }

        // 好友UI模块
        public static string FriendElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Chat/FriendElementView");
            }
        }

        // Loading界面模块
        public static string LoadingViewResourcePath
        {
            get
            {
                // Sits directly in the UIs folder, so its prefab key is just UIs/LoadingView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "LoadingView");
            }
        }

        // 好友-添加
        public static string HaoYouItemResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HaoYou/HaoYouElementView");
            }
        }

        // 回收主界面中的战车
        public static string HuiShouLargeToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HuiShou/HuiShouLargeToggleElementView");
            }
        }

        // 头像toggle
        public static string HumanIconToggleElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Login/HumanIconToggleElementView; the Login folder also holds the
                // server-selection and notice toggles.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Login/HumanIconToggleElementView");
            }
        }

        // 选服中的项
        public static string RoleSelectionElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Login/RoleSelectionElementView");
            }
        }

        // 互送接受邀请
        public static string HuSongAcceptInviteElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HuSong/HuSongAcceptInviteElementVeiw");
            }
        }

        // 互送运输车界面中的预设
        public static string HuSongYunShuCheElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HuSong/YunShuCheElementView");
            }
        }

        // 互送运输车界面 选择toggle
        public static string HuSongYunShuCheSlectToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HuSong/HuSongYunShuCheSlectToggleElementView");
            }
        }

        // 互送全服战报
        public static string HuSongWholeServiceBattleReportElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HuSong/HuSongWholeServiceBattleReportElementView");
            }
        }


        // 互送军团成员邀请界面
        public static string HuSongInviteJunTuanMemberElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "HuSong/HuSongInviteJunTuanMemberElementVeiw");
            }
        }

        // 贾里宁战场相关
        public static string JiaLiNingBattleZhenYingElementViewResourcePath
        {
            get
            {
                // The result still holds a {0} placeholder,
                // Prefabs/UIs/JiaLiNingBattle/ZhenYingElement/ZhenYing{0}, so a caller must format
                // it, e.g. with 2 to get .../ZhenYing2, before loading.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/ZhenYingElement/ZhenYing{0}");
            }
        }

        // 贾里宁战区 组队信息
        public static string JiaLiNingBattlegroundBianDuiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundBianDuiElementView");
            }
        }

        // 攻打 
        public static string JiaLiNingBattlegroundAttackElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundAttackElementView");
            }
        }

        public static string JiaLiNingBattlegroundLookElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundLookElementView");
            }
        }

        // 炮台
        public static string JiaLiNingBattleSlotElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/SlotElementView");
            }
        }

        // newui
        public static string JiaLiNingBattleTankElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/JiaLiNingBattle/New/TankElementView, in a New subfolder apart from
                // the older JiaLiNingBattle views.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/New/TankElementView");
            }
        }

        // newui
        public static string JiaLiNingBattleZhuShouElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/New/ZhuShouElementView");
            }
        }

        // 战报
        public static string JiaLiNingBattleZhanBaoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/New/JiaLiNingBattleZhanBaoElementView");
            }
        }

        // 编队
        public static string JiaLiNingBattleBianDuiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiElementView");
            }
        }

        // 积累信息
        public static string JiLiNingBattlegroundInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiLiNingBattlegroundInfoElementView");
            }
        }

        public static string JiaLiNingBattleBianDuiMainTankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiMainTankElementView");
            }
        }

        // 剿匪任务宝箱界面
        public static string JiaoFeiMissionContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaoFei/JiaoFeiMissionElementView");
            }
        }
        // 剿匪奇遇界面
        public static string JiaoFeiQiYuContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaoFei/JiaoFeiQiYuToggleElementView");
            }
        }

        // 一键剿匪界面中关卡显示格子
        public static string OneKeyJiaoFeiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaoFei/OneKeyJiaoFeiElementView");
            }
        }

        // 竞技场典故
        public static string JingJiChangDianFengElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JingJiChang/JingJiChangDianFengElementView");
            }
        }

        // 竞技场进攻胜利
        public static string JingJiChangAttackAwardGetElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JingJiChang/JingJiChangAttackAwardGetElementView");
            }
        }

        // 竞技场战报
        public static string JingJiChangBattleReportElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JingJiChang/JingJiChangBattleReportElementVeiw");
            }
        }

        // 竞技场战绩排行榜
        public static string JingJiChangPlayerRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JingJiChang/JingJiChangPlayerRankElementView");
            }
        }


        // 军团创建模块
        public static string JunTuanCreateElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanCreateElementView");
            }
        }

        // 科技属性加成
        public static string KeJiPropElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "KeJi/KeJiPropElementView");
            }
        }

        // 物质背包中展示的Item
        public static string MatterBagElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Bag/MatterBagElementView");
            }
        }

        // 回收界面中展示的Item
        public static string MatterHuiShouElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterHuiShouElementView");
            }
        }

        // 补给站界面中的模块
        public static string BuJiZhanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/BuJiZhanElementView");
            }
        }

        // 装备选择界面中的模块
        public static string MatterEquipChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterEquipChooseElementView");
            }
        }

        // 成员选择界面中的模块
        public static string MatterChengYuanChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterChengYuanChooseElementView");
            }
        }

        // 装备强化界面中的模块
        public static string MatterEquipQiangHuaElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterEquipQiangHuaElementView");
            }
        }

        // 坦克强化 想要得工具显示模块
        public static string MatterQiangHuaTankResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterQiangHuaTank");
            }
        }

        // 坦克预览模块
        public static string MatterTankPreviewResourcePath
        {
            get
            {
                // Points into DrawCard rather than Matter:
                // Prefabs/UIs/DrawCard/DrawCardPreviewElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "DrawCard/DrawCardPreviewElementView");
            }
        }

        // 特技选择界面中的模块
        public static string MatterTeJiChooseElementViewResourcePath
        {
            get
            {
                // Points into TeJi rather than Matter:
                // Prefabs/UIs/TeJi/MatterTeJiChooseElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TeJi/MatterTeJiChooseElementView");
            }
        }

        // 名将选择界面中的模块
        public static string MatterMingJiangChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterMingJiangChooseElementView");
            }
        }

    
        // 物质选择界面中大Toggle界面
        public static string MatterLargeToggleElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Matter/Toggle/MatterLargeToggleElementView; the other toggle views
                // below share the Toggle subfolder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/Toggle/MatterLargeToggleElementView");
            }
        }

        // 物质选择界面中回收专用大Toggle界面
        public static string MatterHuiShouToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/Toggle/MatterHuiShouToggleElementView");
            }
        }

        // 物质选择界面中大Toggle界面
        public static string MatterChengYuanToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/Toggle/MatterChengYuanToggleElementView");
            }
        }      
        
        // 物质选择界面中小Toggle界面
        public static string MatterSmallToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggleElementView");
            }
        }

        // 物质选择界面中小Toggle界面2
        public static string MatterSmallToggle2ElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggle2ElementView");
            }
        }

        // 物质选择界面中兑换专用大Toggle界面
        public static string MatterZhiHuanToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/Toggle/MatterZhiHuanToggleElementView");
            }
        }

        // 坦克编组选择界面中的模块
        public static string TankArrayChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayChooseElementView");
            }
        }

        // 坦克编组选择界面中基础编队展示的基因
        public static string TankArrayJiBanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayJiBanElementView");
            }
        }

        // 坦克编组选择界面中基础编队展示的成员
        public static string TankArrayChengYuanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayChengYuanElementView");
            }
        }

        // 坦克编组选择界面中基础编队展示的特技
        public static string TankArrayTeJiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayTeJiElementView");
            }
        }

        // 坦克编组选择界面中基础编队展示的成员技能
        public static string TankArrayChengyuanSkillElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayChengyuanSkillElementView");
            }
        }

        // 坦克编组选择界面中主元素选择界面
        public static string ZhuanJingChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/ZhuanJingChooseElementView");
            }
        }

        // 坦克编组选择界面中的属性倍率说明
        public static string TankArrayPropExplainElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayPropExplainElementView");
            }
        }

        // 坦克编组选择界面中基础编队
        public static string TankJiBanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankJiBanElementView");
            }
        }

        // 坦克编组选择界面中倍率属性结果展示
        public static string TankArrayTankPropElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayTankPropElementView");
            }
        }

        // 坦克编组选择界面中的3D渲染地面的预设
        public static string TankArrayUI3DActorFloorResourcePath
        {
            get
            {
                // Prefabs/UIs/TankArray/TankArrayUI3DActorFloor. IsUIPrefabPath counts it as UI
                // because of its folder, whatever the prefab holds.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankArrayUI3DActorFloor");
            }
        }

        // 坦克强化界面
        public static string TankQiangHuaElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Tank/TankQiangHuaElementView");
            }
        }

        // 挑战活动入口
        public static string TiaoZhanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TiaoZhan/TiaoZhanElementView");
            }
        }

        // 军团各界面中的模块
        public static string LegionWarListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/LegionWarListElementView");
            }
        }

        // UI3DActor挂载的地面模块
        public static string DrawCardUI3DActorFloorResourcePath
        {
            get
            {
                // Prefabs/UIs/DrawCard/DrawCardUI3DActorFloor, a separate prefab from the
                // TankArray floor above.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "DrawCard/DrawCardUI3DActorFloor");

            }
        }

        // 抽卡界面热门坦克UI3DActorFloor的预设
        public static string DrawCardHotTankUI3DActorFloorResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "DrawCard/DrawCardHotTankUI3DActorFloor");
            }
        }

        // 图鉴界面点击获得得集装箱特效
        public static string JiZhuangXiangResourcePath
        {
            get
            {
                // Built from PrefabsResourcePath rather than PrefabsUIsResourcePath, giving
                // Prefabs/UIEffects/ChouKa/UIFX_JiZhuangXiang, which IsUIPrefabPath still counts
                // as UI through its UIEffects test. The GaoJi variant below resolves the same way.
                return CombinePath(PathUtils.PrefabsResourcePath, "UIEffects/ChouKa/UIFX_JiZhuangXiang");
            }
        }

        // 图鉴界面点击获得得集装箱特效
        public static string GaoJiJiZhuangXiangResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsResourcePath, "UIEffects/ChouKa/UIFX_JiZhuangXiang_GaoJi");
            }
        }

        // 补给箱
        public static string BuJiBoxElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/TiaoZhan/ShiLian/BuJiBoxElementView; the ShiLian folder also holds
                // the QiYu boxes and the sweep level view.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TiaoZhan/ShiLian/BuJiBoxElementView");
            }
        }

        // 使用修补条战斗界面显示icon
        public static string ShiLianBuJiBoxIconViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianBuJiBoxIconView");
            }
        }

        // 试炼抢地界面
        public static string QiangDiLaiXiQiangDiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiQiangDiElementView");
            }
        }

        // 抢地来袭排行榜h伤害
        public static string QiangDiLaiXiRankingListSingleDamageElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListSingleDamageElementView");
            }
        }

        // 抢地来袭排行榜totla伤害
        public static string QiangDiLaiXiRankingListTotalDamageElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListTotalDamageElementView");
            }
        }

        // 抢地来袭排行榜伤害排行
        public static string QiangDiLaiXiRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListDamageRankElementView");
            }
        }

        // 抢地来袭领取奖励
        public static string QiangDiLaiXiGainAwardElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiGainAwardElementView");
            }
        }

        // 抢地来袭一箭击杀
        public static string QiangDiLaiXiYiJianJiShaElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiYiJianJiShaElementView");
            }
        }

        // 抢地来袭伤害奖励
        public static string QiangDiLaiXiTotalDamageAwardElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiTotalDamageAwardElementView");
            }
        }

        // 试炼奇遇界面
        public static string QiYuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TiaoZhan/ShiLian/QiYuBoxElementView");
            }
        }

        // 四国争霸荣誉排行榜军团Itme预设
        public static string QuartetForHegemonyHistoryOfGloryRankLegionElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankLegionElementView;
                // all the QuartetForHegemony entries share this ElementViews folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankLegionElementView");
            }
        }

        // 四国争霸荣誉排行榜个人Itme预设
        public static string QuartetForHegemonyHistoryOfGloryRankPersonalElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankPersonalElementView");
            }
        }
      
        // 四国争霸四国军力排名列表Item资源
        public static string QuartetForHegemonyCountryMilitaryIndustryRankListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCountryMilitaryIndustryRankListElementView");
            }
        }

        // 四国争霸进度
        public static string QuartetForHegemonyScheduleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleElementView");
            }
        }

        // 四国争霸参战军团
        public static string QuartetForHegemonyCombatInstructionlElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCombatInstructionlElementView");
            }
        }

        // 四国争霸进度s二级界面
        public static string QuartetForHegemonyScheduleSubElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleSubElementView");
            }
        }

        // 四国争霸结算
        public static string QuartetForHegemonySettlementElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonySettlementElementView");
            }
        }

        // 四国争霸城市列表
        public static string QuartetForHegemonyListOfCityElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyListOfCityElementView");
            }
        }

        // 四国争霸城市归属
        public static string QuartetForHegemonyCityAttributionElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCityAttributionElementView");
            }
        }

        // 四国争霸奖励预览
        public static string QuartetForHegemonyRewardPreviewElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRewardPreviewElementView");
            }
        }

        // 四国争霸攻打目标
        public static string QuartetForHegemonyAttackTargetElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyAttackTargetElementView");
            }
        }

        public static string QuartetForHegemonyLineResourcePath
        {
            get
            {
                // Prefabs/UIs/QuartetForHegemony/ElementViews/QuartetForHegemonyLine, with no
                // extension like the rest of the group.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyLine");
            }
        }

        // 四国争霸第一排行榜军团Itme预设
        public static string QuartetForHegemonyRankListLegionElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListLegionElementView");
            }
        }

        // 四国争霸第一排行榜个人Itme预设
        public static string QuartetForHegemonyRankListPersonalElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListPersonalElementView");
            }
        }

        // 四国争霸排行榜序号预设
        public static string QuartetForHegemonyRankListIndexElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListIndexElementView");
            }
        }

        // 荣耀杯赛对战信息预设
        public static string RongYaoBeiSaiDuiZhanInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiDuiZhanInfoElementView");
            }
        }

        // 荣耀杯赛积分排行预设
        public static string RongYaoBeiSaiJiFenRankingListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiJiFenRankingListElementView");
            }
        }

        // 荣耀对战参赛详情预设
        public static string RongYaoDuiZhanDetailInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RongYaoSai/RongYaoDuiZhanDetailInfoElementView");
            }
        }

        // 荣耀参加区服预设
        public static string RongYaoJoinServerListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RongYaoSai/RongYaoJoinServerListElementView");
            }
        }

        // 荣耀排名奖励预览Item预设
        public static string RongYaoRankRewardPreViewElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RongYaoSai/RongYaoRankRewardPreViewElementView");
            }
        }

        // 跨服赛排名Item预设
        public static string RongYaoKuaFuSaiRankingListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RongYaoSai/RongYaoKuaFuSaiRankingListElementView");
            }
        }

        // 试炼找宝宝箱
        public static string GainQiYuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TiaoZhan/ShiLian/GainQiYuBoxElementView");
            }
        }

        // 试炼扫荡界面关卡选择
        public static string ShiLianSaoDaongLevelElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianSaoDangLevelElementView");
            }
        }

        // 获取金币点模块
        public static string GetGoldPointElemtViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "GoldPoint/GetGoldPointElemtView");
            }
        }

        // 充值界面的模块
        public static string ChongZhiElemtViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Human/ChongZhiElementView");
            }
        }

        // ---------------------Tank-------------------

        // 基因的显示路径
        public static string TankJiBanElementResourcePath
        {
            get
            {
                // Prefabs/UIs/Tank/TankJiBanElement.prefab, a different file from
                // TankJiBanElementViewResourcePath, which points into TankArray.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Tank/TankJiBanElement.prefab");
            }
        }

        // 团战战车的显示模块
        public static string TuanWarTankElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Combat/TuanWar/TuanWarTankElementView; the JiXianTiaoZhan tank view
                // below uses a sibling Combat subfolder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Combat/TuanWar/TuanWarTankElementView");
            }
        }

        /// 极限挑战战车
        public static string JiXianTiaoZhanTankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Combat/JiXianTiaoZhan/JiXianTiaoZhanTankElementView");

            }
        }

        // 战车专精孔模块
        public static string TankZhuanJingKongElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankArray/TankZhuanJingKongElementView");
            }
        }

        // 征召情报界面
        public static string MatterPathElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterGainPathElementView");
            }
        }

        // 征召情报弹出确认界面
        public static string MatterGainPathPopElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterGainPathPopElementView");
            }
        }

        // 助我变强
        public static string HelpStrongerWillOpenElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWillOpenElementView");
            }
        }

        /// <summary>
        /// From here to the end of the Help/Stronger group, each tail keeps .prefab, while the
        /// WillOpen view above has none, e.g.
        /// Prefabs/UIs/Help/Stronger/HelpStrongerRecommendSquadsJiBanElement.prefab.
        /// </summary>
        public static string HelpStrongerRecommendSquadsJiBanElementResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerRecommendSquadsJiBanElement.prefab");
            }
        }

        public static string HelpStrongerSkillTypeElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerSkillTypeElementView.prefab");
            }
        }
  
        public static string HelpStrongerTankStatuslementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTankStatusElementView.prefab");
            }
        }
   
        public static string HelpStrongerTypeIntroductionElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTypeIntroductionElementView.prefab");
            }
        }
       
        public static string HelpStrongerWantStrongerIconToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerIconToggleElementView.prefab");
            }
        }

        public static string HelpStrongerWantStrongerShowPanelPromotelElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerShowPanelPromotelElementView.prefab");
            }
        }

        // 战车改造属性面板
        public static string TankGaiZaoPropElementResourcePath
        {
            get
            {
                // Prefabs/UIs/TankGaiZao/TankGaiZaoPropElement.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TankGaiZao/TankGaiZaoPropElement");
            }
        }

        // 贾今宁战场信息
        public static string JiaLiNingBattleListInfoElementResourcePath
        {
            get
            {
                // Prefabs/UIs/JiaLiNingBattle/JiaLiNingBattleListInfoElementView; the three
                // ranking views below share the folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleListInfoElementView");
            }
        }

        // 贾里宁战场个人排行
        public static string JiaLiNingBattleGeRenPaiHangElementResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleGeRenPaiHangElementView");
            }
        }

        // 贾里宁战场势力排行
        public static string JiaLiNingBattleShiLiPaiHangElementResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleShiLiPaiHangElementView");
            }
        }

        // 贾里宁战场奖励排行
        public static string JiaLiNingBattleJiangLiPaiHangElementResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleJiangLiPaiHangElementView");
            }
        }

        // 加入军团的slot
        public static string JunTuanAddElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanAddElementView");
            }
        }

        // 军团排名的item
        public static string JunTuanRankItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanRankItemElementView");
            }
        }

        public static string JunTuanRankAwardItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanRankAwardItemElementView");
            }
        }

        // 军团动态的Item
        public static string JunTuanDynamicInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanDynamicInfoElementView");
            }
        }

        // 军团icon的toggle
        public static string JunTuanIconToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanIconToggleElementView");
            }
        }

        // 军团成员的Item
        public static string JunTuanMemberItemElementViewPath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanMemberItemElementView");
            }
        }


        // 申请军团者
        public static string JunTuanApplyItemElementViewPath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JunTuanApplyItemElementView");
            }
        }

        // 军团副本任务
        public static string JunTuanFuBenMissionContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenMissionElementView");
            }
        }

        // 军团福瓶重置
        public static string JunTuanFuBenResetElementViewViewPath
        {
            get
            {
                // Prefabs/UIs/JunTuan/FuBen/JunTuanFuBenResetElementView, beside the legion
                // mission view in JunTuan/FuBen.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenResetElementView");

            }
        }

        // 涂装独立格子预设
        public static string TuZhuangContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TuZhuang/TuZhuangToggleElementView");
            }
        }

        // 涂装类型格子集合预设
        public static string TuZhuangTypeContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TuZhuang/TuZhuangTypeToggleElementView");
            }
        }

        // 涂装类型预设
        public static string TuZhuangTypeElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "TuZhuang/TuZhuangElementView");
            }
        }

        // 游戏公告中的toggle
        public static string GameNoticeToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Login/GameNoticeToggleElementView");
            }
        }

        // 战功主界面中的toggle
        public static string ZhanGongToggleElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/ZhanGong/ZhanGongToggleElementView.prefab; the three ZhanGong
                // entries all keep .prefab.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhanGong/ZhanGongToggleElementView.prefab");
            }
        }

        // 战功主界面中的属性描述
        public static string ZhanGongPropDescElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhanGong/ZhanGongPropDescElementView.prefab");
            }
        }

        // 战功主界面中的总属性
        public static string ZhanGongTotalPropElemenResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhanGong/ZhanGongTotalPropElemen.prefab");
            }
        }

        // 军团Item
        public static string JunTuanItemElementViewResourcePath
        {
            get
            {
                // Lives in the ZhenYing folder, not JunTuan:
                // Prefabs/UIs/ZhenYing/JunTuanItemElementView.prefab.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/JunTuanItemElementView.prefab");
            }
        }

        // 竞赛军团的Item
        public static string JunTuanJingSaiItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/JingSai/JunTuanJingSaiElementView.prefab");
            }
        }


        // 候选人Item资源
        public static string JunTuanCandidateItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/JunTuanCandidateElementView.prefab");
            }
        }

        // 大地图View
        public static string WorldMapBigMapElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/ZhenYing/WorldMap/ElementView/MapElementView; the building and list
                // views further down share this ElementView folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/MapElementView");
            }
        }

        // 战役战报Item
        public static string ZhenYingWarItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarBaoMingItemElementView.prefab");
            }
        }

        // 军团战台次
        public static string JunTuanWarChangCiElementViewResourcePath
        {
            get
            {
                // A four-level tail:
                // Prefabs/UIs/ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarChangCiElementView.prefab.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarChangCiElementView.prefab");
            }
        }

        // 战役战况Item
        public static string ZhenYingWarXingQingItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarXingQingItemElementView.prefab");
            }
        }

        // 群英争霸关卡Item
        public static string QunYingZhengBaLevelItemResourcePath
        {
            get
            {
                // Prefabs/UIs/QunYingZhengBa/QunYingZhengBaElementView/QunYingZhengBaLevelItem.prefab;
                // the three QunYing views below share the folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingZhengBaLevelItem.prefab");
            }
        }

        // 群英争霸主菜单Item
        public static string QunYingHomeElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHomeElementView.prefab");
            }
        }

        // 群英争霸好友Item
        public static string QunYingHaoYouElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHaoYouElementView.prefab");
            }
        }

        // 群英争霸未参战Item
        public static string QunYingBeiYaoQingElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingBeiYaoQingElementView.prefab");
            }
        }

        // 战役对战Itme
        public static string ZhenYingWarPlayerElementViewViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarPlayerElementView.prefab");
            }
        }

        // 军团战报名信息，参赛军团信息Item
        public static string JunTuanWarBaoMingInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarBaoMingInfoElementView.prefab");
            }
        }

        // 剿匪战场中血条
        public static string JiaoFeiHeadElementResourcePath
        {
            get
            {
                // This JiaoFei prefab is under Prefabs/UIs/Combat/JiaoFei, not
                // PrefabsJiaoFeiResourcePath (Prefabs/Scenes/JiaoFei), so IsUIPrefabPath counts it
                // as UI.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Combat/JiaoFei/JiaoFeiHeadElementView.prefab");
            }
        }

        // 领取中心
        public static string RewardCentersElementResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RewardCenters/RewardCentersElementView.prefab");
            }
        }

        // 勋章精炼当前及下一属性显示项预设路径
        public static string XunZhangJingLianCurrentAndPrePropElementView
        {
            get
            {
                // Prefabs/UIs/XunZhang/XunZhangJingLianCurrentAndPrePropElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "XunZhang/XunZhangJingLianCurrentAndPrePropElementView");
            }
        }

        // 庄家悬赏怪宝箱
        public static string ZhuangJiaMonsterBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterBoxElementView");
            }
        }

        // 乔马洛特防线宝箱
        public static string BossMaginotBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotBoxElementView");
            }
        }

        // 遭遇情报界面
        public static string ZhaoHuiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhaoHui/ZhaoHuiElementView");
            }
        }

        #region 各种排行榜模块

        // 庄家悬赏怪伤害/收取藏宝金额
        public static string ZhuangJiaMonsterTotalDamageOrShouQiRankElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/ZhuangJiaMonster/ZhuangJiaMonsterTotalDamageOrShouQiRankElementView;
                // the ZhuangJiaMonster views below share this folder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterTotalDamageOrShouQiRankElementView");
            }
        }

        // 庄家悬赏怪收到的红包
        public static string ZhuangJiaMonsterOtherPlayerRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterOtherPlayerRedPacketElementView");
            }
        }

        // 庄家悬赏怪藏宝库的藏宝
        public static string ZhuangJiaMonsterSelfRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterSelfRedPacketElementView");
            }
        }

        // 庄家悬赏怪红包预览
        public static string ZhuangJiaMonsterCanGainRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterCanGainRedPacketElementView");
            }
        }

        // 庄家悬赏怪抢红包记录
        public static string ZhuangJiaMonsterRobRedPacketJiLuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRobRedPacketJiLuElementView");
            }
        }

        // 庄家悬赏怪总伤害排行货总收起排行奖励预览
        public static string ZhuangJiaMonsterRankingListTotalDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListTotalDamageAwardPreElementView");
            }
        }

        // 庄家悬赏怪单次伤害排行奖励预览
        public static string ZhuangJiaMonsterRankingListSingleDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListSingleDamageAwardPreElementView");
            }
        }

        // 庄家悬赏怪总伤害排行货总收起排行
        public static string ZhuangJiaMonsterDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterDamageRankElementView");
            }
        }

        // 庄家悬赏怪单次伤害排行榜
        public static string ZhuangJiaMonsterRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListDamageRankElementView");
            }
        }

        // 乔马洛特防线伤害/收取藏宝金额
        public static string BossMaginotTotalDamageOrShouQiRankElementViewResourcePath
        {
            get
            {
                // The BossMaginot set has the same view names as the ZhuangJiaMonster set above,
                // under Prefabs/UIs/BossMaginot, e.g.
                // Prefabs/UIs/BossMaginot/BossMaginotTotalDamageOrShouQiRankElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotTotalDamageOrShouQiRankElementView");
            }
        }

        // 乔马洛特防线收到的红包
        public static string BossMaginotOtherPlayerRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotOtherPlayerRedPacketElementView");
            }
        }

        // 乔马洛特防线藏宝库的藏宝
        public static string BossMaginotSelfRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotSelfRedPacketElementView");
            }
        }

        // 乔马洛特防线红包预览
        public static string BossMaginotCanGainRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotCanGainRedPacketElementView");
            }
        }

        // 乔马洛特防线抢红包记录
        public static string BossMaginotRobRedPacketJiLuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotRobRedPacketJiLuElementView");
            }
        }

        // 乔马洛特防线总伤害排行货总收起排行奖励预览
        public static string BossMaginotRankingListTotalDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListTotalDamageAwardPreElementView");
            }
        }

        // 乔马洛特防线单次伤害排行奖励预览
        public static string BossMaginotRankingListSingleDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListSingleDamageAwardPreElementView");
            }
        }

        // 乔马洛特防线总伤害排行货总收起排行
        public static string BossMaginotDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotDamageRankElementView");
            }
        }

        // 乔马洛特防线单次伤害排行榜
        public static string BossMaginotRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListDamageRankElementView");
            }
        }

        // 追击界面需要变黑的背景
        public static string ZhuiJiBackgroundUIViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView");
            }
        }

        // 追击界面需要变黑的背景
        public static string ZhuiJiBackgroundUIViewResource2Path
        {
            get
            {
                // Prefabs/UIs/JiaoFei/ZhuiJiBackgroundUIView2, a separate prefab from the one
                // above, which has no suffix.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView2");
            }
        }

        // 排行榜时战演习中关卡的预设
        public static string RankingListShiZhanYanXiElementViewSingleResourcePath
        {
            get
            {
                // Prefabs/UIs/RankingList/RankingListShiZhanYanXiElementViewSingle; every ranking
                // entry in this group lives in RankingList.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListShiZhanYanXiElementViewSingle");
            }
        }

        // 排行榜等级预设
        public static string RankingListLevelElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListLevelElementViewSingle");
            }
        }

        // 排行榜战力预设
        public static string RankingListZhanLiElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListZhanLiElementViewSingle");
            }
        }

        // 排行榜竞技场预设
        public static string RankingListJingJiChangElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListJingJiChangElementViewSingle");
            }
        }

        // 排行榜副本星数预设
        public static string RankingListFuBenElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListFuBenElementViewSingle");
            }
        }

        // 排行榜军团冠军预设
        public static string RankingListJunTuanElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListJunTuanElementViewSingle");
            }
        }

        // 排行榜坦克试炼预设
        public static string RankingListTankShiLianElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RankingList/RankingListTankShiLianElementViewSingle");
            }
        }

        #endregion

        // 邮件界面
        public static string MailMainElementResourcePath
        {
            get
            {
                // Prefabs/UIs/Mail/MailMainElementView.prefab, with its extension.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Mail/MailMainElementView.prefab");
            }
        }

        // 聊天界面中私密上
        public static string ChatPrivateElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Chat/ChatPrivateElementView");
            }
        }

        // 商店界面中的小模块
        public static string ShopDetailsElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Shop/ShopDetailsElementView");
            }
        }

        // 军师战场商店界面中的模块
        public static string BattleFieldAdviserShopDetailsElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/BattlefieldAdviser/BattlefieldAdviserShopToggleElementView; the
                // folder name is spelled as in the string, not as in the property name.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "BattlefieldAdviser/BattlefieldAdviserShopToggleElementView");
            }
        }

        // 商店主界面中的模块
        public static string ShopMainElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Shop/ShopMainElementView");
            }
        }

        // 试炼演习扫荡界面预设
        public static string ShiZhanYanXiSaoDangElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiSaoDangElementVeiw");
            }
        }

        // 试炼演习扫荡界面预设2
        public static string ShiZhanYanXiDropElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiDropElementView");
            }
        }

        public static string ShiZhanYanXiStageBGResourcePath
        {
            get
            {
                // Prefabs/UIs/ShiZhanYanXi/ShiZhanYanXiStageBG.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiStageBG");
            }
        }

        // 任务成就成就Item
        public static string RenWuChengJiuChengJiuElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuChengJiuElementView");
            }
        }

        // 任务成就任务Item
        public static string RenWuChengJiuRenWuElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuRenWuElementView");
            }
        }

        // 军团增益的Itme
        public static string JunTuanZengYiElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/ZhenYing/Kuang/JunTuanZengYiElementView; the three views below share
                // ZhenYing/Kuang.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/Kuang/JunTuanZengYiElementView");
            }
        }

        // 矿属预设
        public static string KuangShuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/Kuang/KuangShuElementView");
            }
        }

        // 敌人预设
        public static string EnemyElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/Kuang/EnemyElementView");
            }
        }

        // 地图中全服战报预设
        public static string QuanFuZhanBaoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/Kuang/QuanFuZhanBaoElementView");
            }
        }

        // 七日活动中的任务Item的预设
        public static string SevenDaysMainTaskElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/SevenDays/SevenDaysMainTaskElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "SevenDays/SevenDaysMainTaskElementView");
            }
        }

        // 七日活动中的奖励预览
        public static string SevenDaysRewardPreviewElementResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "SevenDays/SevenDaysRewardPreviewElementView");
            }
        }

        // 七日任务中的购买预设
        public static string SevenDaysMainBuyElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "SevenDays/SevenDaysMainBuyElementView");
            }
        }

        // 回收界面中的预览预设
        public static string RankRewardPreviewElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Matter/RankRewardPreviewElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/RankRewardPreviewElementView");
            }
        }

        // 征召情报Item
        public static string MatterGainInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterGainInfoElementView");
            }
        }

        // 军团总动员
        public static string JunTuanRankChengYuanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankChengYuanElementView");
            }
        }

        // 军团社交
        public static string JunTuanRankQuanFuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankQuanFuElementView");
            }
        }

        // 军团伤害
        public static string JunTuanRankShangHaiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankShangHaiElementView");
            }
        }

        // 军团奖励排行
        public static string JunTuanRankJiangLiElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankJiangLiElementView");
            }
        }

        // 军团奖励
        public static string JunTuanSupplyAwardElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardElementView");
            }
        }

        // 军团奖励领取奖励预览
        public static string JunTuanSupplyAwardPreviewElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardPreviewElementView");
            }
        }

        // 征召情报Item
        public static string MatterGainInfoSmallElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Matter/MatterGainInfoSmallElementView");
            }
        }

        // 世界地图建筑
        public static string WorldMapBuildingElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/ZhenYing/WorldMap/ElementView/WorldMapBuildingElementView; the small
                // map below sits one folder up, in ZhenYing/WorldMap.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/WorldMapBuildingElementView");
            }
        }

        // 小地图
        public static string SmallWorldMapElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/SmallWorldMap");
            }
        }

        // 顶部推送
        public static string TopNoticeResourcePath
        {
            get
            {
                // Prefabs/UIs/Chat/TopNotice.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Chat/TopNotice");
            }
        }

        // 登录界面大区列表
        public static string LoginChooseServerElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Login/LoginChooseServerElementView");
            }
        }

        // 登录界面中的大区Item
        public static string LoginChooseToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Login/LoginChooseToggleElementView");
            }
        }

        // 更换头像界面
        public static string HumanChangeTouXiangElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Human/HumanChangeTouXiangElementView");
            }
        }

        // 更换头像界面
        public static string HumanChangeTouXiangKuangElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Human/HumanChangeTouXiangKuangElementView");
            }
        }

        // 据点列表页
        public static string JuDianListElementViewResourcePath
        {
            get
            {
                // The map list pages from here to LueDuoKuang all resolve into
                // Prefabs/UIs/ZhenYing/WorldMap/ElementView, e.g.
                // Prefabs/UIs/ZhenYing/WorldMap/ElementView/JuDianListElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JuDianListElementView");
            }
        }

        // 要塞列表页
        public static string YaoSaiListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YaoSaiListElementView");
            }
        }

        // 有天列表页
        public static string YouTianListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YouTianListElementView");
            }
        }

        // 战灵矿列表页
        public static string ZhanLingKuangListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/ZhanLingKuangListElementView");
            }
        }

        // 军团矿列表页
        public static string JunTuanKuangListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JunTuanKuangListElementView");
            }
        }

        // 掠夺矿列表页
        public static string LueDuoKuangListElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/LueDuoKuangListElementView");
            }
        }

        // 连续充值主界面
        public static string ActivityLianXuChongZhiElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Activity/LianXuChongZhi/ActivityLianXuChongZhiElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiElementView");
            }
        }

        // 点击toggle预览奖励
        public static string ActivityLianXuChongZhiJiangLiYuLanElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiJiangLiYuLanElementView");
            }
        }

        // 云游商人主界面
        public static string ActivityYunYouShangRenElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenElementView");
            }
        }

        // 限时特惠
        public static string ActivityLimitTimeZheKouViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/LimitTimeZheKouElementView");
            }
        }

        // 云游商人领取奖励界面
        public static string ActivityYunYouShangRenRewardElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenRewardElementView");
            }
        }

        // 反击该任务Item
        public static string FanJiZhanMissionElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/FanJiZhan/FanJiZhanMissionElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "FanJiZhan/FanJiZhanMissionElementView");
            }
        }

        // 占地军势力排行榜
        public static string ZhanDiRankingElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Activity/ZhanDiRankingElementView");
            }
        }

        // 王者征霸奖励预览
        public static string WangZheZhengBaAwardPreviewElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/WangZheZhengBa/WangZheZhengBaAwardPreviewElementView.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "WangZheZhengBa/WangZheZhengBaAwardPreviewElementView");
            }
        }

        #region 成语消消乐相关界面
        // 成语-小汉字
        public static string IdiomWordElementViewResourcePath
        {
            get
            {
                // Idiom prefabs sit under Prefabs/UIs/Idiom, so they count as UI prefabs. The
                // idiom data folders, by contrast, are absolute paths under ArchivePath set in the
                // static constructor.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/IdiomWordElementView");
            }
        }

        // 成语-弗头
        public static string IdiomAnswerElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/IdiomAnswerElementView");
            }
        }

        // 成语-弗头
        public static string IdiomElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/IdiomElementView");
            }
        }

        // 成语-红包雨
        public static string IdiomRedEnvelopeElementViewResourcePath
        {
            get
            {
                // Resolves to Prefabs/UIs/Idiom/RedEnvelope1.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/RedEnvelope1");
            }
        }

        // 成语-成语升级
        public static string IdiomRoleLevelUpElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/Role/IdiomRoleLevelUpElementView");
            }
        }

        // 成语-仙友
        public static string IdiomXianYouElementViewResourcePath
        {
            get
            {
                // Prefabs/UIs/Idiom/XianYou/IdiomXianYouElementView; the TuJian view below shares
                // the XianYou subfolder.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/XianYou/IdiomXianYouElementView"); 
            }
        }

        // 成语-仙友图鉴
        public static string IdiomXianYouTuJianElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/XianYou/IdiomXianYouTuJianElementView");
            }
        }

        // 成语-典故界面
        public static string IdiomDianGuElementViewResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/Activity/IdiomDianGuElementView");
            }
        }
        
        // 成语-元宝特效
        public static string IdiomYuanBaoEffectResourcePath
        {
            get
            {
                // Prefabs/UIs/Idiom/YuanBao.
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/YuanBao");
            }
        }
        
        // 成语-奖励界面
        public static string IdiomRewardResourcePath
        {
            get
            {
                return CombinePath(PathUtils.PrefabsUIsResourcePath, "Idiom/IdiomReward");
            }
        }
        #endregion

        #endregion

        #region 网络地址

        // 广播下载地址
        public static string GuangBoDownloadUrl
        {
            get
            {
                // Returns a fixed literal address. Unlike LogUploadUrl below, it is neither built
                // with CombinePath nor read from ClientConfig, so it does not change with channel
                // or server.
                return "http://192.168.0.165/guangbo.json";
            }
        }

        // 日志上传地址
        public static string LogUploadUrl
        {
            get
            {
                // Reads ClientConfig through ManagerMediator on every access. StringUtils.ToEnum
                // turns the Channel string into the Channel enum, with Channel.Default passed as
                // its second argument; the enum is cast to int and used as the row id for
                // GetTableData<TableTemplateChannel>, and that row's LogUploadURI is joined onto
                // UploadServerBaseURL. CombinePath puts one slash between them, so a base ending
                // in /up and a URI of /log give .../up/log. The getter dereferences the config and
                // the row, so it works only once both are loaded.
                return CombinePath(ManagerMediator.DataManager.ConfigManager.ClientConfig.UploadServerBaseURL,
                    ManagerMediator.DataManager.GetTableData<TableTemplateChannel>((int)StringUtils.ToEnum<Channel>(ManagerMediator.DataManager.ConfigManager.ClientConfig.Channel, Channel.Default)).LogUploadURI);
            }
        }

        #endregion

        #region 操作

        #region 路径转换

        /// <summary>
        /// 获取Resources资源文件夹下文件路径（带扩展名）
        /// </summary>
        public static string GetFullPathFromAssetPathWithExtension(string assetPath)
        {
            // Strips the Assets/Resources prefix but keeps the extension, then rebases onto the
            // absolute data path: Assets/Resources/Configs/UIs/UIConfig.json becomes
            // <data>/Resources/Configs/UIs/UIConfig.json. An input outside Assets/Resources yields
            // an empty resource path, so the result is just <data>/Resources/, the folder itself.
            string resourcePath = GetResourcePathFromAssetPathWithExtension(assetPath);
            return GetFullPathFromResourcePath(resourcePath);
        }

        /// <summary>
        /// 获取Resources资源文件夹下文件路径（不带扩展名）
        /// </summary>
        public static string GetFullPathFromAssetPath(string assetPath)
        {
            // Same as above but without the extension:
            // Assets/Resources/Prefabs/UIs/LoadingView.prefab gives
            // <data>/Resources/Prefabs/UIs/LoadingView, an absolute path missing the file's
            // extension.
            string resourcePath = GetResourcePathFromAssetPath(assetPath);
            return GetFullPathFromResourcePath(resourcePath);
        }

        /// <summary>
        /// 从Resources到全路径
        /// </summary>
        public static string GetFullPathFromResourcePath(string resourcePath)
        {
            // Three-part join of data path, Resources and the relative path. CombinePath drops one
            // leading slash from the last part, so /Bytes/X and Bytes/X give the same result.
            return CombinePath(AssetsPath, ResourcesName, resourcePath);
        }

        /// <summary>
        /// 获取Resources相对路径（带扩展名）
        /// </summary>
        public static string GetResourcePathFromFullPath(string fileFullPath)
        {
            // CombinePath(AssetsPath, ResourcesName) gives <data>/Resources, which
            // MakeRelativePath uses as the base folder, so
            // <data>/Resources/Bytes/AllConfigData.bytes comes back as Bytes/AllConfigData.bytes.
            // A file outside Resources gives a path that climbs with ../, e.g. ../Scenes/a.unity,
            // rather than an empty string.
            return MakeRelativePath(CombinePath(AssetsPath, ResourcesName), fileFullPath);
        }

        /// <summary>
        /// 获取Assets相对路径（带扩展名）
        /// </summary>
        public static string GetAssetPathFromFullPath(string fileFullPath)
        {
            // Made relative to the data path and then prefixed with Assets:
            // <data>/Resources/Prefabs/A.prefab gives Assets/Resources/Prefabs/A.prefab. If
            // MakeRelativePath returns an empty string, for a null or empty input, the result is
            // Assets/.
            return CombinePath(AssetsName, MakeRelativePath(AssetsPath, fileFullPath));
        }

        public static string GetPatchBundleKeyFromAssetPath(string assetPath)
        {
            // Flattens a path into a single key: both separators become _, surrounding whitespace
            // is trimmed and the text is lower-cased, so Assets/Resources/Prefabs/A.prefab becomes
            // assets_resources_prefabs_a.prefab. PathToNameString gives the same result.
            return assetPath.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        public static string GetAssetPathFromPatchBundleKey(string patchBundleKey)
        {
            // Reverses only the separators: every _ becomes /, including underscores that were
            // part of the original names, and case is not restored, so
            // assets_resources_ui_main.prefab comes back as assets/resources/ui/main.prefab. The
            // round trip gives back the original only for lower-case paths with no underscores.
            return patchBundleKey.Replace("_", "/");
        }

        public static string GetArchivePathFromAssetPath(string assetPath)
        {
            // Joins onto the per-version download folder and lower-cases the entire result, the
            // persistent data prefix included: Assets/Resources/A.prefab becomes
            // <archive>/V/assets/resources/a.prefab, all in lower case. GetFullPathFromArchivePath
            // does not lower-case, so the two can differ for the same input.
            return CombinePath(DownloadArchivePath, assetPath).ToLower();
        }

        /// <summary>
        /// 获取Resources相对路径（不带扩展名）
        /// </summary>
        public static string GetResourcePathFromAssetPath(string assetPath)
        {
            // The prefix test has no trailing separator, so a sibling folder such as
            // Assets/ResourcesExtra/A.prefab also passes and yields Extra/A. Anything else yields
            // an empty string, which callers must read as not under Resources, and a null input
            // throws on StartsWith.
            if (assetPath.StartsWith(ResourcesAssetPath))
            {
                // ChangeExtension(null) drops the extension before the prefix is cut and the
                // leftover slash trimmed: Assets/Resources/Prefabs/UIs/LoadingView.prefab gives
                // Prefabs/UIs/LoadingView.
                return Path.ChangeExtension(assetPath, null).Substring(ResourcesAssetPath.Length).TrimStart('/');
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取Resources相对路径（含扩展名）
        /// </summary>
        public static string GetResourcePathFromAssetPathWithExtension(string assetPath)
        {
            // Same prefix rule, but the extension is left alone: Assets/Resources/Bytes/X.bytes
            // gives Bytes/X.bytes. GetFullPathFromAssetPathWithExtension relies on getting either
            // this relative form or an empty string.
            if (assetPath.StartsWith(ResourcesAssetPath))
            {
                return assetPath.Substring(ResourcesAssetPath.Length).TrimStart('/');
            }
            return string.Empty;
        }

        /// <summary>
        ///  获取Assets相对路径（带扩展名）
        /// </summary>
        public static string GetAssetPathFromResourcePath(string resourcePath)
        {
            // Plain prefixing: Prefabs/UIs/LoadingView gives
            // Assets/Resources/Prefabs/UIs/LoadingView. No extension is added, so an extensionless
            // resource path gives an extensionless asset path.
            return CombinePath(ResourcesAssetPath, resourcePath);
        }

        /// <summary>
        ///  获取预设相对路径（预设key）
        /// </summary>
        public static string GetPrefabPathFromResourcePath(string assetPath)
        {
            // Despite the parameter name, the input must be a Resources-relative path that begins
            // with Prefabs. Prefabs/UIs/LoadingView.prefab gives the key UIs/LoadingView, while
            // Assets/Resources/Prefabs/X does not start with Prefabs and gives an empty string.
            if (assetPath.StartsWith(PrefabsResourcePath))
            {
                return Path.ChangeExtension(assetPath, null).Substring(PrefabsResourcePath.Length).TrimStart('/');
            }
            return string.Empty;
        }

        /// <summary>
        ///  预设key转换预设相对路径（预设key）
        /// </summary>
        public static string GetResourcePathFromPrefabPath(string prefabPath)
        {
            // Inverse of the above for keys: UIs/LoadingView gives back Prefabs/UIs/LoadingView,
            // without whatever extension was stripped on the way in.
            return CombinePath(PrefabsResourcePath, prefabPath);
        }

        /// <summary>
        ///  音频相对路径（音频key）转换全路径（预设key）
        /// </summary>
        public static string GetResourcePathFromAudioPath(string audioPath)
        {
            // Prefixes the Audios folder, so an audio key Battle/Hit gives Audios/Battle/Hit.
            return CombinePath(AudiosResourcePath, audioPath);
        }

        /// <summary>
        /// StreamingAssets资源中不能直接访问文件夹中资源，不能有子文件夹，先编译出来在编目录，所有将目录路径转换为文件路径
        /// </summary>
        /// <param name="filePath"> 文件路径 </param>
        /// <returns> 转换后文件路径 </returns>
        public static string GetStreamingAssetsBundlePath(string filePath)
        {
            // A path not under the streaming-assets folder, such as an archive or absolute file
            // path, passes through unchanged.
            if (!filePath.StartsWith(StreamingAssetsWWWPath))
            {
                return filePath;
            }
            // 转换流媒体真实文件路径 XXX/StreamingAssets/.... -> 下载目录/assets/streamingassets/....
            string newFilePath = GetArchivePathFromAssetPath(CombinePath(AssetsName, StreamingAssetsName, filePath.Substring(StreamingAssetsWWWPath.Length)).TrimStart('/'));
            // The rebuilt path goes through GetArchivePathFromAssetPath, so
            // <streaming>/Audio/Bank.bytes maps to
            // <archive>/V/assets/streamingassets/audio/bank.bytes, the whole string lower-cased. A
            // downloaded copy there wins; when none exists, the original streaming path is
            // returned, so the packaged file is the fallback. File.Exists touches the disk on each
            // call.
            if (!File.Exists(newFilePath))
            {
                return filePath;
            }            
            return newFilePath;
        }

        /// <summary>
        /// 获取Resources资源文件夹下文件下载路径（AssetBundle的）
        /// </summary>
        /// <param name="fileArchivePath"> 相对路径 </param>
        /// <returns> 转换后文件路径 </returns>
        public static string GetFullPathFromArchivePath(string fileArchivePath)
        {
            // Not lower-cased, unlike GetArchivePathFromAssetPath: an archive-relative
            // Assets/X.bytes gives <archive>/V/Assets/X.bytes.
            return CombinePath(DownloadArchivePath, fileArchivePath);
        }

        /// <summary>
        /// 获取Resources资源文件夹下文件下载路径（AssetBundle的）
        /// </summary>
        /// <param name="fileFullPath"> 全路径 </param>
        /// <returns> 转换后文件路径 </returns>
        public static string GetArchivePathFromFullPath(string fileFullPath)
        {
            // A prefix test against the download folder, then the remainder minus its leading
            // slash: <archive>/V/assets/a.prefab gives assets/a.prefab, and anything else gives an
            // empty string. A path from GetArchivePathFromAssetPath passes only when
            // DownloadArchivePath has no upper-case letters, since that method lower-cases the
            // prefix too.
            if (fileFullPath.StartsWith(DownloadArchivePath))
            {
                return fileFullPath.Substring(DownloadArchivePath.Length).TrimStart('/');
            }
            return string.Empty;
        }
        #endregion

        #region 目录
        [IFix.Core.IDTagAttribute(1)]
        public static void DirectoryCreate(string dirName, bool recursive = true)
        {
            // The string overload only checks for existence and then hands a DirectoryInfo to the
            // overload below; the static constructor uses it for ArchivePath.
            if (Directory.Exists(dirName))
            {
                return;
            }
            DirectoryCreate(new DirectoryInfo(dirName), recursive);
        }

        [IFix.Core.IDTagAttribute(0)]
        public static void DirectoryCreate(DirectoryInfo dirInfo, bool recursive = true)
        {
            if (dirInfo.Exists)
            {
                return;
            }
            // With recursive set, missing ancestors are created by recursing up the Parent chain
            // before this folder is created, so for /a/b/c with only /a present, b is created and
            // then c. A root has a null Parent, which ends the climb. With recursive false, the
            // method calls Create directly.
            if (recursive)
            {
                if (dirInfo.Parent != null && !dirInfo.Parent.Exists)
                {
                    DirectoryCreate(dirInfo.Parent, true);
                }
            }
            dirInfo.Create();
        }

        public static void DirectoryMove(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }
            // A move here is copy-then-delete, not a rename. Files are copied into destDirName
            // alongside anything already there, then the whole source tree is deleted. Source
            // subfolders that hold no files are not recreated, because only files are copied, and
            // if the copy throws, the delete is never reached and the source stays.
            DirectoryCopy(sourceDirName, destDirName);
            DirectoryDelete(sourceDirName, true);
        }

        public static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }
            if (!Directory.Exists(destDirName))
            {
                // Only the destination root is created here. No subfolder is created by this
                // method, so files in nested folders depend on FileUtils.FileCopy handling their
                // folders.
                Directory.CreateDirectory(destDirName);
            }
            List<string> fileList = GetFilesInDirectory(sourceDirName);
            foreach (string filePath in fileList)
            {
                // GetFilesInDirectory lists every file recursively as absolute paths.
                // MakeRelativePath rebases each one on the source, so <src>/sub/deep/f.txt becomes
                // sub/deep/f.txt before being joined onto destDirName, which keeps the tree shape.
                string relativePath = MakeRelativePath(sourceDirName, filePath);
                string newFilePath = CombinePath(destDirName, relativePath);
                FileUtils.FileCopy(filePath, newFilePath);
            }
        }

        public static void DirectoryDelete(string dirName, bool recursive = true)
        {
            if (!Directory.Exists(dirName))
            {
                return;
            }

            // Depth-first: subfolders are emptied and removed before this folder's own files, so
            // the final Directory.Delete, which is non-recursive, finds the folder empty. With
            // recursive false and a subfolder present, that final call throws because the folder
            // is not empty.
            if (recursive)
            {
                foreach (string directory in Directory.GetDirectories(dirName))
                {
                    DirectoryDelete(directory, recursive);
                }
            }

            foreach (string file in Directory.GetFiles(dirName))
            {
                FileAttributes attributes = File.GetAttributes(file);

                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // A read-only file is made writable before deletion. XOR clears the bit here
                    // because the test has just shown it is set, and it leaves the other
                    // attributes as they were.
                    File.SetAttributes(file, attributes ^ FileAttributes.ReadOnly);
                }

                File.Delete(file);
            }

            Directory.Delete(dirName);
        }

        public static void DirectoryDeleteOnlyFiles(string dirName, string pattern = "*")
        {
            if (!Directory.Exists(dirName))
            {
                return;
            }

            // Only files directly in dirName that match the pattern are deleted; subfolders, their
            // files and the folder itself remain. A missing folder is a no-op.
            foreach (string file in Directory.GetFiles(dirName, pattern))
            {
                FileAttributes attributes = File.GetAttributes(file);

                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(file, attributes ^ FileAttributes.ReadOnly);
                }

                File.Delete(file);
            }
        }

        [IFix.Core.IDTagAttribute(1)]
        public static List<string> GetFilesInDirectory(string dirName, string pattern = "*", bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                // A missing folder and a path to a file both log and return an empty list, so a
                // caller cannot tell them apart from an empty folder.
                LogManager.LogError("GetFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }
            return GetFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        [IFix.Core.IDTagAttribute(1)]
        public static List<string> GetFilesInDirectories(string[] dirNames, string pattern = "*", bool recursive = true)
        {
            // A null or empty array gives an empty list without logging.
            if (dirNames == null || dirNames.Length == 0)
            {
                return new List<string>();
            }
            DirectoryInfo[] directoryInfos = new DirectoryInfo[dirNames.Length];
            for (int i = 0, count = dirNames.Length; i < count; i++)
            {
                // Every name is checked before any listing starts: one entry that is not a folder
                // logs and discards the whole request, returning an empty list even if the other
                // entries are valid.
                if (!IsDirectory(dirNames[i]))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", dirNames[i]);
                    return new List<string>();
                }
                directoryInfos[i] = new DirectoryInfo(dirNames[i]);
            }
            return GetFilesInDirectories(directoryInfos, pattern, recursive);
        }

        [IFix.Core.IDTagAttribute(0)]
        public static List<string> GetFilesInDirectory(DirectoryInfo directoryInfo, string pattern, bool recursive = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }
            List<string> fileList = new List<string>();
            if (!directoryInfo.Exists && pattern.Trim() == string.Empty)
            {
                return fileList;
            }
            try
            {
                // This folder's files come first, then each subfolder's files depth-first, all as
                // absolute paths. A failure while listing this folder's files is logged and the
                // folder contributes none, but the subfolder listing is outside the try, so an
                // error there propagates to the caller.
                FileInfo[] fileInfolist = directoryInfo.GetFiles(pattern);
                foreach (FileInfo fileInfoItem in fileInfolist)
                {
                    fileList.Add(fileInfoItem.FullName);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            if (recursive)
            {
                // 从文件夹下去找
                DirectoryInfo[] directories = directoryInfo.GetDirectories();
                foreach (DirectoryInfo directory in directories)
                {
                    fileList.AddRange(GetFilesInDirectory(directory, pattern, true));
                }
            }
            return fileList;
        }

        [IFix.Core.IDTagAttribute(0)]
        public static List<string> GetFilesInDirectories(DirectoryInfo[] directoryInfos, string pattern, bool recursive = true)
        {
            List<string> fileList = new List<string>();
            foreach (DirectoryInfo directory in directoryInfos)
            {
                if (!IsDirectory(directory.FullName))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", directory.FullName);
                    // Unlike the string[] overload, an entry that is not a folder here ends the
                    // loop but keeps the files gathered from the entries before it, so the result
                    // can be partial.
                    break;
                }
                if (!directory.Exists && pattern.Trim() == string.Empty)
                {
                    continue;
                }
                try
                {
                    FileInfo[] fileInfolist = directory.GetFiles(pattern);
                    foreach (FileInfo fileInfoItem in fileInfolist)
                    {
                        fileList.Add(fileInfoItem.FullName);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                // Subfolders are walked through the single-folder overload, so their files come
                // out in the same order GetFilesInDirectory would give.
                if (!recursive)
                {
                    continue;
                }
                // 从文件夹下去找
                DirectoryInfo[] directories = directory.GetDirectories();
                foreach (DirectoryInfo tempDir in directories)
                {
                    fileList.AddRange(GetFilesInDirectory(tempDir, pattern, true));
                }
            }

            return fileList;
        }

        [IFix.Core.IDTagAttribute(1)]
        public static List<string> GetMultiFilesInDirectory(string dirName, string[] patterns, bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }
            return GetMultiFilesInDirectory(new DirectoryInfo(dirName), patterns, recursive);
        }

        [IFix.Core.IDTagAttribute(0)]
        public static List<string> GetMultiFilesInDirectory(DirectoryInfo directoryInfo, string[] patterns, bool recursive = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }
            List<string> fileList = new List<string>();
            // Each pattern runs its own full walk and the results are concatenated in pattern
            // order, so for a.json the patterns *.json and a*.json list it twice. A null patterns
            // array throws in the foreach.
            foreach (string pattern in patterns)
            {
                fileList.AddRange(GetFilesInDirectory(directoryInfo, pattern, recursive));
            }
            return fileList;
        }

        [IFix.Core.IDTagAttribute(1)]
        public static void DeleteFilesInDirectory(string dirName, string pattern, bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", dirName);
                return;
            }
            DeleteFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        [IFix.Core.IDTagAttribute(0)]
        public static void DeleteFilesInDirectory(DirectoryInfo directoryInfo, string pattern, bool isRecursion = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return;
            }
            // A missing folder or a blank or whitespace pattern means delete nothing and return at
            // once, so no subfolder is visited either.
            if (!directoryInfo.Exists || pattern.Trim() == string.Empty)
            {
                return;
            }
            try
            {
                FileInfo[] fileInfolist = directoryInfo.GetFiles(pattern);
                foreach (FileInfo fileItem in fileInfolist)
                {
                    // All deletions in this folder share one try: the first file that fails to
                    // delete is logged and the remaining matches in this folder are skipped, yet
                    // the recursion below still goes into the subfolders. Folders themselves are
                    // never removed.
                    fileItem.Delete();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            if (!isRecursion)
            {
                return;
            }
            // 从文件夹下去找
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            foreach (DirectoryInfo tempDir in directories)
            {
                DeleteFilesInDirectory(tempDir, pattern, true);
            }
        }

        /// <summary>
        /// Returns false for null, empty and missing paths and for files, because Directory.Exists
        /// is false for all of these; the attribute test then confirms the Directory flag.
        /// MakeRelativePath and the listing helpers rely on it to tell files from folders.
        /// </summary>
        public static bool IsDirectory(string path)
        {
            // 判断给出的是否是文件夹
            return Directory.Exists(path) && (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
        }

        public static bool IsEmptyDirectory(string path)
        {
            // A path that is not a folder counts as empty, and so does a folder whose subfolders
            // hold no files, because the count is of files found recursively rather than of
            // entries. For a non-folder, the short-circuit skips GetFilesInDirectory, so nothing
            // is logged.
            return !IsDirectory(path) || GetFilesInDirectory(path).Count <= 0;

        }
        #endregion

        #region 文件路径

        // 路径转换
        // input : /MyDir/SubDir/MyFile.ext
        // => /MyDir/SubDir/
        // => MyFile.ext
        // => .ext
        // output : ../../MyFile.ext

        public static string MakeRelativePath(string fromPath, string toPath)
        {
            // Null or empty on either side gives an empty string, which callers such as
            // GetAssetPathFromFullPath then combine as is.
            if (string.IsNullOrEmpty(fromPath) || string.IsNullOrEmpty(toPath))
                return string.Empty;

            string fromAbsolutePath = Path.GetFullPath(fromPath);
            // Both ends are made absolute against the current directory, and a side that is not an
            // existing folder is treated as a file and replaced by its parent. A folder that does
            // not exist yet is therefore treated as a file, and a root has no parent (null), which
            // leads to the empty return below.
            if (!IsDirectory(fromAbsolutePath))
                fromAbsolutePath = Path.GetDirectoryName(fromAbsolutePath);

            string toAbsolutePath = Path.GetFullPath(toPath);
            if (!IsDirectory(toAbsolutePath))
                toAbsolutePath = Path.GetDirectoryName(toAbsolutePath);

            if (fromAbsolutePath == null || toAbsolutePath == null)
            {
                return string.Empty;
            }

            string relativePath;
            if (new Uri(fromAbsolutePath) == new Uri(toAbsolutePath))
            {
                // When both sides are the same folder, the answer is just the last name of toPath:
                // from <data>/Resources to <data>/Resources/a.txt gives a.txt. If toPath is that
                // folder itself, the result is the folder's own name, such as Resources.
                relativePath = Path.GetFileName(toPath);
            }
            else
            {
                // Appending . gives the base URI a folder form, so MakeRelativeUri works relative
                // to that folder rather than its parent. Unescaping afterwards turns %20 and other
                // escapes back into the plain characters.
                fromAbsolutePath = CombinePath(fromAbsolutePath, ".");
                Uri fromUri = new Uri(fromAbsolutePath);
                Uri toUri = new Uri(toAbsolutePath);
                // For example, from <data>/Resources to
                // <data>/Resources/Configs/UIs/UIConfig.json: the target folder is
                // <data>/Resources/Configs/UIs, the relative URI is Configs/UIs, and the file name
                // added below gives Configs/UIs/UIConfig.json. From <data>/Resources to
                // <data>/Scenes/a.unity the result is ../Scenes/a.unity.
                relativePath = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());
                // Forward slashes become the platform separator here, but the CombinePath call
                // below turns them back into /. Where the separator is \, a folder target
                // therefore comes back with \ and a file target with /.
                relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

                // The file name is added back only for a target that is not a folder, because the
                // relative URI was computed to its parent folder.
                if (!IsDirectory(toPath))
                {
                    relativePath = CombinePath(relativePath, Path.GetFileName(toPath));
                }
            }

            return relativePath;
        }

        // 路径处理

        /// <summary>
        /// 处理路径（ /XXX/XX/XX ）
        /// </summary>
        /// <param name="paths"> 一个字符表示一个层级 </param>
        /// <returns></returns>
        public static string CombinePath(params string[] paths)
        {
            // An empty argument list logs and returns an empty string. A null element throws on
            // Replace, since no element is checked for null.
            if (paths.Length == 0)
            {
                LogManager.LogError("CombinePath paths is empty");
                return string.Empty;
            }

            string tempPath = paths[0].Replace("\\", "/");
            StringBuilder combinePath = new StringBuilder();
            const string FileDelimiter = "/";
            // The first part keeps any leading slash, so absolute roots survive, and it always
            // ends with exactly one added or existing slash: CombinePath("a") alone gives a/, and
            // CombinePath("a/", "b") gives a/b.
            if (!tempPath.EndsWith(FileDelimiter))
            {
                tempPath += FileDelimiter;
            }
            combinePath.Append(tempPath);

            for (int i = 1; i < paths.Length; i++)
            {
                string tempStr = paths[i].Replace("\\", "/");
                // Later parts lose only one leading slash: /b becomes b, but //b keeps one and
                // produces a double slash. A leading backslash counts too, because it has just
                // been turned into /.
                if (tempStr.StartsWith("/"))
                {
                    tempStr = tempStr.Substring(1);
                }
                // Every part except the last ends with one slash. The last part is appended as
                // given, so ("a", "b/") gives a/b/ while ("a", "b") gives a/b. An empty middle
                // part adds a bare slash, so ("a", "", "b") gives a//b, and an empty last part
                // leaves a/.
                if (i != paths.Length - 1)
                {
                    if (tempStr.EndsWith("/"))
                    {
                        tempStr = tempStr.Substring(0, tempStr.Length - 1) + FileDelimiter;
                    }
                    else
                    {
                        tempStr += FileDelimiter;
                    }
                }
                combinePath.Append(tempStr);
            }
            // The result is a new string on each call, with no resolving of . or .. segments; this
            // is why RootPath keeps its ../ parts.
            return combinePath.ToString();
        }

        // 获取去掉后缀的路径
        public static string GetPathWithoutExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            // Cuts at the last dot anywhere in the path, not only in the file name:
            // Prefabs/UIs/X.prefab gives Prefabs/UIs/X, but Data.v1/readme, with a dot in the
            // folder and none in the file, gives Data. A path with no dot comes back unchanged,
            // and .meta on its own becomes empty.
            int lastPoint = path.LastIndexOf('.');
            if (lastPoint < 0 || lastPoint >= path.Length)
            {
                return path;
            }
            return path.Substring(0, lastPoint);
        }

        // 获取指定文件的扩展名，不带点号
        public static string GetExtensionWithoutPoint(string name)
        {
            // Path.GetExtension yields the extension with its dot, an empty string, or null for a
            // null input, and the empty and null cases are returned as they are: a.json gives
            // json, archive.tar.gz gives gz, README gives an empty string.
            string extension = Path.GetExtension(name);

            if (string.IsNullOrEmpty(extension))
            {
                return extension;
            }

            if (extension[0] != '.')
            {
                return extension;
            }

            return extension.Substring(1);

        }

        public static string GetExtensionWithPoint(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            // Null or empty input comes back as given; otherwise the result is what
            // Path.GetExtension returns, e.g. .json for a.json and an empty string for README.
            string extension = Path.GetExtension(name);

            if (!string.IsNullOrEmpty(extension) && !extension.StartsWith("."))
            {
                return StringUtils.LinkText(".", extension);
            }

            return extension;
        }

        // 将路径字符串中的分隔符（/ \）替换为下划线并转为小写
        public static string PathToNameString(string pathString)
        {
            // The same transformation as GetPatchBundleKeyFromAssetPath: Prefabs/UIs/A gives
            // prefabs_uis_a.
            return pathString.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        /// <summary>
        /// 删除Untiy目录，目录和同名的meta文件都需要删除
        /// </summary>
        public static void DeleteUnityDirectory(string path)
        {
            DirectoryDelete(path, true);
            // The tree is deleted first, then Path.ChangeExtension turns Assets/Foo into
            // Assets/Foo.meta for the sibling meta file. ChangeExtension replaces an existing
            // extension, so a folder named Foo.v2 maps to Foo.meta, and a trailing slash gives
            // Foo/.meta. Pass the bare folder path, with no dot in its last name, for the right
            // meta file to be found.
            FileUtils.FileDelete(Path.ChangeExtension(path, "meta"));
        }

        public static DirectoryInfo[] GetChildDirectories(string path)
        {
            DirectoryInfo direction = new DirectoryInfo(path);
            // Returns only the immediate children, as DirectoryInfo objects. For a missing folder,
            // GetDirectories throws rather than returning an empty array.
            return direction.GetDirectories();
        }
        // 设置服务器列表路径
        public static void SetServerList (string serverList)
        {
            PathUtils.ServerListFileName = serverList;
            // The name and the path must change together: the static constructor derives the path
            // only once, and this is the only place in the class that derives it again. The name
            // may contain subfolders, so cn/serverlist.json gives <archive>/cn/serverlist.json,
            // and that subfolder is not created here.
            PathUtils.ServerListFilePath = CombinePath(PathUtils.ArchivePath, PathUtils.ServerListFileName);

        }
        
        #endregion

        #endregion
    }
}
