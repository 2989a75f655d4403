/*
 * Reads the per-node repeat counts from the XML-defined data tree held by DBXMLManager and keeps
 * them in static fields that other code can read as array sizes. UpdateDbNodeCount resolves one
 * colon-separated path per field with GetNodeCount, which walks down branch children one name at a
 * time through GetChildBranch and returns the last branch's mCount. A "-1" segment stands for a
 * child whose name is empty, the same convention DbLeaf.Serialize uses when it turns a "-1" name
 * into an empty one. DBRoot.BuildBranch calls UpdateDbNodeCount after building nodes and just
 * before it calls Clear on the same root branch, so the counts are taken from the tree as it was
 * during the build.
 */
using System.Collections.Generic;
using T3GameClient;

namespace ZenraLix
{
    public class DBNodeCount
    {
        /// <summary>
        /// Each field starts with a fixed value that stays in effect until UpdateDbNodeCount
        /// assigns it; once that method runs, a path that cannot be resolved sets the field to 1,
        /// not back to this starting value.
        /// </summary>
        public static int TARGET_CONTEXT_MENU_MISSIONS_OPTIONS__COUNT = 8;
	    public static int TARGET_CONTEXT_MENU_TELEPORT_TEXT_COUNT = 8;
	    public static int TARGET_CONTEXT_MENU_MISSION_RING__COUNT = 4;
	    public static int TARGET_MODIFIERS_BONUS__COUNT = 16;
	    public static int TARGET_MODIFIERS_MALUS__COUNT = 16;
	    public static int GROUP_MEM_DYN_COUNT = 4;
	    public static int GROUP_MEM_DYN_BONUS__COUNT = 16;
	    public static int GROUP_MEMBER_COUNT = 4;
	    public static int GROUP_APPLYER_COUNT = 4;
	    public static int INVENTORY_HAND__COUNT = 2;
	    public static int INVENTORY_MISSION_BAG__COUNT = 36;
	    public static int INVENTORY_BAG__COUNT = 200;
	    public static int INVENTORY_EQUIP__COUNT = 23;
	    public static int INVENTORY_TEMP__COUNT = 16;
	    public static int INVENTORY_BAG_INDEX__COUNT = 200;
	    public static int MODIFIERS_BONUS__COUNT = 16;
	    public static int MODIFIERS_MALUS__COUNT = 16;
	    public static int TRADING_SHOP_COUNT = 3;
	    public static int TRADING_SHOP__COUNT = 30;
	    public static int MAGIC_WEAPON__COUNT = 30;
        /// <summary>
        /// UpdateDbNodeCount never assigns this field, so it always keeps its starting value of 30.
        /// </summary>
        public static int MOUNT_RUNE__COUNT = 30;
	    public static int MAGIC_WEAPON__ATTRIBUTE_COUNT = 2;
	    public static int MAGIC_WEAPON__PHRASE_COUNT = 2;
        public static int CHOOSE_MISSIONS__COUNT = 8;
	    public static int MISSIONS__COUNT = 15;
	    public static int MISSIONS__TALK_COUNT = 6;
	    public static int MISSIONS__TALK_DIALOG_COUNT = 3;
	    public static int MISSIONS__TALK_DIALOG_ANSWERS_COUNT = 1;
	    public static int MISSIONS__GOALS__COUNT = 20;
	    public static int MISSIONS__REWARDITEM_COUNT = 6;
	    public static int MISSIONS__TARGET_COUNT = 8;
	    public static int MISSIONS__HISTO__COUNT = 30;
	    public static int ACHIEVEMENT__COUNT = 100;
	    public static int ACHIEVEMENT__REWARDS_COUNT = 5;
	    public static int ACHIEVEMENT__GOALS__COUNT = 1;
	    public static int DAILY__COUNT = 15;
	    public static int DAILY__REWARDS_COUNT = 2;
	    public static int DAILY__GOALS__COUNT = 1;
	    public static int UNACCEPTED_MISSIONS__COUNT = 15;
	    public static int UNACCEPTED_MISSIONS__REWARDITEM_COUNT = 6;
	    public static int Activity__COUNT = 40;
        /// <summary>
        /// UpdateDbNodeCount never assigns this field, so it keeps its starting value of 5.
        /// </summary>
        public static int BUILDING__COUNT = 5;
        public static int MULTIPVE__COUNT = 20;
        public static int LoginMission__Rewards__COUNT = 5;
        public static int LoginMission__COUNT = 7;
        public static int NEWSERVER_LOGIN_REWARDS_COUNT = 5;
        public static int NEWSERVER_FIGNT_REWARDS_COUNT = 5;
        public static int NEWSERVER_PVP_REWARDS_COUNT = 5;
        public static int NEWSERVER_ACTIVITY_LOGIN_REWARD_COUNT = 14;
        public static int NEWSERVER_ACTIVITY_FIGNT_REWARD_COUNT = 10;
        public static int NEWSERVER_ACTIVITY_PVP_REWARD_COUNT = 10;
        public static int GROWUP_MISSION_COUNT = 100;
        public static int GROWUP_REWARDS_COUNT = 6;
        public static int VIP_MISSION_COUNT = 20;
        public static int VIP_REWARDS_COUNT = 6;
        public static int RECHARGE_MISSION_COUNT = 50;
        public static int RECHARGE_REWARDS_COUNT = 6;
        /// <summary>
        /// Filled from the path "MAGIC_WEAPON:-1:LEARNEDSKILL", so it is the count of that node
        /// under the magic weapon entry, not under any other pet branch.
        /// </summary>
        public static int PET_LEARNED_SKILL = 10;
        public static int MOUNT_CHARACTERISTICS_COUNT = 6;
        public static int MOUNT_FOREVER_CHARACTERISTICS__COUNT = 7;
        public static int MOUNT_MOUNTLIST_COUNT = 10;
        public static int SHORTCUT__COUNT = 40;
        public static int CDTIME__COUNT = 50;
        public static int LINGXU__COUNT = 50;
        public static int MAIL_ITEM__COUNT = 4;
        public static int CAMPAIGNS__COUNT = 15;
        public static int GROUP_BUILDING_COUNT = 5;
        /// <summary>
        /// Overwrites every static count listed below by resolving its path against the current
        /// root branch. The fields are assigned one after another with no rollback, so a reader on
        /// another thread could see a mix of old and new values.
        /// </summary>
        public static void UpdateDbNodeCount()
        {
            DbBranch RootDbBranch = Singleton<DBXMLManager>.GetInstance().RootBranch;
            // Without a root branch the method leaves every field at its previous value, whether
            // that is the starting value or a count from an earlier call.
            if (RootDbBranch == null)
                return;
 
            // For example "TARGET:CONTEXT_MENU:MISSIONS_OPTIONS:-1" means the child named TARGET,
            // then CONTEXT_MENU, then MISSIONS_OPTIONS, then its child with an empty name, and the
            // result is that last node's mCount.
            TARGET_CONTEXT_MENU_MISSIONS_OPTIONS__COUNT = GetNodeCount(RootDbBranch, @"TARGET:CONTEXT_MENU:MISSIONS_OPTIONS:-1");
            TARGET_CONTEXT_MENU_TELEPORT_TEXT_COUNT = GetNodeCount(RootDbBranch, @"TARGET:CONTEXT_MENU:TELEPORT_TEXT");
            TARGET_CONTEXT_MENU_MISSION_RING__COUNT = GetNodeCount(RootDbBranch, @"TARGET:CONTEXT_MENU:MISSION_RING:-1");
            TARGET_MODIFIERS_BONUS__COUNT = GetNodeCount(RootDbBranch, @"TARGET:MODIFIERS:BONUS:-1");
            TARGET_MODIFIERS_MALUS__COUNT = GetNodeCount(RootDbBranch, @"TARGET:MODIFIERS:MALUS:-1");
            GROUP_MEM_DYN_COUNT = GetNodeCount(RootDbBranch, @"GROUP:GROUP_MEM_DYN");
            GROUP_MEM_DYN_BONUS__COUNT = GetNodeCount(RootDbBranch, @"GROUP:GROUP_MEM_DYN:BONUS:-1");
            GROUP_MEMBER_COUNT = GetNodeCount(RootDbBranch, @"GROUP:GROUP_MEMBER");
            GROUP_APPLYER_COUNT = GetNodeCount(RootDbBranch, @"GROUP:GROUP_APPLYER");
            INVENTORY_HAND__COUNT = GetNodeCount(RootDbBranch, @"INVENTORY:HAND:-1");
            INVENTORY_MISSION_BAG__COUNT = GetNodeCount(RootDbBranch, @"INVENTORY:MISSION_BAG:-1");
            INVENTORY_BAG__COUNT = GetNodeCount(RootDbBranch, @"INVENTORY:BAG:-1");
            INVENTORY_EQUIP__COUNT = GetNodeCount(RootDbBranch, @"INVENTORY:EQUIP:-1");
            INVENTORY_TEMP__COUNT = GetNodeCount(RootDbBranch, @"INVENTORY:TEMP:-1");
            INVENTORY_BAG_INDEX__COUNT = GetNodeCount(RootDbBranch, @"INVENTORY:BAG_INDEX:-1");
            MODIFIERS_BONUS__COUNT = GetNodeCount(RootDbBranch, @"MODIFIERS:BONUS:-1");
            MODIFIERS_MALUS__COUNT = GetNodeCount(RootDbBranch, @"MODIFIERS:MALUS:-1");
            // This pair reads two different nodes: "TRADING:SHOP" gives the SHOP branch's own
            // count, and "TRADING:SHOP:-1" gives the count of its unnamed child.
            TRADING_SHOP_COUNT = GetNodeCount(RootDbBranch, @"TRADING:SHOP");
            TRADING_SHOP__COUNT = GetNodeCount(RootDbBranch, @"TRADING:SHOP:-1");
            MAGIC_WEAPON__COUNT = GetNodeCount(RootDbBranch, @"MAGIC_WEAPON:-1");
            // A "-1" in the middle of a path steps through the unnamed child, so this reads
            // ATTRIBUTE under that child of MAGIC_WEAPON.
            MAGIC_WEAPON__ATTRIBUTE_COUNT = GetNodeCount(RootDbBranch, @"MAGIC_WEAPON:-1:ATTRIBUTE");
            MAGIC_WEAPON__PHRASE_COUNT = GetNodeCount(RootDbBranch, @"MAGIC_WEAPON:-1:PHRASE");
            CHOOSE_MISSIONS__COUNT = GetNodeCount(RootDbBranch, @"CHOOSE_MISSIONS:-1");
            MISSIONS__COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1");
            MISSIONS__TALK_COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:TALK");
            MISSIONS__TALK_DIALOG_COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:TALK:DIALOG");
            MISSIONS__TALK_DIALOG_ANSWERS_COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:TALK:DIALOG:ANSWERS");
            MISSIONS__GOALS__COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:GOALS:-1");
            MISSIONS__REWARDITEM_COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:REWARDITEM");
            MISSIONS__TARGET_COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:TARGET");
            MISSIONS__HISTO__COUNT = GetNodeCount(RootDbBranch, @"MISSIONS:-1:HISTO:-1");
            ACHIEVEMENT__COUNT = GetNodeCount(RootDbBranch, @"ACHIEVEMENT:-1");
            ACHIEVEMENT__REWARDS_COUNT = GetNodeCount(RootDbBranch, @"ACHIEVEMENT:-1:REWARDS");
            ACHIEVEMENT__GOALS__COUNT = GetNodeCount(RootDbBranch, @"ACHIEVEMENT:-1:GOALS:-1");
            DAILY__COUNT = GetNodeCount(RootDbBranch, @"DAILY:-1");
            DAILY__REWARDS_COUNT = GetNodeCount(RootDbBranch, @"DAILY:-1:REWARDS");
            DAILY__GOALS__COUNT = GetNodeCount(RootDbBranch, @"DAILY:-1:GOALS:-1");
            UNACCEPTED_MISSIONS__COUNT = GetNodeCount(RootDbBranch, @"UNACCEPTED_MISSIONS:-1");
            UNACCEPTED_MISSIONS__REWARDITEM_COUNT = GetNodeCount(RootDbBranch, @"UNACCEPTED_MISSIONS:-1:REWARDITEM");
            Activity__COUNT = GetNodeCount(RootDbBranch, @"Activity:-1");
            MULTIPVE__COUNT = GetNodeCount(RootDbBranch, @"MultiPvE:-1");
            MOUNT_CHARACTERISTICS_COUNT = GetNodeCount(RootDbBranch, @"MOUNT:CHARACTERISTICS");
            MOUNT_FOREVER_CHARACTERISTICS__COUNT = GetNodeCount(RootDbBranch, @"MOUNT:FOREVER_CHARACTERISTICS:-1");
            MOUNT_MOUNTLIST_COUNT = GetNodeCount(RootDbBranch, @"MOUNT:MOUNTLIST");
            SHORTCUT__COUNT = GetNodeCount(RootDbBranch, @"SHORTCUT:-1");
            CDTIME__COUNT = GetNodeCount(RootDbBranch, @"CDTIME:-1");
            LINGXU__COUNT = GetNodeCount(RootDbBranch, @"LINGXU:-1");
            MAIL_ITEM__COUNT = GetNodeCount(RootDbBranch, @"MAIL_ITEM:-1");
            CAMPAIGNS__COUNT = GetNodeCount(RootDbBranch, @"CAMPAIGNS:-1");
            GROUP_BUILDING_COUNT = GetNodeCount(RootDbBranch, @"GROUP_BUILDING:-1");
            PET_LEARNED_SKILL = GetNodeCount(RootDbBranch, @"MAGIC_WEAPON:-1:LEARNEDSKILL");
            
            LoginMission__Rewards__COUNT = GetNodeCount(RootDbBranch, @"LOGINMISSION:-1:REWARDS");
            LoginMission__COUNT = GetNodeCount(RootDbBranch, @"LOGINMISSION:-1");

            // These three read the REWARDS node under each mission list, while the three
            // assignments after them read the unnamed mission entry itself.
            NEWSERVER_LOGIN_REWARDS_COUNT = GetNodeCount(RootDbBranch, @"SERVER_OPEN_MISSION:-1:REWARDS");
            NEWSERVER_FIGNT_REWARDS_COUNT = GetNodeCount(RootDbBranch, @"SERVER_OPEN_BATTLERANK_MISSION:-1:REWARDS");
            NEWSERVER_PVP_REWARDS_COUNT = GetNodeCount(RootDbBranch, @"SERVER_OPEN_PVPRANK_MISSION:-1:REWARDS");

            NEWSERVER_ACTIVITY_LOGIN_REWARD_COUNT = GetNodeCount(RootDbBranch, @"SERVER_OPEN_MISSION:-1");
            NEWSERVER_ACTIVITY_FIGNT_REWARD_COUNT = GetNodeCount(RootDbBranch, @"SERVER_OPEN_BATTLERANK_MISSION:-1");
            NEWSERVER_ACTIVITY_PVP_REWARD_COUNT = GetNodeCount(RootDbBranch, @"SERVER_OPEN_PVPRANK_MISSION:-1"); 

            GROWUP_MISSION_COUNT = GetNodeCount(RootDbBranch, @"GROWUPMISSION:-1");
            GROWUP_REWARDS_COUNT = GetNodeCount(RootDbBranch, @"GROWUPMISSION:-1:REWARDS");

            VIP_MISSION_COUNT = GetNodeCount(RootDbBranch, @"VIPREWAEDMISSION:-1");
            VIP_REWARDS_COUNT = GetNodeCount(RootDbBranch, @"VIPREWAEDMISSION:-1:REWARDS");

            RECHARGE_MISSION_COUNT = GetNodeCount(RootDbBranch, @"RECHARGEMISSION:-1");
            RECHARGE_REWARDS_COUNT = GetNodeCount(RootDbBranch, @"RECHARGEMISSION:-1:REWARDS");
        }

        /// <summary>
        /// Returns the mCount of the branch at the end of the path, or 1 when any segment fails to
        /// match. Example: "MISSIONS:-1:TALK" splits into ["MISSIONS", "-1", "TALK"]; the walk
        /// finds MISSIONS under parent, then the child named "" under it, then TALK, and returns
        /// TALK's mCount.
        /// </summary>
        static int GetNodeCount(DbBranch parent, string name)
        {
            string[] names = new string[10];
            // The split result replaces the array created on the line above, so the number of
            // segments depends only on how many colons the path holds.
            names = name.Split(':');
            DbBranch dbParentBranch = parent;
            DbBranch dbChildBranch = null;
            for (int i = 0; i < names.Length; i++)
            {
                string n = names[i];
                if (n == null)
                    break;
                
                // The tree stores unnamed children with an empty name, so the "-1" placeholder has
                // to be turned into string.Empty before the name comparison.
                if (n == "-1")
                    n = string.Empty;

                // After one segment fails, the parent becomes null and every later GetChildBranch
                // call returns null, so a miss at any depth carries through to the end of the
                // walk.
                dbChildBranch = GetChildBranch(dbParentBranch, n);

                dbParentBranch = dbChildBranch;
            }

            // A missing node counts as 1, meaning a single instance, rather than 0.
            if (dbChildBranch == null)
                return 1;
            return dbChildBranch.mCount;
        }

        /// <summary>
        /// Looks only in the parent's mBranchChildren list and compares names exactly, including
        /// case. A null parent gives null, which is what lets a failed step in GetNodeCount carry
        /// through the rest of the path.
        /// </summary>
        private static DbBranch GetChildBranch(DbBranch parent, string name)
        {
            if (parent == null)
                return null;

            List<DbBranch> lb = parent.mBranchChildren;
            for (int i = 0; i < lb.Count; i++)
            {
                // If two children share a name, the first one in list order wins.
                if (lb[i].mName == name)
                    return lb[i];
            }
            return null;
        }

    }
}
