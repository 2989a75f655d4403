using System;
using Common;
using T3GameClient;

/// <summary>
/// One entry of the account's character list, filled by GameClient from the login server's
/// summaries. The three visual values are the packed 64-bit appearance words.
/// </summary>
public class CharSummary
{
    public byte CharacterSlot;
    public UInt64 CharID;
    public UInt32 RoleID;
    public int DeleteCountDown;
    public bool HasEditSession;
    public bool InRingSession;
    public bool IsNewPlayer;
    public UInt32 Level;
    public UInt32 Location;
    public TLoginState LoginState;
    public UInt32 MainLand;
    public string Name;
    public int People;
    public int PosX;
    public int PosY;
    public UInt32 SheetID;
    public UInt32 ClotheSheetId;
    public int Title;
    public VisualPropertyInfo.UnionVPA VisualPropA;
    public VisualPropertyInfo.UnionVPB VisualPropB;
    public VisualPropertyInfo.UnionVPC VisualPropC;
    public ESSCampType mCampType;
}
