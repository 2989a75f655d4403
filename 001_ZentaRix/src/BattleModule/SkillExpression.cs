/*
 * Describes how a skill is shown: projectile mode, use, loop and end action effects, two
 * projectile and hit effect slots with delays, flight direction and speed, weapon trail, movement
 * during the action, attach points, ghost timings and totem and warning links. ReadData reads the
 * raw IDs and values in one fixed order. Linked AnimationFxSetData, SkillExpression and
 * PreWarnningData records are fetched from BattleDataManager when a property or per-action getter
 * is first used, then kept in private fields. Per-action getters take index 0 or 1.
 */
using UnityEngine;

using Common;
namespace BattleModule
{
    //施法表现方式
    public class SkillExpression : ConfigData
    {
        //施法效果
        //弓箭
        public ESpellMode m_ProjectileMode;

        //效果影响
        //是否只播放主目标
        public bool m_bOnlyPlayForMainTarget;

        //shoot资料
        public int m_UseSkillFxID;
        public int m_LoopFxID;
        public int m_EndFxID;

        //如果m_ProjectileMode为ESM_MULTI_ATIONS的时候，需要读取多条资料
        //跟下面int长度一样
        public int[] m_ProjectileFxID;
        //跟下面int长度一样
        public int[] m_HitFxID;
        //跟动作次数挂钩的延迟配置
        AnimationFxSetData _UseSkillFx;
        /// <summary>
        /// Uses the same lazy pattern as the other effect properties here. The lookup runs on first
        /// access and its result is kept, but a null result is not, so an ID with no matching
        /// record is looked up again on every access.
        /// </summary>
        public AnimationFxSetData m_UseSkillFx
        {
            get
            {
                if (_UseSkillFx == null)
                {
                    _UseSkillFx = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim, m_UseSkillFxID) as AnimationFxSetData;
                }
                return _UseSkillFx;
            }
        }
        AnimationFxSetData _LoopFx;
        public AnimationFxSetData m_LoopFx
        {
            get
            {
                if (_LoopFx == null)
                {
                    _LoopFx = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim, m_LoopFxID) as AnimationFxSetData;
                }
                return _LoopFx;
            }
        }
        AnimationFxSetData _EndFx;
        public AnimationFxSetData m_EndFx
        {
            get
            {
                if (_EndFx == null)
                {
                    _EndFx = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim, m_EndFxID) as AnimationFxSetData;
                }
                return _EndFx;
            }
        }



        /// <summary>
        /// Per-index cache for GetProjectileFXByActionIndex; it stays null until that method first
        /// gets a valid non-zero slot.
        /// </summary>
        AnimationFxSetData[] _ProjectileFx;
        public AnimationFxSetData GetProjectileFXByActionIndex(int index)
        {
            // Out-of-range indices and a zero ID both return null before any lookup, so an unused
            // slot never reaches the manager.
            if (m_ProjectileFxID == null || index < 0 || index >= m_ProjectileFxID.Length)
            {
                return null;
            }
            if (m_ProjectileFxID[index] == 0)
            {
                return null;
            }
            // The cache array is created on first use with one slot per ID. Each slot is then
            // filled separately the first time its index is asked for.
            if (_ProjectileFx == null)
            {
                _ProjectileFx = new AnimationFxSetData[m_ProjectileFxID.Length];
            }
            if (_ProjectileFx[index] == null)
            {
                _ProjectileFx[index] = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim, m_ProjectileFxID[index]) as AnimationFxSetData;
            }
            return _ProjectileFx[index];
        }

        AnimationFxSetData[] _HitFx;
        public AnimationFxSetData GetHitFXByActionIndex(int index)
        {
            if (m_HitFxID == null || index < 0 || index >= m_HitFxID.Length)
            {
                return null;
            }
            if (m_HitFxID[index] == 0)
            {
                return null;
            }
            // Mirrors the projectile lookup: each index has its own slot, filled lazily and
            // independently of the projectile cache.
            if (_HitFx == null)
            {
                _HitFx = new AnimationFxSetData[m_HitFxID.Length];
            }
            if (_HitFx[index] == null)
            {
                _HitFx[index] = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim, m_HitFxID[index]) as AnimationFxSetData;
            }
            return _HitFx[index];
        }
        //屏蔽发射道具延时
        public float[] m_fProjectileDelay;//发射投射物体延时
        /// <summary>
        /// Unlike the effect getters, this returns 0 rather than null for a bad index, so callers
        /// get no delay. The value is returned exactly as stored by ReadData.
        /// </summary>
        public float GetProjectileDelayByActionIndex(int index)
        {
            if (m_fProjectileDelay == null || index >= m_fProjectileDelay.Length || index < 0)
            {
                return 0f;
            }
            return m_fProjectileDelay[index];
        }
        //是否留在目标身体上
        public bool m_bPlayHitAnim;//播放投射物体击中播放的动作	释放者动作
        public bool m_bLetProjectileStickedOnTarget;
        //增加新的施法方式，不再固定方向发射子弹，仅针对需要固定直线弯曲等方式发射子弹的技能
        //-1,空内容，以攻击目标为方向发射投射物2，指定目标某个点，发射方向；3，发射方向直线向前，缺省直线发射4，弯曲发射，向目标飞（可能也会与指定方向有关），减速到达5，指定目前预制点，由水的外部提供位置6，从目标动作中获取的挂点0为起点，1为终点，也就是说爆炸中获取位置7，直线追踪到目标位置，投射物速度小，跑不过指定目标
        public ExpressionDirectType m_DirectType;
        /// <summary>
        /// Filled from the first two numbers of the direction parameter string; with fewer than two
        /// numbers it is reset to zero.
        /// </summary>
        public Vector2 m_DirectPoint;               //如果types是2的时候，用指定的两个点发射投射物
        public float m_fProjectileSpeed;//投射物的速度
        ///Arc高度，单位m，Arc高度 = 水平距离*ParabolaHeight/X轴单位长度* 2
        public float m_fParabolaHeight;
        public float m_fDeleteDelay;    //删除特效延时
        public int m_nHitCount;        //击中计数，无论如何，强制投射物移除
        public WeaponEffectParam m_WeaponEffectParam;//武器拖尾特效参数
        //充能参数,充能速度单位m/s
        public float m_fChargeSpd;          //充能速度  
        public float m_fHitBackSpd;         //残影返回速度

        //头顶技能名字-需要显示的话
        public string m_SkillNameText;

        //是否允许角色在播放动作过程方向播放
        public EmAllowMoveType m_AllowMoveType;
        public float m_fWalkFrontDelay;     //走向目标动作周期，该参数不为0时，技能过程发送走向目标的指令
        public float m_fWalkFrontDis;       //走向目标距离，该参数不为0时，技能过程发送走向目标的指令

        //挨打被击飞时起始播放高度，作用是秒杀技能，震飞物体，飞起高度低于该值，将会受到大量重力加速度影响造成视觉上的强劲表现
        public float m_fHitFlyStartHeight;

        //默认上级挂部位
        public StickModeData m_CasterStickMode;//默认上级挂部位
        public StickModeData m_AimingStickMode;//默认上级挂部位

        #region 幽灵系列
        //幽灵技能专属字段

        //上升阶段动作
        public int m_GhostFlyAnimState;//动作状态代号
        //攻击阶段动作
        public int[] m_GhostAttackAnimState;//技能中间阶段动作状态代号
        public float m_fGhostAndTargetDistance;
        public float m_fGhostAttackDelay;//攻击周期
        //技能助理图腾专属字段

        ///固定使用图腾技能表现(ExpressionID)个
        ///把表现作为技能资料直接转递过去发射，可以使用完整技能表现，不过会失去受击范围、消耗资料
        ///在这种情况下，可以直接转发到目标ID，可以使用完整的技能功能，但是会把自己挂载到其中固定位置发射
        public int m_nTotemSkillShowID;
        SkillExpression _TotemExpressionData;
        /// <summary>
        /// Points to another record in this same SkillExpression table, so a totem can replay a
        /// full expression. The lookup uses m_nTotemSkillShowID as read.
        /// </summary>
        public SkillExpression m_TotemExpressionData
        {
            get
            {
                if (_TotemExpressionData == null)
                {
                    _TotemExpressionData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_ExpressionData, m_nTotemSkillShowID) as SkillExpression;
                }
                return _TotemExpressionData;
            }
        }
/// 表现图腾命令        使用这种方式表现只适合短时间内表现的图腾命令        其中包含两个部分 AnimFx 展示动作 AnimFx结束后结束为也之，大部分使用idle动作也可以使用循环状态        otemID 就是一个skillsubject 之作为图腾绘制使用需要最前方绑定就是最前方              图层为下层
        public int m_nTotemShowID;

        AnimationFxSetData _TotemAnimFxSet;
        /// <summary>
        /// Resolved from the action table, like the use, loop and end effects.
        /// </summary>
        public AnimationFxSetData m_TotemAnimFxSet
        {
            get
            {
                if (_TotemAnimFxSet == null)
                {
                    _TotemAnimFxSet = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim, m_nTotemShowID) as AnimationFxSetData;
                }
                return _TotemAnimFxSet;
            }
        }
/// 专用图腾警告特效        策划如果需要施法图腾，必须配置图腾警告特效        这个是个单配置表格，程序会所有技能表现额外检查是否发出图腾警告标识              如果特效不存在，图腾技能程序会提示            表现开发过程中，可以使用没有预警特效的图腾技能表现，必须要进行本地配置，避免程序提示             没有任何提示的日志显示就认为该特效正常配置            图腾警告展示随释放者移动            图腾警告的方向是释放方向            图腾警告的位置是跟随目的点position 按照prefab实际位置放置            施法者图腾警告的位置是赋给了释放者的身体 第二个数值是 绑定到释放者的绑定点 第三个数值是 绑定后的偏移xyz        投射物图腾警很告位置是无线长度的 +=0顶端为原点计算 减=0末端的odod0点为原点计算            按预警特效本身规则会强制横向区域指定宽度的
        public int m_nTotemPreWarnningDataID;

        PreWarnningData _TotemPreWarnningData;
        /// <summary>
        /// Both warning properties read from BCT_ExpressionPreWarningData. This one uses the totem
        /// warning ID, and the next one uses the skill warning ID.
        /// </summary>
        public PreWarnningData m_TotemPreWarnningData
        {
            get
            {
                if (_TotemPreWarnningData == null)
                {
                    _TotemPreWarnningData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_ExpressionPreWarningData, m_nTotemPreWarnningDataID) as PreWarnningData;
                }
                return _TotemPreWarnningData;
            }
        }
        //技能预警图形ID

        ///预警特效 策划需要施法技能时必须配置预警特效 这个是个单配置表格，程信会对所有技能表现额外检查是否正确配置预警特效 如果特效不存在，程序会提示 表现开发过程中，可以使用没有预警特效的表现，必须进行本地配置，避免程序提示
        ///没有任何提示日志显示会认为该特效正常配置 技能预警标识展示是随释放者移动 技能预警标识的方向是话说放方向 技能预警特效的位置是跟随目的点position，按prefab实际位置放置 施法者技能预警的位置是赋值给释放者的最深第二个数值是绑定到释放库的绑定线点 第三个数值是绑定到释大力的偏移xyz
        ///投射物预警的位置是无线长度的x=0顶端为原点计算 X=0末端为原点计算 按预警特效本身规则会强制横向为域指定宽度的
        public int m_nPreWarnningDataID;

        PreWarnningData _PreWarnningData;
        public PreWarnningData m_PreWarnningData
        {
            get
            {
                if (_PreWarnningData == null)
                {
                    _PreWarnningData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_ExpressionPreWarningData, m_nPreWarnningDataID) as PreWarnningData;
                }
                return _PreWarnningData;
            }
        }
        #endregion

        /// <summary>
        /// The stream order is: ID, projectile mode, main-target flag, three effect IDs, two groups
        /// of projectile ID, hit ID and delay, then the hit flags, direction data, flight values,
        /// weapon trail, name text, move type, walk-to, hit-fly height, two attach-point triples,
        /// ghost values and four totem or warning IDs. Changing any read here shifts every field
        /// after it.
        /// </summary>
        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_ProjectileMode = (ESpellMode)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_bOnlyPlayForMainTarget = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_UseSkillFxID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_LoopFxID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_EndFxID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            // Exactly two action slots are read, interleaved per slot as projectile ID, hit ID and
            // delay. The three arrays therefore have length 2 after a read.
            m_ProjectileFxID = new int[2];
            m_HitFxID = new int[2];
            m_fProjectileDelay = new float[2];
            for (int i = 0; i < 2; i++)
            {
                m_ProjectileFxID[i] = BattleAsset.ReadInt(bytes, ref offsetIndex);
                m_HitFxID[i] = BattleAsset.ReadInt(bytes, ref offsetIndex);
                //延迟的单位使用ms
                m_fProjectileDelay[i] = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            }
            m_bPlayHitAnim = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_bLetProjectileStickedOnTarget = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_DirectType = (ExpressionDirectType)BattleAsset.ReadInt(bytes, ref offsetIndex);
            string directionParam = BattleAsset.ReadString(bytes, ref offsetIndex);
            float[] pointXY = BattleAsset.GetFloatArr(directionParam);
            // Assigning Vector3.zero to the Vector2 field drops the z component. With two or more
            // numbers only the first two are used; for example [1.5, 3, 7] gives (1.5, 3).
            if (pointXY == null || pointXY.Length < 2)
            {
                m_DirectPoint = Vector3.zero;
            }
            else
            {
                m_DirectPoint.x = pointXY[0];
                m_DirectPoint.y = pointXY[1];
            }
            m_fProjectileSpeed = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fParabolaHeight = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fDeleteDelay = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_nHitCount = BattleAsset.ReadInt(bytes,ref offsetIndex);
            //充能速度
            m_fChargeSpd = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fHitBackSpd = BattleAsset.ReadFloat(bytes, ref offsetIndex);

            string weaponParam = BattleAsset.ReadString(bytes, ref offsetIndex);
            // A WeaponEffectParam is created even for an empty string, so m_WeaponEffectParam is
            // not null after ReadData; Parse decides whether the trail is on.
            m_WeaponEffectParam = new WeaponEffectParam();
            m_WeaponEffectParam.Parse(weaponParam);

            m_SkillNameText = BattleAsset.ReadString(bytes, ref offsetIndex);

            m_AllowMoveType = (EmAllowMoveType)BattleAsset.ReadInt(bytes, ref offsetIndex);

            string walkTo = BattleAsset.ReadString(bytes, ref offsetIndex);
            float[] walkToArr = BattleAsset.GetFloatArr(walkTo);
            // The walk-to string must hold exactly two numbers, and the first is converted from
            // milliseconds. For example [800, 2] gives a 0.8 s cycle and a distance of 2. Any
            // other count leaves both values as they were.
            if (walkToArr != null && walkToArr.Length == 2)
            {
                m_fWalkFrontDelay = walkToArr[0] * 0.001f;
                m_fWalkFrontDis = walkToArr[1];
            }
            m_fHitFlyStartHeight = BattleAsset.ReadFloat(bytes, ref offsetIndex);

            string sMode = BattleAsset.ReadString(bytes, ref offsetIndex);
            string sBone = BattleAsset.ReadString(bytes, ref offsetIndex);
            string sOffsetPos = BattleAsset.ReadString(bytes, ref offsetIndex);
            // The caster and aiming attach points each take three strings, in mode, bone, offset
            // order. Each set is parsed by StickModeData, which applies its own fallbacks.
            m_CasterStickMode = new StickModeData();
            m_CasterStickMode.Parse(sMode, sBone, sOffsetPos);

            sMode = BattleAsset.ReadString(bytes, ref offsetIndex);
            sBone = BattleAsset.ReadString(bytes, ref offsetIndex);
            sOffsetPos = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_AimingStickMode = new StickModeData();
            m_AimingStickMode.Parse(sMode, sBone, sOffsetPos);

            m_GhostFlyAnimState = BattleAsset.ReadInt(bytes,ref offsetIndex);
            string ascendAnimState = BattleAsset.ReadString(bytes, ref offsetIndex);
            // The ghost attack states come from a string list, while the fly state above is a
            // single int in the stream.
            m_GhostAttackAnimState = BattleAsset.GetIntArr(ascendAnimState);
            m_fGhostAndTargetDistance = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fGhostAttackDelay = BattleAsset.ReadFloat(bytes, ref offsetIndex);

            // The four trailing IDs feed the lazy totem and warning properties. Nothing is looked
            // up here, so those tables only need to be loaded before the properties are first
            // read.
            m_nTotemSkillShowID = BattleAsset.ReadInt(bytes,ref offsetIndex);
            m_nTotemShowID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nTotemPreWarnningDataID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nPreWarnningDataID = BattleAsset.ReadInt(bytes, ref offsetIndex);

            
        }
    }
}
