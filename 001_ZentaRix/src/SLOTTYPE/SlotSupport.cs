/*
 * Turns a slot type into the equipment positions it covers. GetSlotEquipList builds a new list on
 * every call and fills it through one switch. Most slot types give a single position, while Ears
 * and Ankle each give two. A type that no case handles gives an empty list.
 */
using System.Collections.Generic;

// 部位类型，今后客户端相关的部位转换都在这里进行

namespace SLOTTYPE
{
    /// <summary>
    /// Has no state of its own; its only member is static, so it can be called from anywhere
    /// without setup.
    /// </summary>
    public class SlotSupport
    {
               // 根据传入的类型 gametype 返回对应的部位
        public static List<TSlotEquipment> GetSlotEquipList(TSlotType slotType)
        {
            // The list is new on each call, so a caller can keep or change it without affecting
            // later calls.
            List<TSlotEquipment> equipList = new List<TSlotEquipment>();
            switch (slotType)
            {
                // Headdress gives the Client_EquipBegin member rather than a member named after
                // the head slot; Fashion_Headgear does the same with Client_FashionBegin. Callers
                // comparing the result must expect these members.
                case TSlotType.Headdress:       // 头饰
                    equipList.Add(TSlotEquipment.Client_EquipBegin);
                    break;
                case TSlotType.Head:            // 头盔
                    equipList.Add(TSlotEquipment.Head);
                    break;
                case TSlotType.Necklace:        // 项链
                    equipList.Add(TSlotEquipment.Necklace);
                    break;
                case TSlotType.Chest:           // 胸甲
                    equipList.Add(TSlotEquipment.Chest);
                    break;
                case TSlotType.Arms:            // 臂甲
                    equipList.Add(TSlotEquipment.Arms);
                    break;
                case TSlotType.Hands:           // 护手
                    equipList.Add(TSlotEquipment.Hands);
                    break;
                case TSlotType.LEFT_HAND:        // 左手武器
                    equipList.Add(TSlotEquipment.Handl);
                    break;
                case TSlotType.RIGHT_HAND:       // 右手武器
                    equipList.Add(TSlotEquipment.Handr);
                    break;
                case TSlotType.Legs:            // 腿甲
                    equipList.Add(TSlotEquipment.Legs);
                    break;
                case TSlotType.Feet:            // 战靴
                    equipList.Add(TSlotEquipment.Feet);
                    break;
                // Both positions are returned, Earl first and then Earr, so callers that handle
                // only one position must choose between them.
                case TSlotType.Ears:            // 耳环
                    equipList.Add(TSlotEquipment.Earl);
                    equipList.Add(TSlotEquipment.Earr);
                    break;
                case TSlotType.Wrist:           // 戒指
                    equipList.Add(TSlotEquipment.Wristr);
                    break;
                case TSlotType.Fingers:         // 心印
                    equipList.Add(TSlotEquipment.Fingel);
                    break;
                // Like Ears, this gives two positions in a fixed order: Anklel, then Ankler.
                case TSlotType.Ankle:           // 护身符
                    equipList.Add(TSlotEquipment.Anklel);
                    equipList.Add(TSlotEquipment.Ankler);
                    break;
                case TSlotType.Fashion_Headgear:       // 头饰
                    equipList.Add(TSlotEquipment.Client_FashionBegin);
                    break;
                case TSlotType.Fashion_Raiment:       // 衣服
                    equipList.Add(TSlotEquipment.Fashion_Raiment);
                    break;
                case TSlotType.Fashion_Arm:       // 手甲
                    equipList.Add(TSlotEquipment.Fashion_Arm);
                    break;
                case TSlotType.Fashion_Wing:
                    equipList.Add(TSlotEquipment.Fashion_Wing);
                    break;
            }
            // The list is empty when slotType matched none of the cases above. Callers should read
            // an empty list as "no equipment position" rather than as an error.
            return equipList;
        }
    }
}
