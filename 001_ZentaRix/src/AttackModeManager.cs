/*
 * Decides which characters a given character may attack, from checks on liveness, slot, the
 * mPvpClamp camp value, guild, friendship and attack mode. GetAttackEntityList scans the
 * EntityManager's entity array, drops anything failing CanAttackBaseCondition, and keeps each
 * character that passes the monster rule (IsCanAttackMonster) or, failing that, the player rule
 * (IsCanAttackPlayer). GetNearestCanAttackEntity picks one target from that list by distance.
 * EntityCanBeAttacked applies the same rules to a single target, using the mode and target type
 * stored on the attacker. The instance part only stores an attack mode value and reads the custom
 * attack mode setting.
 */
using System.Collections.Generic;
using Common;
using BattleModule;
using T3GameClient;

public class AttackModeManager : Singleton<AttackModeManager>
{
    /// <summary>
    /// Stored and returned only through the SetAttackMode property and reset to 0 by Clear; the
    /// static checks below take the mode as an argument or read it from the attacker and never
    /// touch this field.
    /// </summary>
    private int mAttackMode;

    /** 获取可以攻击的角色列表
	 * 1) 首先通过攻击模式获取可攻击的目标类型:
	         攻击怪物
		     攻击玩家
	 * 
	 * 2) 如果可以攻击的类型是 玩家，则所有的玩家都可以攻击。
	 *       但是会对攻击行为对玩家造成的影响分为几种类型：
				 1) 伤害无影响，只影响目标显示的颜色（怪物攻击玩家，宠物攻击玩家）
				 2) 会对玩家的PK值造成影响（玩家攻击玩家）
			 如果玩家攻击怪物，宠物攻击怪物，玩家，怪物攻击宠物，则不会对玩家造成伤害。
	 **/
    public static List<CharacterEntity> GetAttackEntityList(CharacterEntity userEntity, TAttactMode attackMode,
        TAttactTargetType tagetType)
    {
        // Returns null for a missing user or entity array, but an empty list when nothing
        // qualifies, so callers must handle both.
        if (userEntity == null)
        {
            return null;
        }

        CharacterEntity lEntity = null;
        List<CharacterEntity> lResultList = new List<CharacterEntity>();

        EntityCL[] lEntityList = Singleton<EntityManager>.GetInstance().entityList;

        if (lEntityList == null)
            return null;

        bool lResult = false;

        for (int i = 0; i < lEntityList.Length; ++i)
        {
            // The array holds EntityCL values; the cast gives null for non-character entries, and
            // CanAttackBaseCondition rejects those before any member is used.
            lEntity = lEntityList[i] as CharacterEntity;
            if (!CanAttackBaseCondition(lEntity))
            {
                continue;
            }

            // Only AttactPlayers narrows the candidates, to pets and players; any other target
            // type leaves every character eligible for both rules below.
            if (tagetType == TAttactTargetType.AttactPlayers)
            {
                if (!lEntity.IsPet() && !lEntity.IsPlayer())
                {
                    continue;
                }
            }

            // The monster rule is tried first and the player rule runs only when it fails, so each
            // character is added at most once.
            lResult = IsCanAttackMonster(userEntity, lEntity);

            if (!lResult)
            {
                lResult = IsCanAttackPlayer(userEntity, lEntity, attackMode);   
            }

            if (lResult)
            {
                lResultList.Add(lEntity);
            }
        }

        return lResultList;
    }

    /// <summary>
    /// 是否可以攻击玩家（pvp阵营和player判断）
    /// </summary>
    /// <param name="attacker">攻击者</param>
    /// <param name="hitter">被攻击者</param>
    /// <param name="attackMode">攻击模式</param>
    public static bool IsCanAttackPlayer(CharacterEntity attacker, CharacterEntity hitter, TAttactMode attackMode)
	{
        // Checks run from cheapest to most specific: a null argument, a zero mPvpClamp on the
        // target, a target that is neither player nor pet, and Peace mode each reject before any
        // owner lookup.
        if (attacker == null || hitter == null)
        {
            return false;
        }

        if (hitter.mPvpClamp == 0)
        {
            return false;
        }

        if (!hitter.IsPlayer() && !hitter.IsPet())
        {
            return false;
        }

        if (attackMode == TAttactMode.Peace)
        {
            return false;
        }

        // Pets are replaced by their masters, so a pet is judged by its owner's battle status,
        // map, camp, guild and friendship; a pet whose GetMaster returns null cannot be attacked.
        attacker = GetPlayerEntity(attacker);
        hitter = GetPlayerEntity(hitter);
        if (attacker == null || hitter == null)
        {
            return false;
        }
        
        // 特殊战斗状态判断
        if (!hitter.IfCanAttackBySpecialBattleStatus())
        {
            return false;
        }

        // Only the attacker's map is checked here, and a safe map blocks every mode.
        if (attacker.IsInSafeMap())
        {
            return false;
        }

        // Computed once on the resolved owners and shared by every mode branch below.
        EmFriendShipType friendType = SkillManager.IsFriend(attacker, hitter);
        
        // 全体攻击
        if (attackMode == TAttactMode.AllKill)
        {
            // AllKill accepts anything that SkillManager does not report as EmFriendly.
            if (friendType != EmFriendShipType.EmFriendly)
            {
                return true;
            }

            return false;
        }

        // 阵营攻击
        if (attackMode == TAttactMode.Camp)
        {
            // Camp mode also needs the resolved target to be a player whose mSSCampType differs
            // from the attacker's; an equal camp type rejects even a non-friendly target.
            if (hitter.IsPlayer() && (hitter.mSSCampType != attacker.mSSCampType) &&
                (friendType != EmFriendShipType.EmFriendly))
            {
                return true;
            }

            return false;
        }

        // 帮派攻击
        if (attackMode == TAttactMode.Guide)
        {
            // Guide mode first rejects members of the attacker's guild (IsPlayerSameIM ignores
            // guild id 0), then rejects friendly targets.
            if (IsPlayerSameIM(attacker, hitter))
            {
                return false;
            }

            if (friendType == EmFriendShipType.EmFriendly)
            {
                return false;
            }

            return true;
        }
        
        // 正常攻击
        if (friendType == EmFriendShipType.EmFriendly)
        {
            // Every other non-Peace mode falls through to the plain rule: anything not EmFriendly
            // can be attacked.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Maps a PetEntity to its GetMaster() result and returns every other character unchanged, null
    /// included.
    /// </summary>
    public static CharacterEntity GetPlayerEntity(CharacterEntity character)
    {
        PetEntity petEntity = character as PetEntity;

        if (petEntity != null)
        {
            return petEntity.GetMaster();
        }

        return character;
    }

    public static bool CanAttackBaseCondition(CharacterEntity character)
    {
        // A target is a candidate only if it exists, is alive, is not the user's own pet and has a
        // nonzero slot; GetAttackEntityList and EntityCanBeAttacked both call this before the mode
        // rules.
        if (character == null || character.EntityIsDead())
        {
            return false;
        }

        if (character.IsMyPet())
        {
            return false;
        }

        int slot = character.GetSlot();

        return slot != 0;
    }

    public static bool IsCanAttackMonster(CharacterEntity attacker, CharacterEntity hitter)
    {
        if (attacker == null || hitter == null)
        {
            return false;
        }

        // Pets and players are left to IsCanAttackPlayer. Here only monsters and NPCs with a
        // nonzero mPvpClamp can pass, and only when their camp differs from the attacker's per
        // IsCanAttackByCampCondition.
        if (hitter.IsPet() || hitter.IsPlayer())
        {
            return false;
        }

        if (hitter.mPvpClamp == 0)
        {
            return false;
        }

        if (hitter.IsMonster() || hitter.IsNPC())
        {
            if (IsCanAttackByCampCondition(attacker, hitter))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For any non-null NPC exactly one of this method and IsPureNpc is true: this one for a
    /// nonzero mPvpClamp, IsPureNpc for zero. Both return false for null and for non-NPCs.
    /// </summary>
    public static bool IsNpcButHasCamp(CharacterEntity character)
    {
        if (character == null)
        {
            return false;
        }

        if (!character.IsNPC())
        {
            return false;
        }

        if (character.mPvpClamp == 0)
        {
            return false;
        }

        return true;
    }
    
    public static bool IsPureNpc(CharacterEntity character)
    {
        if (character == null)
        {
            return false;
        }

        if (!character.IsNPC())
        {
            return false;
        }

        if (character.mPvpClamp == 0)
        {
            return true;
        }

        return false;
    }

    public static bool IfCanLookBloodInfo(CharacterEntity hitter)
    {
        //如果是未知阵营或者是主角自己，就不显示
        if (hitter == null || hitter.mPvpClamp == 0 || hitter.IsUser())
        {
            return false;
        }

        return true;
    }

    public static bool IsPlayerSameIM(CharacterEntity userEntity, CharacterEntity target)
    {
        if (userEntity == null || target == null)
        {
            return false;
        }

        // A guild id of 0 on either side never counts as shared, so two characters without a guild
        // are not treated as guild mates.
        if (userEntity.GuildId == 0 || target.GuildId == 0)
        {
            return false;
        }

        if (userEntity.GuildId == target.GuildId)
        {
            return true;
        }

        return false;

    }

    public static bool IsCanAttackByCampCondition(CharacterEntity attacker, CharacterEntity hitter)
    {
        if (attacker == null || hitter == null)
        {
            return false;
        }
        uint attackCamp = attacker.mPvpClamp;
        uint hitterCamp = hitter.mPvpClamp;

        // Example: camps 2 and 3 give true; 2 and 2, or any zero, give false.
        if (attackCamp == 0 || hitterCamp == 0 || attackCamp == hitterCamp)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Friendly means the other entity has a nonzero mPvpClamp equal to the user's; a null user
    /// falls back to the EntityManager's user entity.
    /// </summary>
    public static bool IsFriendlyWithUserByPvpCamp(CharacterEntity userEntity, CharacterEntity otherEntity)
    {
        if (otherEntity == null)
        {
            return false;
        }

        if (userEntity == null)
        {
            userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        }

        if (userEntity == null)
        {
            return false;
        }

        if (otherEntity.mPvpClamp == 0 || userEntity.mPvpClamp != otherEntity.mPvpClamp)
        {
            return false;
        }

        return true;
    }
    
    public static bool IsEnemyWithUserByPvpCamp(CharacterEntity userEntity, CharacterEntity otherEntity)
    {
        if (otherEntity == null)
        {
            return false;
        }

        if (userEntity == null)
        {
            userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        }

       if (userEntity == null)
        {
            return false;
        }

        // Only the other entity's zero value is excluded. A user with mPvpClamp 0 therefore counts
        // as an enemy of any entity with a nonzero value, and both this check and the friendly
        // check are false when the other entity's value is 0.
        if (otherEntity.mPvpClamp == 0 || userEntity.mPvpClamp == otherEntity.mPvpClamp)
        {
            return false;
        }

        return true;
    }

    public static CharacterEntity GetNearestCanAttackEntity(CharacterEntity userEntity, TAttactMode attackMode,TAttactTargetType tagetType, float minDistance = 25.0f)
    {
        if (userEntity == null)
        {
            return null;
        }

        // Monster targeting is handed entirely to UserController, and attackMode is not used on
        // this path.
        if (tagetType == TAttactTargetType.AttactMonster)
        {
            var entity = UserController.GetNearestAuthenticMonsterEntity(userEntity, minDistance);

            return entity;
        }

        List<CharacterEntity> lEntityList = GetAttackEntityList(userEntity, attackMode, tagetType);

        if (lEntityList == null)
            return null;

        CharacterEntity lEntity = null;
        CharacterEntity lResultEntity = null;
        // lMinDistance stays the fixed search radius, while minDistance is reused as the shrinking
        // best distance found so far.
        float lMinDistance = minDistance;

        CharacterEntity lNormalEntity = null;// 一般的
        float lNormalDis = 0;// 一般的距离
        CharacterEntity lPlayer = null;// 可以攻击的玩家
        float lPlayerDis = 0;
        CharacterEntity lPet = null;// 可以攻击的宠物
        float lPetDis = 0;
        float distance = 0.0f;

        for (int i = 0; i < lEntityList.Count; ++i)
        {
            lEntity = lEntityList[i];
            if (lEntity == null)
            {
                continue;
            }

            distance = BattleAsset.GetDistance(userEntity.GetPosition(), lEntity.GetPosition());

            if (distance > lMinDistance)
            {
                continue;
            }

            // The else-if chain fills still-empty category slots with early in-range entities,
            // before the nearest-so-far update below.
            if (lPlayer == null && lEntity.IsPlayer())
            {
                // 攻击距离以内的玩家要记录下来
                lPlayer = lEntity;
                lPlayerDis = distance;
            }
            else if (lPet == null && lEntity.IsPet())
            {
                lPet = lEntity;
                lPetDis = distance;
            }
            else if (lNormalEntity == null)
            {
                lNormalEntity = lEntity;
                lNormalDis = distance;
            }

            // Only an entity strictly closer than the best so far becomes the result and
            // overwrites its category slot, so at equal distances the earlier entity is kept.
            if (distance < minDistance)
            {
                // 攻击距离以内的玩家要记录下来
                if (lEntity.IsPlayer())
                {
                    lPlayer = lEntity;
                    lPlayerDis = distance;
                }
                else if (lEntity.IsPet())
                {
                    lPet = lEntity;
                    lPetDis = distance;
                }
                else
                {
                    lNormalEntity = lEntity;
                    lNormalDis = distance;
                }
                minDistance = distance;
                lResultEntity = lEntity;
            }
        }

        // With no player in range, or nothing in range at all, the nearest entity is returned as
        // is.
        if (lResultEntity == null || lPlayer == null)
        {
            return lResultEntity;
        }

        // A nearest pet gives way to a player. Example with radius 25 and slots pet at 5, player
        // at 12, monster at 20: the player is returned. With the monster slot at 8 instead, 12 < 8
        // fails and the monster is returned. An lNormalDis of 0 is treated as no normal entity
        // recorded.
        if (lResultEntity.IsPet())
        {
            // 说明最近的是 宠物，同时还有玩家，这种情况下，如果再玩家攻击距离范围内，我们选择只攻击玩家
            if (lPlayerDis < lNormalDis || lNormalDis == 0)
            {
                return lPlayer;
            }
            else if(lNormalDis > 0)
            {
                return lNormalEntity;
            }
        }

        return lResultEntity;
    }

    /// <summary>
    /// 实体是否可以被攻击
    /// </summary>
    public static bool EntityCanBeAttacked(CharacterEntity userEntity,CharacterEntity target)
    
    {
        // Judges one target with the same rules as GetAttackEntityList, but reads the mode and
        // target type from the attacker by casting GetAttackMode and GetAttackTargetType.
        if (target == null || userEntity == null)
        {
            return false;
        }

        if (!CanAttackBaseCondition(target))
        {
            return false;
        }

        TAttactMode lAttackMode = (TAttactMode)userEntity.GetAttackMode();
		TAttactTargetType lTagetType = (TAttactTargetType)userEntity.GetAttackTargetType();

        bool lResult = false;
        switch (lTagetType)
        {
            case TAttactTargetType.AttactMonster:
                lResult = IsCanAttackMonster(userEntity, target);
                break;
            case TAttactTargetType.AttactPlayers:
                lResult = IsCanAttackPlayer(userEntity, target, lAttackMode);
                break;
            // Any other target type tries the player rule first and then the monster rule, the
            // reverse of GetAttackEntityList. The two rules accept disjoint kinds of target, so
            // the order does not change the result.
            default:
                lResult = IsCanAttackPlayer(userEntity, target, lAttackMode);
                if (!lResult)
                {
                    lResult = IsCanAttackMonster(userEntity, target);
                }   
                break;
        }

        return lResult;
    }


    /** 攻击范围内的列表，是否包含玩家
     * 
     **/
    public bool IsContainsPlayer(List<CharacterEntity> entityList)
    {
        // Skips null entries and returns true at the first player; a null or empty list gives
        // false.
        if (entityList == null)
        {
            return false;
        }

        bool lResult = false;

        for (int i = 0; i < entityList.Count; ++i)
        {
            if (entityList[i] == null)
            {
                continue;
            }

            if (entityList[i].IsPlayer())
            {
                lResult = true;
                break;
            }

        }

        return lResult;
    }

    /// <summary>
    /// Read-write access to the stored mode; Clear sets it back to 0.
    /// </summary>
    public int SetAttackMode
    {
        get { return mAttackMode; }
        set { mAttackMode = value; }
    }

    public void Clear()
    {
        mAttackMode = 0;
    }


    /// <summary>
    /// 是否是自定义攻击模式
    /// </summary>
    public bool IsCustomAttackMode(int attackMode)
    {
        // When no CustomAttackMode setting is present, no mode counts as custom.
        if (xyjClient.Setting.CustomAttackMode == null)
        {
            return false;
        }

        if (xyjClient.Setting.CustomAttackMode.Contains(attackMode))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取攻击模式所在的索引
    /// </summary>
    public int GetIndexInCustomAttackMode(int attackMode)
    {
        // Returns -1 when the setting is absent; otherwise it returns the position reported by the
        // setting's IndexOf.
        if (xyjClient.Setting.CustomAttackMode == null)
        {
            return -1;
        }

        return xyjClient.Setting.CustomAttackMode.IndexOf(attackMode);
    }
}
