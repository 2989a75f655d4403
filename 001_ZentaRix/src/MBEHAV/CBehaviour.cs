/*
 * Holds one decoded behaviour record. Set unpacks a 64-bit packed value into a hit-point delta, a
 * behaviour code and two payload fields, and Reset returns every field to zero with the unknown
 * behaviour. The Get accessors pass the 16-bit or 8-bit payload to BehaviorValue, which reads it
 * as a typed view. The Is predicates classify Behavior by inclusive EBehaviour ranges, except
 * IsUnkonw, which tests one value.
 */
namespace MBEHAV {
public struct CBehaviour
{
    public TBehaviour BehaviorValue;
    public ushort Data16;
    public byte Data8;
    public TBehaviour8 Behavior;
    public short DeltaHP;
    public ushort Unused;

    /// <summary>
    /// Bit layout from high to low: 63-48 Unused, 47-32 DeltaHP (read as signed), 31-24 behaviour
    /// code, 23-16 Data8, 15-0 Data16. For example, 0x0000FFFE05071234 gives DeltaHP -2, behaviour
    /// 5, Data8 7 and Data16 0x1234. BehaviorValue is left as it was.
    /// </summary>
    public void Set(ulong raw)
    {
        Unused = (ushort)(raw >> 48);
        // The 16 bits are masked before the cast to short, so 0xFFFE becomes -2 and not 65534.
        DeltaHP = (short)((raw >> 32) & (ulong)0xFFFF);

        Behavior.Init((EBehaviour)((raw >> 24) & 0xFF));

        Data8 = (byte)((raw >> 16) & 0xFF);
        Data16 = (ushort)(raw & 0xFFFF);
    }

    public void Reset()
    {
        BehaviorValue.Data = 0;
        BehaviorValue.Data2 = 0;
        Data16 = 0;
        Data8 = 0;
        Behavior.Init(EBehaviour.UNKNOWN_BEHAVIOUR);
        DeltaHP = 0;
        Unused = 0;
    }

    /// <summary>
    /// The five Data16 accessors and the three Data8 accessors below only choose which payload
    /// field BehaviorValue interprets, so Set must have run for the result to match the packed
    /// value.
    /// </summary>
    public TBehaviour.TCombat GetTCombat() { return BehaviorValue.GetTCombat(Data16); }
    public TBehaviour.TRange GetTRange() { return BehaviorValue.GetTRange(Data16); }
    public TBehaviour.TSpell GetTSpell() { return BehaviorValue.GetTSpell(Data16); }
    public TBehaviour.TCreatureAttack GetTCreatureAttack() { return BehaviorValue.GetTCreatureAttack(Data16); }
    public TBehaviour.TForageProspection GetTForageProspection() { return BehaviorValue.GetTForageProspection(Data16); }
    public TBehaviour.TCombat2 GetTCombat2() { return BehaviorValue.GetTCombat2(Data8); }
    public TBehaviour.TSpell2 GetTSpell2() { return BehaviorValue.GetTSpell2(Data8); }
    public TBehaviour.TCreatureAttack2 GetTCreatureAttack2() { return BehaviorValue.GetTCreatureAttack2(Data8); }

    /// <summary>
    /// Both bounds are inclusive, so the end markers themselves count as part of each range.
    /// </summary>
    public bool IsPosBehavior() { return (Behavior >= EBehaviour.POS_BEGIN && Behavior <= EBehaviour.POS_TRANSPOSITION) ? true : false; }
    public bool IsExtracting() { return (Behavior >= EBehaviour.EXTRACTING && Behavior <= EBehaviour.EXTRACTING_END) ? true : false; }
    public bool IsMagic() { return (Behavior >= EBehaviour.MAGIC_CASTING_BEHAVIOUR_BEGIN && Behavior <= EBehaviour.CAST_SUCCESS) ? true : false; }
    public bool IsCombat() { return (Behavior >= EBehaviour.COMBAT_BEHAVIOUR_BEGIN && Behavior <= EBehaviour.RANGE_ATTACK) ? true : false; }
    public bool IsCreatureAttack() { return (Behavior >= EBehaviour.CREATURE_ATTACK_BEGIN && Behavior <= EBehaviour.CREATURE_ATTACK_1) ? true : false; }
    public bool IsEmote() { return (Behavior >= EBehaviour.EMOTE_BEGIN && Behavior <= EBehaviour.EMOTE_END) ? true : false; }
    public bool IsUnkonw() { return (Behavior == EBehaviour.UNKNOWN_BEHAVIOUR) ? true : false; }
}

}
