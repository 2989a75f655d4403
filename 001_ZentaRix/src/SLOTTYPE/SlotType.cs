/*
 * Three slot numberings: visual slots, equipment slots with begin and end markers, and slot types.
 * Each ends with a count member.
 */
namespace SLOTTYPE
{
    public enum EVisualSlot
    {
        HIDDEN_SLOT = 0,
        CHEST_SLOT = 1,
        LEGS_SLOT = 2,
        HEAD_SLOT = 3,
        ARMS_SLOT = 4,
        FACE_SLOT = 5,
        HANDS_SLOT = 6,
        FEET_SLOT = 7,
        RIGHT_HAND_SLOT = 8,
        LEFT_HAND_SLOT = 9,
        FASHION_HEADGEAR_SLOT = 10,
        FASHION_RAIMENT_SLOT = 11,
        FASHION_ARM_SLOT = 12,
        FASHION_WING_SLOT = 13,
        NB_SLOT = 14,
    }

    public enum TSlotEquipment
    {
        /// <summary>
        /// Regular equipment runs from Client_EquipBegin 0, which Headdress shares, to
        /// ClientEquipEnd 18 (Feet), 19 slots. Fashion runs from 19 to 22, 4 slots. NBSlotEquipent
        /// 23 is the total and also Undefined.
        /// </summary>
        Client_EquipBegin = 0,
        Headdress = Client_EquipBegin,
        Head = 1,
        Face = 2,
        Earl = 3,
        Earr = 4,
        Necklace = 5,
        Chest = 6,
        Arms = 7,
        Wristl = 8,
        Wristr = 9,
        Hands = 10,
        Handl = 11,
        Handr = 12,
        Fingel = 13,
        Fingerr = 14,
        Legs = 15,
        Anklel = 16,
        Ankler = 17,
        Feet = 18,
        ClientEquipEnd = Feet,
        Client_FashionBegin = 19,
        Fashion_Headgear = Client_FashionBegin,
        Fashion_Raiment = 20,
        Fashion_Arm = 21,
        Fashion_Wing = 22,
        Client_FashionEnd = Fashion_Wing,
        NBSlotEquipent = 23,
        Undefined = NBSlotEquipent,
    }

    public enum TSlotType
    {
        /// <summary>
        /// Here 0 is UNDEFINED and Headdress is 1, so same-named members differ from
        /// TSlotEquipment. For example, Head is 1 there and 2 here, and Fashion_Headgear is 19
        /// there and 21 here.
        /// </summary>
        UNDEFINED = 0,
        Headdress = 1,
        Head = 2,
        Face = 3,
        Ears = 4,
        Necklace = 5,
        Shoulder = 6,
        Back = 7,
        Chest = 8,
        Arms = 9,
        Wrist = 10,
        Hands = 11,
        Fingers = 12,
        Legs = 13,
        Ankle = 14,
        Feet = 15,
        RIGHT_HAND = 16,
        LEFT_HAND = 17,
        TWO_HANDS = 18,
        RIGHT_HAND_EXCLUSIVE = 19,
        Ammo = 20,
        Fashion_Headgear = 21,
        Fashion_Raiment = 22,
        Fashion_Arm = 23,
        Fashion_Wing = 24,
        NB_SLOT_TYPE = 25,
    }
}
