/*
 * Keeps the client's copy of the player's character stats in one CharProperty object and serves
 * them by enum key. RefreshProperty copies a refresh notice into that object field by field and
 * then posts the GECharacterProperty event, so the event goes out only after every copied field
 * holds its new value. GetPropertyValue turns a CharPropertyType into the stored number, and
 * GetPropertyName turns the same key into a display label looked up in the static string table.
 * The three methods share only m_CharProperty: the two lookups read it without changing it, and
 * their switches do not cover the same set of keys.
 */
using T3GameClient;
using Common;

/// <summary>
/// Inherits from Singleton&lt;PropertyManager&gt;. All state is the single m_CharProperty field, so
/// every reader of a given manager instance sees the same stats object.
/// </summary>
public class PropertyManager : Singleton<PropertyManager>
{
    /// <summary>
    /// Allocated by the field initializer, so a new manager's lookups read whatever CharProperty
    /// holds by default until the first refresh. The field is public, so outside code can read or
    /// overwrite single stats directly; such writes bypass RefreshProperty and raise no event.
    /// Replacing the object with null would make both GetPropertyValue and RefreshProperty throw on
    /// their first field access.
    /// </summary>
    public CharProperty m_CharProperty = new CharProperty();

    /// <summary>
    /// Adds nothing to the field initializer; m_CharProperty is already allocated before this body
    /// runs.
    /// </summary>
    public PropertyManager()
    {

    }

    /// <summary>
    /// Most values come from response.CharProperty, but the level comes from response.Level on the
    /// notice itself. Each line is a plain overwrite with no merge, so a notice carrying 0 for a
    /// field sets that stat to 0. Fields the notice does not feed are left as they were, for
    /// example m_ForceSleep, m_ResistantLight, the elemental m_Ignore* fields, every m_Fend* field,
    /// m_DefAll and m_L1 to m_L4.
    /// </summary>
    public void RefreshProperty(ZentaRix.PBMsgRefreshPropertyNotice response)
    {
        // A null notice returns at once: no stored value changes and no event is posted.
        if (response == null)
        {
            return;
        }

        // Current HP, MP and AP are stored as sent. Nothing compares them with the Max values
        // assigned a few lines below, so the stored current value can exceed the stored maximum if
        // the notice says so.
        m_CharProperty.m_CurHP = response.CharProperty.CurHP;
        m_CharProperty.m_CurMP = response.CharProperty.CurMP;
        m_CharProperty.m_CurAP = response.CharProperty.CurAP;
        // Level is the one value taken from the top level of the notice rather than from its
        // CharProperty block.
        m_CharProperty.m_Level = response.Level;
        // The base attributes Con, Wis, Str, Sta and Spr are copied one to one under matching
        // names.
        m_CharProperty.m_Con = response.CharProperty.Con;
        m_CharProperty.m_Wis = response.CharProperty.Wis;
        m_CharProperty.m_Str = response.CharProperty.Str;
        m_CharProperty.m_Sta = response.CharProperty.Sta;
        m_CharProperty.m_Spr = response.CharProperty.Spr;
        // The maximum pools are written after the current ones. Nothing reads the object between
        // these assignments, so reordering them would not change the result.
        m_CharProperty.m_MaxHP = response.CharProperty.MaxHP;
        m_CharProperty.m_MaxMP = response.CharProperty.MaxMP;
        m_CharProperty.m_MaxAP = response.CharProperty.MaxAP;
        // Defences and the min/max attack values are stored as sent. Min and max are not compared,
        // so a notice with PAttackMin above PAttackMax is kept that way.
        m_CharProperty.m_PDefence = response.CharProperty.PDefence;
        m_CharProperty.m_MDefence = response.CharProperty.MDefence;
        m_CharProperty.m_PAttackMax = response.CharProperty.PAttackMax;
        m_CharProperty.m_PAttackMin = response.CharProperty.PAttackMin;
        m_CharProperty.m_MAttackMax = response.CharProperty.MAttackMax;
        m_CharProperty.m_MAttackMin = response.CharProperty.MAttackMin;
        // Dodge and accuracy come in physical and magic pairs and are copied unchanged.
        m_CharProperty.m_PhyDodge = response.CharProperty.PhyDodge;
        m_CharProperty.m_MagDodge = response.CharProperty.MagDodge;
        m_CharProperty.m_PhyAccurate = response.CharProperty.PhyAccurate;
        m_CharProperty.m_MagAccurate = response.CharProperty.MagAccurate;

        // From here the names diverge. The notice's PhyBonus, MagBonus, BreakValue and Parry land
        // in PA-prefixed fields, which is also how both lookups key them (CPT_PAPhyBonus and so
        // on). The other PA fields (LuckyScore, HealInc, PhyAttack, MagAttack) get no value from
        // this method.
        m_CharProperty.m_PAPhyBonus = response.CharProperty.PhyBonus;
        m_CharProperty.m_PAMagBonus = response.CharProperty.MagBonus;
        m_CharProperty.m_PABreak = response.CharProperty.BreakValue;
        m_CharProperty.m_PAParry = response.CharProperty.Parry;

        // All eight elemental attacks are copied: ice, poison, electricity, fire, wind, light,
        // fancy and soil.
        m_CharProperty.m_AtkIce = response.CharProperty.AtkIce;
        m_CharProperty.m_AtkPoison = response.CharProperty.AtkPoison;
        m_CharProperty.m_AtkElectricity = response.CharProperty.AtkElectricity;
        m_CharProperty.m_AtkFire = response.CharProperty.AtkFire;
        m_CharProperty.m_AtkWind = response.CharProperty.AtkWind;
        m_CharProperty.m_AtkLight = response.CharProperty.AtkLight;
        m_CharProperty.m_AtkFancy = response.CharProperty.AtkFancy;
        m_CharProperty.m_AtkSoil = response.CharProperty.AtkSoil;

        // Only six elemental resistances are copied. m_ResistantLight, m_ResistantFancy,
        // m_ResistantPhy and m_ResistantMagic are not written here, though GetPropertyValue reads
        // them.
        m_CharProperty.m_ResistantIce = response.CharProperty.ResistantIce;
        m_CharProperty.m_ResistantPoison = response.CharProperty.ResistantPoison;
        m_CharProperty.m_ResistantElect = response.CharProperty.ResistantElect;
        m_CharProperty.m_ResistantFire = response.CharProperty.ResistantFire;
        m_CharProperty.m_ResistantWind = response.CharProperty.ResistantWind;
        m_CharProperty.m_ResistantSoil = response.CharProperty.ResistantSoil;

        // Add...Time values fill the m_Force* fields, pairing Confusion with Chaos, Fasten with
        // Fasten, Silent with Slient and Vertigo with Dazed. Sleep, Bound, Fox and Petrify also
        // have Force fields, but this method gives them nothing.
        m_CharProperty.m_ForceChaos = response.CharProperty.AddConfusionTime;
        m_CharProperty.m_ForceFasten = response.CharProperty.AddFastenTime;
        m_CharProperty.m_ForceSlient= response.CharProperty.AddSilentTime ;
        m_CharProperty.m_ForceDazed = response.CharProperty.AddVertigoTime;

        // Reduce...Time values go to the m_Resistant* control fields, using the same name pairing
        // as the Force group above.
        m_CharProperty.m_ResistantChaos = response.CharProperty.ReduceConfusionTime;
        m_CharProperty.m_ResistantFasten = response.CharProperty.ReduceFastenTime;
        m_CharProperty.m_ResistantSlient = response.CharProperty.ReduceSilentTime ;
        m_CharProperty.m_ResistantDazed = response.CharProperty.ReduceVertigoTime;

        // IgnoreReduce...Time values go to m_Ignore* for the same four control effects. The
        // elemental m_Ignore* fields are left untouched.
        m_CharProperty.m_IgnoreChaos = response.CharProperty.IgnoreReduceConfusionTime;
        m_CharProperty.m_IgnoreFasten = response.CharProperty.IgnoreReduceFastenTime;
        m_CharProperty.m_IgnoreSlient = response.CharProperty.IgnoreReduceSilentTime;
        m_CharProperty.m_IgnoreDazed = response.CharProperty.IgnoreReduceVertigoTime;

        // Each ...Pro value is stored in a field that gains an Add prefix, so ConfusionPro becomes
        // m_AddConfusionPro. Unlike the time fields, these keep the notice's Confusion, Silent and
        // Vertigo wording.
        m_CharProperty.m_AddConfusionPro = response.CharProperty.ConfusionPro;
        m_CharProperty.m_AddFastenPro = response.CharProperty.FastenPro;
        m_CharProperty.m_AddSilentPro = response.CharProperty.SilentPro;
        m_CharProperty.m_AddVertigoPro = response.CharProperty.VertigoPro;


        // Reduce...Pro values go to the m_AddReduce...Pro fields for the same four effects.
        m_CharProperty.m_AddReduceConfusionPro = response.CharProperty.ReduceConfusionPro;
        m_CharProperty.m_AddReduceFastenPro = response.CharProperty.ReduceFastenPro;
        m_CharProperty.m_AddReduceSilentPro = response.CharProperty.ReduceSilentPro;
        m_CharProperty.m_AddReduceVertigoPro = response.CharProperty.ReduceVertigoPro;

        // IgnoreReduce...Pro values go to m_AddIgnoreReduce...Pro. Together with the two groups
        // above, this fills all twelve probability fields.
        m_CharProperty.m_AddIgnoreReduceConfusionPro = response.CharProperty.IgnoreReduceConfusionPro;
        m_CharProperty.m_AddIgnoreReduceFastenPro = response.CharProperty.IgnoreReduceFastenPro;
        m_CharProperty.m_AddIgnoreReduceSilentPro = response.CharProperty.IgnoreReduceSilentPro;
        m_CharProperty.m_AddIgnoreReduceVertigoPro = response.CharProperty.IgnoreReduceVertigoPro;

        // Posted last, after every copy above, so the event marks a finished update. Only the
        // event ID is passed, so any handler has to read the new values back from this manager.
        ClientEventManager.GetInstance().AddEvent(GameEventID.GECharacterProperty);
    }

    /// <summary>
    /// Returns the stored number for a key through a direct switch. Keys with no case fall to the
    /// default and yield 0. These include CPT_PHealValue, CPT_Endurance and CPT_Endurance_max,
    /// which GetPropertyName does label. A 0 result therefore cannot tell an unsupported key from a
    /// stat that really is zero. Example: after a notice with Str = 12, GetPropertyValue(CPT_Str)
    /// returns 12.
    /// </summary>
    public uint GetPropertyValue(CharPropertyType type)
    {
        // Starts at 0, so 0 is returned if no case assigns a value.
        uint val = 0;
        switch (type)
        {
            // Every case reads one field of m_CharProperty as it is. Nothing is computed, scaled
            // or clamped here.
            case CharPropertyType.CPT_CurHP:
                val = m_CharProperty.m_CurHP;
                break;
            case CharPropertyType.CPT_CurMP:
                val = m_CharProperty.m_CurMP;
                break;
            case CharPropertyType.CPT_CurAP:
                val = m_CharProperty.m_CurAP;
                break;
            // Reads m_Level, which RefreshProperty fills from response.Level rather than from the
            // CharProperty block.
            case CharPropertyType.CPT_Level:
                val = m_CharProperty.m_Level;
                break;
            case CharPropertyType.CPT_Con:
                val = m_CharProperty.m_Con;
                break;
            case CharPropertyType.CPT_Wis:
                val = m_CharProperty.m_Wis;
                break;
            case CharPropertyType.CPT_Str:
                val = m_CharProperty.m_Str;
                break;
            case CharPropertyType.CPT_Sta:
                val = m_CharProperty.m_Sta;
                break;
            case CharPropertyType.CPT_Spr:
                val = m_CharProperty.m_Spr;
                break;
            // Max pools are separate keys from the current pools. A caller that wants a ratio such
            // as current over max must fetch both and divide itself.
            case CharPropertyType.CPT_MaxHP:
                val = m_CharProperty.m_MaxHP;
                break;
            case CharPropertyType.CPT_MaxMP:
                val = m_CharProperty.m_MaxMP;
                break;
            case CharPropertyType.CPT_MaxAP:
                val = m_CharProperty.m_MaxAP;
                break;
            case CharPropertyType.CPT_PDefence:
                val = m_CharProperty.m_PDefence;
                break;
            case CharPropertyType.CPT_MDefence:
                val = m_CharProperty.m_MDefence;
                break;
            // Min and max attack are separate keys; no combined range is built here.
            case CharPropertyType.CPT_PAttackMax:
                val = m_CharProperty.m_PAttackMax;
                break;
            case CharPropertyType.CPT_PAttackMin:
                val = m_CharProperty.m_PAttackMin;
                break;
            case CharPropertyType.CPT_MAttackMax:
                val = m_CharProperty.m_MAttackMax;
                break;
            case CharPropertyType.CPT_MAttackMin:
                val = m_CharProperty.m_MAttackMin;
                break;
            case CharPropertyType.CPT_PhyDodge:
                val = m_CharProperty.m_PhyDodge;
                break;
            case CharPropertyType.CPT_MagDodge:
                val = m_CharProperty.m_MagDodge;
                break;
            case CharPropertyType.CPT_PhyAccurate:
                val = m_CharProperty.m_PhyAccurate;
                break;
            case CharPropertyType.CPT_MagAccurate:
                val = m_CharProperty.m_MagAccurate;
                break;

            // Of the PA group, RefreshProperty fills only the first four keys. m_PALuckyScore,
            // m_PAHealInc, m_PAPhyAttack and m_PAMagAttack return whatever the object held before.
            case CharPropertyType.CPT_PAPhyBonus:
                val = m_CharProperty.m_PAPhyBonus;
                break;
            case CharPropertyType.CPT_PAMagBonus:
                val = m_CharProperty.m_PAMagBonus;
                break;
            case CharPropertyType.CPT_PABreak:
                val = m_CharProperty.m_PABreak;
                break;
            case CharPropertyType.CPT_PAParry:
                val = m_CharProperty.m_PAParry;
                break;
            case CharPropertyType.CPT_PALuckyScore:
                val = m_CharProperty.m_PALuckyScore;
                break;
            case CharPropertyType.CPT_PAHealInc:
                val = m_CharProperty.m_PAHealInc;
                break;
            case CharPropertyType.CPT_PAPhyAttack:
                val = m_CharProperty.m_PAPhyAttack;
                break;
            case CharPropertyType.CPT_PAMagAttack:
                val = m_CharProperty.m_PAMagAttack;
                break;		
            // The Force, Resistant, Ignore and Fend groups each list the same eight control
            // effects in the order Dazed, Sleep, Chaos, Slient, Bound, Fasten, Fox, Petrify. Of
            // these, RefreshProperty feeds only Dazed, Chaos, Slient and Fasten.
            case CharPropertyType.CPT_ForceDazed:
                val = m_CharProperty.m_ForceDazed;
                break;
            case CharPropertyType.CPT_ForceSleep:
                val = m_CharProperty.m_ForceSleep;
                break;
            case CharPropertyType.CPT_ForceChaos:
                val = m_CharProperty.m_ForceChaos;
                break;
            case CharPropertyType.CPT_ForceSlient:
                val = m_CharProperty.m_ForceSlient;
                break;
            case CharPropertyType.CPT_ForceBound:
                val = m_CharProperty.m_ForceBound;
                break;
            case CharPropertyType.CPT_ForceFasten:
                val = m_CharProperty.m_ForceFasten;
                break;
            case CharPropertyType.CPT_ForceFox:
                val = m_CharProperty.m_ForceFox;
                break;
            case CharPropertyType.CPT_ForcePetrify:
                val = m_CharProperty.m_ForcePetrify;
                break;
            case CharPropertyType.CPT_ResistantDazed:
                val = m_CharProperty.m_ResistantDazed;
                break;
            case CharPropertyType.CPT_ResistantSleep:
                val = m_CharProperty.m_ResistantSleep;
                break;
            case CharPropertyType.CPT_ResistantChaos:
                val = m_CharProperty.m_ResistantChaos;
                break;
            case CharPropertyType.CPT_ResistantSlient:
                val = m_CharProperty.m_ResistantSlient;
                break;
            case CharPropertyType.CPT_ResistantBound:
                val = m_CharProperty.m_ResistantBound;
                break;
            case CharPropertyType.CPT_ResistantFasten:
                val = m_CharProperty.m_ResistantFasten;
                break;
            case CharPropertyType.CPT_ResistantFox:
                val = m_CharProperty.m_ResistantFox;
                break;
            case CharPropertyType.CPT_ResistantPetrify:
                val = m_CharProperty.m_ResistantPetrify;
                break;
            // The elemental resistances here cover eight elements plus physical and magic.
            // RefreshProperty writes only ice, poison, electricity, fire, wind and soil.
            case CharPropertyType.CPT_ResistantIce:
                val = m_CharProperty.m_ResistantIce;
                break;
            case CharPropertyType.CPT_ResistantPoison:
                val = m_CharProperty.m_ResistantPoison;
                break;
            case CharPropertyType.CPT_ResistantElect:
                val = m_CharProperty.m_ResistantElect;
                break;
            case CharPropertyType.CPT_ResistantFire:
                val = m_CharProperty.m_ResistantFire;
                break;
            case CharPropertyType.CPT_ResistantWind:
                val = m_CharProperty.m_ResistantWind;
                break;
            case CharPropertyType.CPT_ResistantLight:
                val = m_CharProperty.m_ResistantLight;
                break;
            case CharPropertyType.CPT_ResistantFancy:
                val = m_CharProperty.m_ResistantFancy;
                break;
            case CharPropertyType.CPT_ResistantSoil:
                val = m_CharProperty.m_ResistantSoil;
                break;
            // m_ResistantPhy and m_ResistantMagic are read here but assigned nowhere in this file.
            case CharPropertyType.CPT_ResistantPhy:
                val = m_CharProperty.m_ResistantPhy;
                break;
            case CharPropertyType.CPT_ResistantMagic:
                val = m_CharProperty.m_ResistantMagic;
                break;
            case CharPropertyType.CPT_IgnoreDazed:
                val = m_CharProperty.m_IgnoreDazed;
                break;
            case CharPropertyType.CPT_IgnoreSleep:
                val = m_CharProperty.m_IgnoreSleep;
                break;
            case CharPropertyType.CPT_IgnoreChaos:
                val = m_CharProperty.m_IgnoreChaos;
                break;
            case CharPropertyType.CPT_IgnoreSlient:
                val = m_CharProperty.m_IgnoreSlient;
                break;
            case CharPropertyType.CPT_IgnoreBound:
                val = m_CharProperty.m_IgnoreBound;
                break;
            case CharPropertyType.CPT_IgnoreFasten:
                val = m_CharProperty.m_IgnoreFasten;
                break;
            case CharPropertyType.CPT_IgnoreFox:
                val = m_CharProperty.m_IgnoreFox;
                break;
            case CharPropertyType.CPT_IgnorePetrify:
                val = m_CharProperty.m_IgnorePetrify;
                break;
            // The elemental Ignore keys are read like the rest, but nothing in this manager
            // assigns their fields.
            case CharPropertyType.CPT_IgnoreIce:
                val = m_CharProperty.m_IgnoreIce;
                break;
            case CharPropertyType.CPT_IgnorePoison:
                val = m_CharProperty.m_IgnorePoison;
                break;
            case CharPropertyType.CPT_IgnoreElect:
                val = m_CharProperty.m_IgnoreElect;
                break;
            case CharPropertyType.CPT_IgnoreFire:
                val = m_CharProperty.m_IgnoreFire;
                break;
            case CharPropertyType.CPT_IgnoreWind:
                val = m_CharProperty.m_IgnoreWind;
                break;
            case CharPropertyType.CPT_IgnoreLight:
                val = m_CharProperty.m_IgnoreLight;
                break;
            case CharPropertyType.CPT_IgnoreFancy:
                val = m_CharProperty.m_IgnoreFancy;
                break;
            case CharPropertyType.CPT_IgnoreSoil:
                val = m_CharProperty.m_IgnoreSoil;
                break;
            // The Fend fields are likewise only read in this file, so their values come from
            // CharProperty's defaults or from outside writes.
            case CharPropertyType.CPT_FendDazed:
                val = m_CharProperty.m_FendDazed;
                break;
            case CharPropertyType.CPT_FendSleep:
                val = m_CharProperty.m_FendSleep;
                break;
            case CharPropertyType.CPT_FendChaos:
                val = m_CharProperty.m_FendChaos;
                break;
            case CharPropertyType.CPT_FendSlient:
                val = m_CharProperty.m_FendSlient;
                break;
            case CharPropertyType.CPT_FendBound:
                val = m_CharProperty.m_FendBound;
                break;
            case CharPropertyType.CPT_FendFasten:
                val = m_CharProperty.m_FendFasten;
                break;
            case CharPropertyType.CPT_FendFox:
                val = m_CharProperty.m_FendFox;
                break;
            case CharPropertyType.CPT_FendPetrify:
                val = m_CharProperty.m_FendPetrify;
                break;
            // These elemental attack keys use the full word Electricity, while the resistance and
            // ignore keys use the shorter Elect.
            case CharPropertyType.CPT_AtkIce:
                val = m_CharProperty.m_AtkIce;
                break;
            case CharPropertyType.CPT_AtkPoison:
                val = m_CharProperty.m_AtkPoison;
                break;
            case CharPropertyType.CPT_AtkElectricity:
                val = m_CharProperty.m_AtkElectricity;
                break;
            case CharPropertyType.CPT_AtkFire:
                val = m_CharProperty.m_AtkFire;
                break;
            case CharPropertyType.CPT_AtkWind:
                val = m_CharProperty.m_AtkWind;
                break;
            case CharPropertyType.CPT_AtkLight:
                val = m_CharProperty.m_AtkLight;
                break;
            case CharPropertyType.CPT_AtkFancy:
                val = m_CharProperty.m_AtkFancy;
                break;
            case CharPropertyType.CPT_AtkSoil:
                val = m_CharProperty.m_AtkSoil;
                break;
            // m_DefAll, m_CharAll and m_L1 to m_L4 are read here but not written anywhere in this
            // file.
            case CharPropertyType.CPT_DefAll:
                val = m_CharProperty.m_DefAll;
                break;
            case CharPropertyType.CPT_CharAll:
                val = m_CharProperty.m_CharAll;
                break;		
            case CharPropertyType.CPT_L1:
                val = m_CharProperty.m_L1;
                break;
            case CharPropertyType.CPT_L2:
                val = m_CharProperty.m_L2;
                break;
            case CharPropertyType.CPT_L3:
                val = m_CharProperty.m_L3;
                break;
            case CharPropertyType.CPT_L4:
                val = m_CharProperty.m_L4;
                break;
            // The probability keys are grouped by effect, each with its Add, AddReduce and
            // AddIgnoreReduce key, in the order Vertigo, Confusion, Silent, Fasten. All twelve
            // fields are filled by RefreshProperty.
            case CharPropertyType.CPT_AddVertigoPro:
                val = m_CharProperty.m_AddVertigoPro;
                break;
            case CharPropertyType.CPT_AddReduceVertigoPro:
                val = m_CharProperty.m_AddReduceVertigoPro;
                break;
            case CharPropertyType.CPT_AddIgnoreReduceVertigoPro:
                val = m_CharProperty.m_AddIgnoreReduceVertigoPro;
                break;
            case CharPropertyType.CPT_AddConfusionPro:
                val = m_CharProperty.m_AddConfusionPro;
                break;
            case CharPropertyType.CPT_AddReduceConfusionPro:
                val = m_CharProperty.m_AddReduceConfusionPro;
                break;
            case CharPropertyType.CPT_AddIgnoreReduceConfusionPro:
                val = m_CharProperty.m_AddIgnoreReduceConfusionPro;
                break;
            case CharPropertyType.CPT_AddSilentPro:
                val = m_CharProperty.m_AddSilentPro;
                break;
            case CharPropertyType.CPT_AddReduceSilentPro:
                val = m_CharProperty.m_AddReduceSilentPro;
                break;
            case CharPropertyType.CPT_AddIgnoreReduceSilentPro:
                val = m_CharProperty.m_AddIgnoreReduceSilentPro;
                break;
            case CharPropertyType.CPT_AddFastenPro:
                val = m_CharProperty.m_AddFastenPro;
                break;
            case CharPropertyType.CPT_AddReduceFastenPro:
                val = m_CharProperty.m_AddReduceFastenPro;
                break;
            case CharPropertyType.CPT_AddIgnoreReduceFastenPro:
                val = m_CharProperty.m_AddIgnoreReduceFastenPro;
                break;

            // Any key without a case lands here. The assignment repeats the initial 0, so such
            // keys always return 0.
            default:
                val = 0;
                break;
        }

        return val;
    }

    /// <summary>
    /// Maps a key to a display label by asking the static string table for "m_" plus the field
    /// name, so CPT_MaxHP asks for "m_MaxHP". The keys are string literals, so renaming a field
    /// does not rename its label key. The string table must keep the exact spellings used here,
    /// including "m_ForceSlient" and "m_ResistantElect". This switch covers every key
    /// GetPropertyValue handles plus three more.
    /// </summary>
    public string GetPropertyName(CharPropertyType type)
    {
        // This switch has no default, so string.Empty is the result for any key that matches no
        // case.
        string val = string.Empty;
        // Each case fetches StringManagerParser.instance() again; nothing is cached between calls.
        // What GetStaticStringVal returns for a key missing from the table is decided inside that
        // call, not here.
        switch (type)
        {
            // Each key's text equals the field name read by the same case in GetPropertyValue. The
            // two switches stay aligned only because they are kept in step case by case.
            case CharPropertyType.CPT_CurHP:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CurHP");
                break;
            case CharPropertyType.CPT_CurMP:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CurMP");
                break;
            case CharPropertyType.CPT_CurAP:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CurAP");
                break;
            case CharPropertyType.CPT_Level:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Level");
                break;
            case CharPropertyType.CPT_Con:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Con");
                break;
            case CharPropertyType.CPT_Wis:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Wis");
                break;
            case CharPropertyType.CPT_Str:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Str");
                break;
            case CharPropertyType.CPT_Sta:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Sta");
                break;
            case CharPropertyType.CPT_Spr:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Spr");
                break;
            case CharPropertyType.CPT_MaxHP:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MaxHP");
                break;
            case CharPropertyType.CPT_MaxMP:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MaxMP");
                break;
            case CharPropertyType.CPT_MaxAP:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MaxAP");
                break;
            case CharPropertyType.CPT_PDefence:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PDefence");
                break;
            case CharPropertyType.CPT_MDefence:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MDefence");
                break;
            case CharPropertyType.CPT_PAttackMax:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAttackMax");
                break;
            case CharPropertyType.CPT_PAttackMin:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAttackMin");
                break;
            case CharPropertyType.CPT_MAttackMax:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MAttackMax");
                break;
            case CharPropertyType.CPT_MAttackMin:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MAttackMin");
                break;
            case CharPropertyType.CPT_PhyDodge:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PhyDodge");
                break;
            case CharPropertyType.CPT_MagDodge:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MagDodge");
                break;
            case CharPropertyType.CPT_PhyAccurate:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PhyAccurate");
                break;
            case CharPropertyType.CPT_MagAccurate:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MagAccurate");
                break;

            // PA labels keep the PA prefix even though the notice fields behind them (PhyBonus,
            // MagBonus, BreakValue, Parry) lack it.
            case CharPropertyType.CPT_PAPhyBonus:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAPhyBonus");
                break;
            case CharPropertyType.CPT_PAMagBonus:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAMagBonus");
                break;
            case CharPropertyType.CPT_PABreak:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PABreak");
                break;
            case CharPropertyType.CPT_PAParry:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAParry");
                break;
            case CharPropertyType.CPT_PALuckyScore:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PALuckyScore");
                break;
            case CharPropertyType.CPT_PAHealInc:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAHealInc");
                break;
            case CharPropertyType.CPT_PAPhyAttack:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAPhyAttack");
                break;
            case CharPropertyType.CPT_PAMagAttack:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAMagAttack");
                break;		
            // Control-effect labels follow the field spellings, so the string table is queried
            // with Chaos, Slient and Dazed rather than the notice's Confusion, Silent and Vertigo.
            case CharPropertyType.CPT_ForceDazed:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceDazed");
                break;
            case CharPropertyType.CPT_ForceSleep:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceSleep");
                break;
            case CharPropertyType.CPT_ForceChaos:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceChaos");
                break;
            case CharPropertyType.CPT_ForceSlient:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceSlient");
                break;
            case CharPropertyType.CPT_ForceBound:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceBound");
                break;
            case CharPropertyType.CPT_ForceFasten:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceFasten");
                break;
            case CharPropertyType.CPT_ForceFox:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceFox");
                break;
            case CharPropertyType.CPT_ForcePetrify:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForcePetrify");
                break;
            case CharPropertyType.CPT_ResistantDazed:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantDazed");
                break;
            case CharPropertyType.CPT_ResistantSleep:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantSleep");
                break;
            case CharPropertyType.CPT_ResistantChaos:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantChaos");
                break;
            case CharPropertyType.CPT_ResistantSlient:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantSlient");
                break;
            case CharPropertyType.CPT_ResistantBound:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantBound");
                break;
            case CharPropertyType.CPT_ResistantFasten:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFasten");
                break;
            case CharPropertyType.CPT_ResistantFox:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFox");
                break;
            case CharPropertyType.CPT_ResistantPetrify:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantPetrify");
                break;
            case CharPropertyType.CPT_ResistantIce:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantIce");
                break;
            case CharPropertyType.CPT_ResistantPoison:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantPoison");
                break;
            case CharPropertyType.CPT_ResistantElect:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantElect");
                break;
            case CharPropertyType.CPT_ResistantFire:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFire");
                break;
            case CharPropertyType.CPT_ResistantWind:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantWind");
                break;
            case CharPropertyType.CPT_ResistantLight:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantLight");
                break;
            case CharPropertyType.CPT_ResistantFancy:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFancy");
                break;
            case CharPropertyType.CPT_ResistantSoil:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantSoil");
                break;
            case CharPropertyType.CPT_ResistantPhy:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantPhy");
                break;
            case CharPropertyType.CPT_ResistantMagic:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantMagic");
                break;
            // The Ignore labels cover both the four control effects RefreshProperty fills and the
            // elemental ones it does not, so a label can exist for a value that stays at its
            // default.
            case CharPropertyType.CPT_IgnoreDazed:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreDazed");
                break;
            case CharPropertyType.CPT_IgnoreSleep:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreSleep");
                break;
            case CharPropertyType.CPT_IgnoreChaos:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreChaos");
                break;
            case CharPropertyType.CPT_IgnoreSlient:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreSlient");
                break;
            case CharPropertyType.CPT_IgnoreBound:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreBound");
                break;
            case CharPropertyType.CPT_IgnoreFasten:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFasten");
                break;
            case CharPropertyType.CPT_IgnoreFox:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFox");
                break;
            case CharPropertyType.CPT_IgnorePetrify:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnorePetrify");
                break;
            case CharPropertyType.CPT_IgnoreIce:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreIce");
                break;
            case CharPropertyType.CPT_IgnorePoison:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnorePoison");
                break;
            case CharPropertyType.CPT_IgnoreElect:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreElect");
                break;
            case CharPropertyType.CPT_IgnoreFire:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFire");
                break;
            case CharPropertyType.CPT_IgnoreWind:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreWind");
                break;
            case CharPropertyType.CPT_IgnoreLight:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreLight");
                break;
            case CharPropertyType.CPT_IgnoreFancy:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFancy");
                break;
            case CharPropertyType.CPT_IgnoreSoil:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreSoil");
                break;
            // The Fend labels complete the four eight-effect groups in the same order as the value
            // switch.
            case CharPropertyType.CPT_FendDazed:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendDazed");
                break;
            case CharPropertyType.CPT_FendSleep:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendSleep");
                break;
            case CharPropertyType.CPT_FendChaos:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendChaos");
                break;
            case CharPropertyType.CPT_FendSlient:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendSlient");
                break;
            case CharPropertyType.CPT_FendBound:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendBound");
                break;
            case CharPropertyType.CPT_FendFasten:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendFasten");
                break;
            case CharPropertyType.CPT_FendFox:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendFox");
                break;
            case CharPropertyType.CPT_FendPetrify:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendPetrify");
                break;
            case CharPropertyType.CPT_AtkIce:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkIce");
                break;
            case CharPropertyType.CPT_AtkPoison:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkPoison");
                break;
            case CharPropertyType.CPT_AtkElectricity:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkElectricity");
                break;
            case CharPropertyType.CPT_AtkFire:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkFire");
                break;
            case CharPropertyType.CPT_AtkWind:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkWind");
                break;
            case CharPropertyType.CPT_AtkLight:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkLight");
                break;
            case CharPropertyType.CPT_AtkFancy:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkFancy");
                break;
            case CharPropertyType.CPT_AtkSoil:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkSoil");
                break;
            // m_DefAll and m_CharAll have both a label here and a value case in GetPropertyValue.
            case CharPropertyType.CPT_DefAll:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_DefAll");
                break;
            case CharPropertyType.CPT_CharAll:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CharAll");
                break;		
            // m_L1 to m_L4 are named only by their field names, so what they display depends
            // entirely on the string table.
            case CharPropertyType.CPT_L1:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L1");
                break;
            case CharPropertyType.CPT_L2:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L2");
                break;
            case CharPropertyType.CPT_L3:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L3");
                break;
            case CharPropertyType.CPT_L4:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L4");
                break;
            // These three keys appear only in this switch. GetPropertyValue has no case for them,
            // so pairing this label with that method's result gives 0.
            case CharPropertyType.CPT_PHealValue:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PHealValue");
                break;
            case CharPropertyType.CPT_Endurance:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Endurance");
                break;
            case CharPropertyType.CPT_Endurance_max:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Endurance_max");
                break;
            // The probability labels use the Add-prefixed field names and follow the value
            // switch's Vertigo, Confusion, Silent, Fasten order.
            case CharPropertyType.CPT_AddVertigoPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddVertigoPro");
                break;
            case CharPropertyType.CPT_AddReduceVertigoPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddReduceVertigoPro");
                break;
            case CharPropertyType.CPT_AddIgnoreReduceVertigoPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddIgnoreReduceVertigoPro");
                break;
            case CharPropertyType.CPT_AddConfusionPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddConfusionPro");
                break;
            case CharPropertyType.CPT_AddReduceConfusionPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddReduceConfusionPro");
                break;
            case CharPropertyType.CPT_AddIgnoreReduceConfusionPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddIgnoreReduceConfusionPro");
                break;
            case CharPropertyType.CPT_AddSilentPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddSilentPro");
                break;
            case CharPropertyType.CPT_AddReduceSilentPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddReduceSilentPro");
                break;
            case CharPropertyType.CPT_AddIgnoreReduceSilentPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddIgnoreReduceSilentPro");
                break;
            case CharPropertyType.CPT_AddFastenPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddFastenPro");
                break;
            case CharPropertyType.CPT_AddReduceFastenPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddReduceFastenPro");
                break;
            case CharPropertyType.CPT_AddIgnoreReduceFastenPro:
                val = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AddIgnoreReduceFastenPro");
                break;
        }

        // Returns the looked-up label, or string.Empty when the key matched no case.
        return val;
    }
};
