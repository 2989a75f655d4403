/*
 * Builds a chapter's ordered list of dungeon groups from the chapter sheet and answers lookups
 * across them. Init resolves each label ID through SheetManager into a DungeonGroupDetail and
 * passes the caller's sheetList down, so each group appends its dungeon IDs to it. The lookup
 * methods walk the groups and call the matching DungeonGroupDetail method, turning its per-group
 * dungeonIndex into a label index plus dungeon index pair. The backward searches return the match
 * from the latest group that has one.
 */
using System.Collections.Generic;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{
   internal class DungeonChapterDetail
   {
       public DgChapterSheet StaticSheet;
       private List<DungeonGroupDetail> mDungeonLabelList = new List<DungeonGroupDetail>();
       /// <summary>
       /// Does nothing, and keeps the previous groups, when either argument is null; otherwise it
       /// rebuilds the list from scratch. Labels whose sheet lookup fails are skipped, so a group's
       /// position here can be lower than its position in LabelList.
       /// </summary>
       public void Init(DgChapterSheet sheet, ref List<uint> sheetList)
       {
           if (sheet == null || sheetList == null)
               return;

           StaticSheet = sheet;
           mDungeonLabelList.Clear();

           if (StaticSheet.LabelList != null)
           {
               for (int i = 0; i < StaticSheet.LabelList.Length; i++)
               {
                   DgListSheet ls = SheetManager.GetInstance().GetDgListSheet(StaticSheet.LabelList[i]);
                   if (ls == null)
                       continue;
                   DungeonGroupDetail detail = new DungeonGroupDetail();
                   detail.Init(ls, ref sheetList);
                   mDungeonLabelList.Add(detail);
               }
           }
       }

       public int GetLabelCount()
       {
           return mDungeonLabelList.Count;
       }

       public uint ClearanceCount = 0;

       #region 获取普通副本数据

       public DungeonGroupDetail GetGroupDungeonDetail(int index)
       {
           if (index >= mDungeonLabelList.Count || index < 0)
               return null;

           return mDungeonLabelList[index];
       }

       /// <summary>
       /// 根据副本ID获取对应的类
       /// </summary>
       public DungeonDetail GetDungeonDetailBySheetID(uint sheetId, ref int lableIndex, ref int dungeonIndex)
       {
           if (mDungeonLabelList == null)
               return null;

           // Groups are searched in order and the first match wins. lableIndex and dungeonIndex
           // are written only on a match, so callers keep their old values when nothing is found.
           for (int i = 0; i < mDungeonLabelList.Count; ++i)
           {
               DungeonGroupDetail group = mDungeonLabelList[i];
               if (group == null)
                   continue;

               DungeonDetail de = group.GetDungeonDetailBySheetID(sheetId, ref dungeonIndex);
               if (de != null)
               {
                   lableIndex = i;
                   return de;
               }
           }

           return null;
       }

       public DungeonDetail GetLastUnlockDungeon(ref int lableIndex, ref int dungeonIndex)
       {
           if (mDungeonLabelList == null)
               return null;

           // Reset before the backward scan. Each group call also resets dungeonIndex to 0, so
           // when no group matches both come back as 0. An empty list leaves dungeonIndex
           // untouched.
           lableIndex = 0;

           for (int i = mDungeonLabelList.Count - 1; i >= 0; i--)
           {
               DungeonGroupDetail group = mDungeonLabelList[i];
               if (group == null)
                   continue;

               DungeonDetail de = group.GetLastUnlockDungeon(ref dungeonIndex);
               if (de != null)
               {
                   lableIndex = i;
                   return de;
               }
           }

           return null;
       }

       public DungeonDetail GetLastlockDungeon(ref int lableIndex, ref int dungeonIndex)
       {
           if (mDungeonLabelList == null)
               return null;

           lableIndex = 0;

           // A group whose only unlocked dungeon is its first one returns null, so the scan falls
           // back to an earlier group.
           for (int i = mDungeonLabelList.Count - 1; i >= 0; i--)
           {
               DungeonGroupDetail group = mDungeonLabelList[i];
               if (group == null)
                   continue;

               DungeonDetail de = group.GetLastlockDungeon(ref dungeonIndex);
               if (de != null)
               {
                   lableIndex = i;
                   return de;
               }
           }

           return null;
       }

       public List<DungeonGroupDetail> DungeonLabelList
       {
           get { return mDungeonLabelList; }
       }
       #endregion

       public int GetGroupFirstReward()
       {
           if (mDungeonLabelList == null)
               return 0;

           int count = 0;

           // Sums each group's count of dungeons that report a first reward; an empty chapter
           // gives 0.
           for (int i = 0; i < mDungeonLabelList.Count; ++i)
           {
               DungeonGroupDetail group = mDungeonLabelList[i];
               if (group == null)
                   continue;

               count += group.GetFirstRewardCount();
           }

           return count;
       }
   }
}
