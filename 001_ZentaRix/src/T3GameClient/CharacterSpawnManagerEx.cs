/*
 * Queues player spawn entries in two lists and drains them gradually; each OnUpdate call handles
 * at most one entry from each list, in insertion order. An entry from mPlayerSpawnDataList calls
 * OnCharacterCreated on its character when that character's instance is empty. An entry from
 * mPlayerSpawnList calls LoadAsset on its player's spawn. Both act only for server-type entries on
 * the given map; other entries are removed with no action. Clear empties both lists, first
 * clearing load batches of server players queued for another map.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

namespace T3GameClient
{
    public class CharacterSpawnManagerEx : Singleton<CharacterSpawnManagerEx>
    {

        public List<EntitySpawnData> mPlayerSpawnList;
        public List<EntitySpawnData> mPlayerSpawnDataList;

        public CharacterSpawnManagerEx()
        {
            mPlayerSpawnList = new List<EntitySpawnData>();
            mPlayerSpawnDataList = new List<EntitySpawnData>();

        }

        public bool AddPlayerSpawn(EntitySpawnData spawnData)
        {
            mPlayerSpawnList.Add(spawnData);
            return true;
        }

        public bool AddPlayerSpawnData(EntitySpawnData spawnData)
        {
            mPlayerSpawnDataList.Add(spawnData);
            return true;
        }
       
        public void Clear(ushort mapID)
        {
            for (int i = mPlayerSpawnList.Count - 1; i >= 0; --i)
            {
                EntitySpawnData spawnData = mPlayerSpawnList[i];
                // Only entries for other maps get ClearBatch; entries for the given map are
                // dropped without it when the lists are cleared below.
                if (spawnData.mMapID != mapID)
                {
                    if (spawnData.mEntityType == ESlotType.Server)
                    {
                        PlayerEntity p = Singleton<EntityManager>.GetInstance().
                            GetEntityByCompressedIndex(spawnData.mEntityId) as PlayerEntity;
                        if (p != null && p.EntitySpawn != null)
                        {
                            p.EntitySpawn.ClearBatch();
                        }
                    }

                }
            }

            mPlayerSpawnList.Clear();
            mPlayerSpawnDataList.Clear();
        
        }
        public void Clear()
        {
            // Uses the client's current map, so only queued players on other maps have their
            // batches cleared.
            Clear(Singleton<GameClient>.GetInstance().MapID);
        }

        public void OnUpdate(ushort mapID)
        {
            // The break after one removal makes this loop a single-step dequeue. For example,
            // three queued entries need three OnUpdate calls to drain.
            while (mPlayerSpawnDataList.Count > 0)
            {
                EntitySpawnData spawnData = mPlayerSpawnDataList[0];

                // Entries for another map, or not of server type, are removed without any action.
                if (spawnData.mMapID == mapID && spawnData.mEntityType == ESlotType.Server)
                {
                    CharacterEntity p = Singleton<EntityManager>.GetInstance().
                        GetEntityByCompressedIndex(spawnData.mEntityId) as CharacterEntity;
                    // Only a character whose instance is still empty gets OnCharacterCreated. An
                    // exception is logged, and the entry is still removed.
                    if (p != null && p.GetInstance().Empty())
                    {
                        try
                        {
                            p.OnCharacterCreated();
                        }
                        catch (Exception e)
                        {
                            Debug.LogWarning(e.ToString());
                        }
                        
                    }
                }
                mPlayerSpawnDataList.RemoveAt(0);
                break;
            }

            // Handled the same way: one entry per call, with LoadAsset exceptions logged so the
            // queue keeps moving.
            while (mPlayerSpawnList.Count > 0)
            {
                EntitySpawnData spawnData = mPlayerSpawnList[0];

                if (spawnData.mMapID == mapID && spawnData.mEntityType == ESlotType.Server)
                {
                    PlayerEntity p = Singleton<EntityManager>.GetInstance().
                                GetEntityByCompressedIndex(spawnData.mEntityId) as PlayerEntity;
                    if (p != null && p.EntitySpawn != null)
                    {
                        try
                        {
                            p.EntitySpawn.LoadAsset();
                        }
                        catch (System.Exception e)
                        {
                            Debug.LogWarning("LoadAsset Exception: " + e.ToString());
                        }
                    }
                
                }
                mPlayerSpawnList.RemoveAt(0);
                break;
            }
        }
    }
}
