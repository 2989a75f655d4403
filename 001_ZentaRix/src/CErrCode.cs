/// <summary>
/// Collects integer result codes as constants grouped by module. Success is 0 and every error is
/// negative. System errors take -10001 to -10013, and most game modules own a block starting at a
/// multiple of 100 from -20000 down, with specific codes counting down by one from that start.
/// Every value in the class is distinct, so a code names one case only. Being const, each value is
/// compiled into the code that reads it, so changing one means rebuilding every assembly that uses
/// it.
/// </summary>
public class CErrCode
{
    #region 协议返回，常用错误码
    /// <summary>
    /// This is the only non-negative code, so a result's sign is enough to tell success from any
    /// failure listed here.
    /// </summary>
    public const int ERR_CommonSucess = 0;    // 协议成功返回码
    #endregion

    #region 系统错误码
    /// <summary>
    /// System codes sit apart from module codes, in the -10000s. A new system error would take
    /// -10014.
    /// </summary>
    public const int ERR_SYS_ERROR = -10001;    // 系统错误
    public const int ERR_SYS_NOT_ENOUGH_MEMORY = -10002;    // 系统分配内存失败
    public const int ERR_SYS_TIMEOUT = -10003;    // 系统超时
    public const int ERR_SYS_THREAD_ERROR = -10004;    // 线程错误
    public const int ERR_SYS_COROUTINE_ERROR = -10005;    // 协程错误
    public const int ERR_SYS_TXT_ERROR = -10006;    // 字符串错误
    public const int ERR_SYS_TXT_LENGTH_ERROR = -10007;    // 字符串长度错误
    public const int ERR_SYS_TXT_LENGTH_TOO_SHORT = -10008;    // 字符串长度太短
    public const int ERR_SYS_TXT_LENGTH_TOO_LONG = -10009;    // 字符串长度太长
    public const int ERR_SYS_TXT_LENGTH_INVALID_CHAR = -10010;    // 字符串含有非法字符
    public const int ERR_SYS_TXT_IS_EMPTY = -10011;		// 字符串类型为空
    public const int ERR_SYS_MODULE_ERROR = -10012;    // 模块错误
    public const int ERR_SYS_MODULE_NOT_FOUND = -10013;    // 模块未找到
    #endregion

    #region 活动模块
    public const int ERR_ACTIVITY_ERROR = -20000;    // 活动错误
    #endregion

    #region AI模块
    /// <summary>
    /// Module blocks are 100 wide, so a code maps to its module by truncating division. For
    /// example, -20102 / 100 is -201 in C#, and times 100 that gives -20100, this block's generic
    /// code.
    /// </summary>
    public const int ERR_AI_ERROR = -20100;    // AI错误
    public const int ERR_AI_PATH_ERROR = -20101;    // 寻路算法错误
    public const int ERR_AI_PATH_CANNOT_ARRIVAL = -20102;    // 无法到达
    public const int ERR_AI_PATH_HAS_ARRIVAL = -20103;    // 已经到达
    public const int ERR_AI_PATH_HAS_OBST = -20104;    // 有障碍物
    public const int ERR_AI_PATH_CANNOT_MOVE = -20105;    // 无法移动
    #endregion

    #region 动画模块
    public const int ERR_ANIMATION_ERROR = -20300;    // 动画错误
    public const int ERR_ANIMATION_PARAMETER_ERROR = -20301;    // 动画参数错误
    #endregion

    #region 角色模块
    /// <summary>
    /// Codes -20401 to -20412 are consecutive. A new character error would take -20413, staying
    /// above -20500, where the mount block begins.
    /// </summary>
    public const int ERR_CHARACTER_ERROR = -20400;    // 角色错误
    public const int ERR_CHARACTER_CONFIG_CLOTH_ERROR = -20401;    // 角色装扮配置错误
    public const int ERR_CHARACTER_CONFIG_WEAPON_ERROR = -20402;    // 角色武器配置错误
    public const int ERR_CHARACTER_CONFIG_NPC_ERROR = -20403;    // 角色NPC配置错误
    public const int ERR_CHARACTER_CONFIG_OGRE_ERROR = -20404;    // 角色怪物配置错误
    public const int ERR_CHARACTER_CONFIG_ITEM_ERROR = -20405;    // 角色物件配置错误
    public const int ERR_CHARACTER_CONFIG_ACTION_ERROR = -20406;    // 角色动作配置错误
	public const int ERR_CHARACTER_NOT_FOUND = -20407;    // 角色没有找到
	public const int ERR_CHARACTER_NO_SELECTION = -20408;    // 没有选择角色
	public const int ERR_CHARACTER_TOO_MANY_ROLES = -20409;    // 创建角色数量太多
    public const int ERR_CHARACTER_COLLECT_NOTASK = -20410;    // 采集时没有对应的交付任务
    public const int ERR_CHARACTER_COLLECT_NOITEM = -20411;    // 采集时不满足交付物品的需求
    public const int ERR_CHARACTER_LOAD_ASSET_ERROR = -20412;    // 不能加载角色资源，模型或动画错误
    #endregion

    #region 坐骑模块
    /// <summary>
    /// Mount codes end at -20503. The next free value is -20504, below which the chat block starts
    /// at -20600.
    /// </summary>
    public const int ERR_MOUNT_ERROR = -20500;    // 坐骑模块错误
    public const int ERR_MOUNT_OFF_ERROR = -20501;    // 坐骑脱落错误
    public const int ERR_MOUNT_MAP_ERROR = -20502;    // 地图不能使用坐骑
    public const int ERR_MOUNT_NO_REST = -20503;    // 已经没有休息时间
    #endregion

    #region 聊天模块
    public const int ERR_CHAT_ERROR = -20600;    // 聊天错误
    public const int ERR_CHAT_OWNCHANNEL_FULL = -20601;    // 私聊频道太多，已经达到上限，不能再增加新的频道
    #endregion

    #region 特效模块
    public const int ERR_EFFECT_ERROR = -20700;    // 特效错误
    public const int ERR_EFFECT_CONFIG_NOT_FOUND = -20701;    // 特效配置错误
    #endregion

    #region 引导模块
    public const int ERR_GUIDANCE_ERROR = -20800;    // 引导错误
    #endregion

    #region 国际化模块
    /// <summary>
    /// This block follows guidance at -20800 directly. Blocks need not be adjacent, only
    /// non-overlapping.
    /// </summary>
    public const int ERR_INTERNATIONAL_ERROR = -21000;    // 国际化错误
    #endregion

    #region 日志模块
    public const int ERR_LOG_ERROR = -21100;    // 日志错误
    public const int ERR_LOG_TYPE_ERROR = -21101;    // 日志类型错误
    #endregion

    #region 登陆模块
    public const int ERR_LOGIN_ERROR = -21200;    // 登陆错误
    public const int ERR_LOGIN_UIDPWD_ERROR = -21201;    // 登陆时账号密码错误
    #endregion

    #region 邮件模块
    /// <summary>
    /// This block's first value, -21300, is the GM mail error rather than a plain module error. The
    /// specific mail codes run from -21301 to -21309.
    /// </summary>
    public const int ERR_MAIL_GM_ERROR = -21300;    // 邮件GM错误
    public const int ERR_MAIL_NO_RECEIVER = -21301;    // 邮件没有收件人
    public const int ERR_MAIL_NO_TITLE = -21302;    // 邮件没有标题
    public const int ERR_MAIL_SENDSELF = -21303;    // 邮件发送给自己错误
    public const int ERR_MAIL_NO_SELECTED_MAIL = -21304;    // 邮件没有选择邮件
    public const int ERR_MAIL_HAVE_UNREAD = -21305;    // 邮件还有未读信件，不能删除
    public const int ERR_MAIL_NO_SELECTED_ITEM = -21306;    // 邮件没有选择物品
    public const int ERR_MAIL_NOT_ENOUGH_MONEY = -21307;    // 金钱不足支付邮费
    public const int ERR_MAIL_ITEMS_FULL = -21308;    // 物品列表空间已满
    public const int ERR_MAIL_DELETE_UNREAD = -21309;	// 删除未读邮件
    #endregion

    #region 关系模块
    public const int ERR_RELATION_ERROR = -21400;    // 关系错误
    #endregion

    #region 资源持有
    public const int ERR_RESOURCEHOLDER_ERROR = -21500;    // 资源持有错误
    #endregion

    #region 奖励模块
    public const int ERR_REWARD_ERROR = -21600;    // 奖励错误
    #endregion

    #region 技能模块
    /// <summary>
    /// This block runs unbroken from -21701 to -21727. Checks on the caster come first, then checks
    /// on the target from -21711, then checks on the weapon from -21724.
    /// </summary>
    public const int ERR_SKILL_ERROR = -21700;    // 技能错误
    public const int ERR_SKILL_NOT_ENOUGH_HP = -21701;    // 能量不足
    public const int ERR_SKILL_NOT_ENOUGH_MP = -21702;    // 技能点数不足
    public const int ERR_SKILL_NOT_ENOUGH_ITEM = -21703;    // 物品不足
    public const int ERR_SKILL_YOU_ARE_DIED = -21704;    // 已死亡
    public const int ERR_SKILL_COOL_DOWN = -21705;    // 技能点尚未冷却
    public const int ERR_SKILL_IN_PROTECTION = -21706;    // 新手保护期
    public const int ERR_SKILL_IN_NEUTRALITY = -21707;    // 特定地图中立区
    public const int ERR_SKILL_PK_FREE = -21708;    // 自由PK模式
    public const int ERR_SKILL_ON_RIDE = -21709;    // 禁止骑乘
    public const int ERR_SKILL_STATE_ERROR = -21710;    // 特殊状态
    public const int ERR_SKILL_TARGET_ERROR = -21711;    // 目标错误
    public const int ERR_SKILL_TARGET_NONE = -21712;    // 没有目标
    public const int ERR_SKILL_TARGET_IS_DEAD = -21713;    // 目标已死亡
    public const int	ERR_SKILL_TARGET_IS_LIVING = -21714;    // 目标未死亡
    public const int ERR_SKILL_TARGET_IS_INVALID = -21715;    // 目标无效
    public const int ERR_SKILL_TARGET_IS_ENEMY = -21716;    // 目标对你是敌人，不能收获
    public const int ERR_SKILL_TARGET_IN_PROTECTION = -21717;    // 目标在保护期，不能PK
    public const int ERR_SKILL_TARGET_PK_FREE = -21718;    // 目标在PK-free模式，不能PK
    public const int ERR_SKILL_TARGET_NOT_IN_RANGE = -21719;    // 目标不在有效范围内
    public const int ERR_SKILL_TARGET_IS_YOURSELF = -21720;    // 目标是你自己
    public const int ERR_SKILL_TARGET_IS_YOUR_SIDE = -21721;    // 目标是你自己阵营中的人
    public const int ERR_SKILL_TARGET_IS_YOUR_BABY = -21722;	// 目标是你自己的宝宝
    public const int ERR_SKILL_TARGET_IS_NPC = -21723;	// 目标是NPC，不能攻击

    /// <summary>
    /// Weapon checks continue the skill numbering rather than opening a new hundred. Under the
    /// division rule they still fall in the -21700 block.
    /// </summary>
    public const int ERR_SKILL_WEAPON_ERROR = -21724; // 要求武器信息
    public const int ERR_SKILL_WEAPON_NOT_EQUIP = -21725; // 没有装经武器
    public const int ERR_SKILL_WEAPON_NOT_MATCH = -21726; // 武器不匹配
    public const int ERR_SKILL_WEAPON_HAS_MANGLED = -21727; // 武器已损坏
    #endregion

        #region 状态机
    public const int ERR_STATE_MACHINE_ERROR = -21800;    // 状态机错误
    #endregion

        #region 剧本模块
    /// <summary>
    /// Story codes must stay above -21950, because the bubble block starts there inside the same
    /// hundred.
    /// </summary>
    public const int ERR_STORY_ERROR = -21900;    // 剧情错误
    public const int ERR_STORY_HAVE_PLAYED = -21901;    // 剧情已经播放
    public const int ERR_STORY_DIALOGE_RES_ERROR = -21902;    // 对白资源错误
    public const int ERR_STORY_DIALOGE_CFG_ERROR = -21903;    // 对白配置错误
    public const int ERR_STORY_DIALOGE_UI_ERROR = -21904;    // 对白UI错误
    public const int ERR_STORY_NOT_EXIST = -21905;    // 剧情不存在
    #endregion

    #region 头顶冒泡模块
	/// <summary>
	/// This block starts at -21950, halfway through the story hundred. -21951 / 100 truncates to
	/// -219, the story prefix, so grouping by hundreds files these codes under story. Only a
	/// comparison against -21950 itself tells the two blocks apart.
	/// </summary>
	public const int ERR_BUBBLE_SPEAK_ERROR	= -21950;    // 头顶冒泡错误
    public const int ERR_BUBBLE_SPEAK_NONE = -21951;    // 头顶冒泡队列不存在
    #endregion

    #region 任务模块
    /// <summary>
    /// This block holds only its generic code. A new task error would start at -22001.
    /// </summary>
    public const int ERR_TASK_ERROR = -22000;    // 任务错误
    #endregion

    #region 交易模块
    public const int ERR_TRADE_ERROR = -22200;    // 交易错误
    public const int ERR_TRADE_NOTENOUGHMONEY = -22201;    // 没有足够的金钱进行交易
    #endregion

    #region UI模块
    public const int ERR_UI_ERROR = -22300;    // 界面错误
    public const int ERR_UI_CONFIG_NOT_FOUND = -22301;    // 界面配置文件错误
    #endregion

    #region 版本模块
    /// <summary>
    /// Only -22500 and -22502 are defined in this block, so a new version code needs a value
    /// distinct from both.
    /// </summary>
    public const int ERR_VERSION_ERROR = -22500;    // 版本错误
    public const int ERR_VERSION_VERSION_EXPIRED = -22502;    // 客户端版本过期，不能登录
    #endregion

    #region 数据管理模块
    public const int ERR_DATA_MANAGER_ERROR = -22600;    // 数据管理器错误
    #endregion

    #region 网络模块
    /// <summary>
    /// This block holds connection codes from -22701, then PDU codes from -22713 to -22720. The
    /// next free value after them is -22721.
    /// </summary>
    public const int ERR_NET_ERROR = -22700;    // 网络错误
    public const int ERR_NET_CONNECTION_ERROR = -22701;    // 网路连接出错
    public const int ERR_NET_TIMEOUT = -22702;    // 网路连接超时
    public const int ERR_NET_IP_ERROR = -22703;    // 网络地址出错
    public const int ERR_NET_IP_BIND_ERROR = -22704;    // 绑定网络地址出错
    public const int ERR_NET_SERVER_START_ERROR = -22705;    // 启动网络服务器出错
    public const int ERR_NET_RECV_DATA_ERROR = -22706;    // 接收数据出错
    public const int ERR_NET_SEND_DATA_ERROR = -22707;    // 发送数据出错
    public const int ERR_NET_TOO_MANY_CONNECTION = -22708;    // 连接数量太多
    public const int ERR_NET_NOT_ENOUGH_BUFFER = -22709;    // 连接缓冲区不足
    public const int ERR_NET_CLOSED = -22711;    // 已经关闭
    public const int ERR_NET_INVALID = -22712;    // 操作不合法
    public const int ERR_NET_PDU_ERROR = -22713;    // PDU错误
    public const int ERR_NET_PDU_LENGTH_ERROR = -22714;    // PDU长度错误
    public const int ERR_NET_PDU_PARSEC_ERROR = -22715;    // PDU解析错误
    public const int ERR_NET_PDU_CHECKSUM_ERROR = -22716;    // PDU效验和错误
    public const int ERR_NET_PDU_INVALID_PROTOCOL = -22717;    // PDU无效的协议
    public const int ERR_NET_PDU_TIMEC_OUT = -22718;    // PDU超时
    public const int ERR_NET_PDU_INVALID_FIELD = -22719;    // PDU字段非法
    public const int ERR_NET_PDU_UNKNOWN_VERSION = -22720;    // PDU未知的协议版本
    #endregion

    #region 资源
    /// <summary>
    /// Asset codes run from -22901 to -22911, covering files, paths, parameters and loaded objects.
    /// A new one would take -22912.
    /// </summary>
    public const int ERR_ASSET_ERROR = -22900;    // 文件操作错误
    public const int ERR_ASSET_FILE_NOT_FOUND = -22901;    // 文件未找到
    public const int ERR_ASSET_FILE_RW_ERROR = -22902;    // 文件读写错误
    public const int ERR_ASSET_FILE_DISK_FULL = -22903;    // 磁盘空间不足
    public const int ERR_ASSET_FILE_LOAD_ERROR = -22904;    // 不能加载资源文件
    public const int ERR_ASSET_PATH_NOT_FOUND = -22905;    // 路径错误
    public const int ERR_ASSET_PATH_CREATE_ERROR = -22906;    // 路径创建错误
    public const int ERR_ASSET_PATH_CHANEC_ERROR = -22907;    // 路径修改错误
    public const int ERR_ASSET_PATH_RW_ERROR = -22908;    // 路径无读写权限
    public const int ERR_ASSET_PARAMETER_NULL = -22909; // 资源参数为空
    public const int ERR_ASSET_LOAD_STYLE_NOT_FOUND = -22910;    // 文件加载方式未找到
    public const int ERR_ASSET_LOADED_OBJECT_NOT_FOUND = -22911;    // 所请求的资源不在已经加载的对象内
    #endregion

    #region 控制模块
    public const int ERR_CONTROL_ERROR = -23000;	// 控制错误
    #endregion

    #region 场景模块
    /// <summary>
    /// This is the lowest block: scene codes -23101 to -23106. The group from -23103 to -23106 all
    /// concerns the scene configuration list.
    /// </summary>
    public const int ERR_SCENE_ERROR = -23100; // 场景相关错误
    public const int ERR_SCENE_NOT_FOUND = -23101; // 场景未找到
    public const int ERR_SCENE_CONFIG_NOT_FOUND = -23102; // 场景配置文件错误
    public const int ERR_SCENE_CONFIG_LIST_ERROR = -23103;    // 场景配置列表错误
    public const int ERR_SCENE_CONFIG_LIST_NPC_NOT_FOUND = -23104;    // 场景配置列表NPC错误
    public const int ERR_SCENE_CONFIG_LIST_OGRE_NOT_FOUND = -23105;    // 场景配置列表怪物错误
    public const int ERR_SCENE_CONFIG_LIST_TELEPORT_NOT_FOUND = -23106;    // 场景配置列表传送点错误
    #endregion
}
