/*
 * Keeps the create-role and select-role configuration, drives the login scene, and moves the
 * player through login, character select and character create. Init registers XML loaders that
 * fill role, head-icon, open-role and colour lists, with ClearConfigData as their shared reset.
 * LoadLoginScene loads the login scene; its callback, LoadLoginFinish, looks up scene objects,
 * shows the login panel and may pre-build one preview PlayerEntity per open role. Server replies
 * arrive through ResponseCharSummary and ResponseNoChar, which raise GELoginGameEnd for
 * OnLoginEnd. OnLoginEnd starts a camera animation that OnUpdate times before opening the select
 * or create window.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using T3GameClient;
using System;
using BellaZo;
using Common;
using BattleModule;

public class CreatePlayerManager : Singleton<CreatePlayerManager>
{
    /// <summary>
    /// Set by OnLoginEnd from the GELoginGameEnd parameter count: true when the event carries any
    /// parameter, false when it carries none.
    /// </summary>
    public bool m_bHasChars = false;

    System.Random m_Random = new System.Random();

    /// <summary>
    /// Filled from the "rolelist/role" nodes by Load and searched by role id in GetRoleInfoById.
    /// </summary>
    List<CreateRoleInfo> m_CreateRoleInfoList = new List<CreateRoleInfo>();
    /// <summary>
    /// Per role id and sex head-icon entries with their cloth and hair lists, filled from the
    /// "rolelist/roleicon" nodes by Load.
    /// </summary>
    List<RoleHeadIconInfo> m_RoleHeadIconInfoList = new List<RoleHeadIconInfo>();
    /// <summary>
    /// Holds only the roles whose "open" attribute is not Close. Its Count sets how many preview
    /// entities are built and how many load callbacks count as done.
    /// </summary>
    List<RoleConfig> m_RoleConifgList = new List<RoleConfig>();
    /// <summary>
    /// Per role id list of colour-id triples. GetStyleIDByAssetStyleAndRole indexes it from 1.
    /// </summary>
    List<ColorRoleConfInfo> m_ColorRoleConfInfoList = new List<ColorRoleConfInfo>();
    List<ColorInfo> m_ColorInfoList = new List<ColorInfo>();
    /// <summary>
    /// Turns a 0-255 channel value from XML into Unity's 0-1 range; for example colorR="255" gives
    /// 1.0 and "128" gives about 0.502.
    /// </summary>
    float m_ColorRate = 1.0f / 255;
    /// <summary>
    /// A single cached instance that GetColorInfo reuses and returns on every call.
    /// </summary>
    ColorConfInfo mColorConfInfo;
    public bool m_IsInCreatePlayerUI = false;
    /// <summary>
    /// Holds one preview entity per ERole value, indexed by the enum's integer value; slots for
    /// roles that are never built stay null.
    /// </summary>
    PlayerEntity[] m_PreLoadEntityMap = new PlayerEntity[(int)Common.ERole.eRole_Num];

    /// <summary>
    /// Counts LoadCharacterResFinish callbacks. ClearConfigData sets it back to 0.
    /// </summary>
    int m_LoadRole = 0;
    bool m_PreRoleLoadFinish = false;
    /// <summary>
    /// Progress added for each loaded role, set by LoadConf to 1 divided by the open-role count; it
    /// stays 0 when no open role is loaded.
    /// </summary>
    float m_ProgressRate = 0.0f;

    /// <summary>
    /// Registers the four loaders, all sharing ClearConfigData as their reset. The "CreateRole"
    /// language entry goes to Load as bytes, while "open_role", "color_conf" and "color_list" go to
    /// the string loaders. Also subscribes OnLoginEnd to GELoginGameEnd.
    /// </summary>
    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCCreateRole, "CreateRole", Load, ClearConfigData);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCCreateRole, "open_role", LoadConf, ClearConfigData);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoginGameEnd, OnLoginEnd);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCColorConfig, "color_conf", LoadColorConf, ClearConfigData);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCColorListConfig, "color_list", LoadColorListConf, ClearConfigData);
    }

    /// <summary>
    /// Empties every config list in place, so references handed out earlier (such as the list from
    /// GetRoleConfigList) see the cleared contents.
    /// </summary>
    private void ClearConfigData()
    {
        if (m_CreateRoleInfoList != null)
        {
            m_CreateRoleInfoList.Clear();
        }
        if (m_RoleHeadIconInfoList != null)
        {
            m_RoleHeadIconInfoList.Clear();
        }
        if (m_RoleConifgList != null)
        {
            m_RoleConifgList.Clear();
        }
        if (m_ColorRoleConfInfoList != null)
        {
            m_ColorRoleConfInfoList.Clear();
        }
        if (m_ColorInfoList != null)
        {
            m_ColorInfoList.Clear();
        }

        m_LoadRole = 0;

        // Clearing any one config re-registers the login-end handler added in Init, so OnLoginEnd
        // stays registered exactly once.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoginGameEnd, OnLoginEnd);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoginGameEnd, OnLoginEnd);
    }

    /// <summary>
    /// Parses "colorlist/role" nodes into per-role lists of three colour ids taken from the part_1,
    /// part_2 and part_3 attributes of each colorid child. Empty or malformed text returns before
    /// the Clear, so the previous list is kept.
    /// </summary>
    private void LoadColorConf(string xmlText)
    {
        if(string.IsNullOrEmpty(xmlText))
        {
            return;
        }

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        try
        {
            doc.LoadXml(xmlText);
        }
        catch (System.Exception)
        {
            return;
        }

        m_ColorRoleConfInfoList.Clear();

        XmlElement element;
        XmlNodeList xmlNodeList = doc.SelectNodes("colorlist/role");

        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            element = xmlNodeList[i] as XmlElement;
            if(element == null)
            {
                continue;
            }

            ColorRoleConfInfo colorRoleInfo = new ColorRoleConfInfo();

            int intData = 0;

            string strText = element.GetAttribute("id");

            // int.TryParse writes 0 when the attribute is missing or not a number, so such a role
            // gets id 0.
            int.TryParse(strText, out intData);
            colorRoleInfo.m_RoleId = intData;

            XmlNodeList xmlColorNodeList = element.SelectNodes("colorid");

            if (xmlColorNodeList != null)
            {
                ColorConfInfo colorConf;
                for (int j = 0, nodeCount = xmlColorNodeList.Count; j < nodeCount; j++)
                {
                    XmlElement colorConfElemnt = xmlColorNodeList[j] as XmlElement;
                    if (colorConfElemnt == null)
                    {
                        continue;
                    }

                    colorConf = new ColorConfInfo();

                    int.TryParse(colorConfElemnt.GetAttribute("part_1"), out colorConf.m_RChannelColorID);
                    int.TryParse(colorConfElemnt.GetAttribute("part_2"), out colorConf.m_GChannelColorID);
                    int.TryParse(colorConfElemnt.GetAttribute("part_3"), out colorConf.m_BChannelColorID);

                    colorRoleInfo.m_ColorRoleCfgList.Add(colorConf);
                }
            }

            m_ColorRoleConfInfoList.Add(colorRoleInfo);
        }
    }

    /// <summary>
    /// Parses "color_list/color" into id-to-Color pairs. Each colorR/G/B value is scaled by
    /// m_ColorRate and alpha is fixed at 1; a missing channel parses as 0.
    /// </summary>
    private void LoadColorListConf(string xmlText)
    {
        if (string.IsNullOrEmpty(xmlText))
        {
            return;
        }

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        try
        {
            doc.LoadXml(xmlText);
        }
        catch (System.Exception)
        {
            return;
        }

        m_ColorInfoList.Clear();

        XmlElement element;
        XmlNodeList xmlNodeList = doc.SelectNodes("color_list/color");

        ColorInfo colorInfo;
        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            element = xmlNodeList[i] as XmlElement;
            if (element == null)
            {
                continue;
            }

            colorInfo = new ColorInfo();
            string strText = element.GetAttribute("id");
            int.TryParse(strText, out colorInfo.m_ColorId);

            Color newColor = new Color();
            // R
            float colorData = 0.0f;
            float.TryParse(element.GetAttribute("colorR"), out colorData);
            newColor.r = colorData * m_ColorRate;
            // G
            float.TryParse(element.GetAttribute("colorG"), out colorData);
            newColor.g = colorData * m_ColorRate;
            // B
            float.TryParse(element.GetAttribute("colorB"), out colorData);
            newColor.b = colorData * m_ColorRate;

            newColor.a = 1;

            colorInfo.m_Color = newColor;

            m_ColorInfoList.Add(colorInfo);
        }
    }

    /// <summary>
    /// FromStyleId is applied to the same cached instance on each call with the new id, and that
    /// instance is returned, so every caller gets the same object back.
    /// </summary>
    public ColorConfInfo GetColorInfo(uint styleId)
    {
        if (mColorConfInfo == null)
        {
            mColorConfInfo = new ColorConfInfo();
        }

        mColorConfInfo.FromStyleId(styleId);

        return mColorConfInfo;
    }

    // 核心
    public uint GetStyleIDByAssetStyleAndRole(ushort id, ERole role)
    {
        uint styleId = 0u;

        if (m_ColorRoleConfInfoList == null)
        {
            return styleId;
        }

        foreach (ColorRoleConfInfo cRoleConfInfo in m_ColorRoleConfInfoList)
        {
            if (cRoleConfInfo == null)
            {
                continue;
            }

            if (cRoleConfInfo.m_RoleId != (int)role)
            {
                continue;
            }

            if (id == 0 || id > cRoleConfInfo.m_ColorRoleCfgList.Count)
            {
                continue;
            }

            ColorConfInfo cColorConfInfo = cRoleConfInfo.m_ColorRoleCfgList[id - 1];
            if (cColorConfInfo == null)
            {
                continue;
            }

            // 合并成一个StyleId
            return GetStyleIdByColors(cColorConfInfo.m_RChannelColorID, cColorConfInfo.m_GChannelColorID, cColorConfInfo.m_BChannelColorID);
        }

        return styleId;
    }

    /// <summary>
    /// Packs three colour ids into one uint: r in bits 0-11, g in bits 12-23, b in bits 24-31. For
    /// example r=5, g=3, b=2 gives 0x005 | 0x3000 | 0x02000000 = 0x02003005. The masks drop higher
    /// bits, so r and g keep only 12 bits and b keeps only 8.
    /// </summary>
    public uint GetStyleIdByColors(int rColorId, int gColorId, int bColorId)
    {
        uint styleId = (uint)(rColorId & 0x00000fff | (gColorId << 12) & 0x00fff000 | (bColorId << 24) & 0xff000000);
        return styleId;
    }

    /// <summary>
    /// Reads the sheet's style string as "r;g;b". Missing or non-numeric parts become 0, so "12;7"
    /// packs as r=12, g=7, b=0, which is 0x700C. A null sheet returns 0.
    /// </summary>
    public uint GetStyleIdBySheet(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return 0;
        }

        string styleIdStr = sheet.GetStyleIdEx();

        string[] tempIdArr = styleIdStr.Split(';');

        int rId = 0;
        int gId = 0;
        int bId = 0;

        if (tempIdArr.Length > 0)
        {
            int.TryParse(tempIdArr[0], out rId);
        }
        if (tempIdArr.Length > 1)
        {
            int.TryParse(tempIdArr[1], out gId);
        }
        if (tempIdArr.Length > 2)
        {
            int.TryParse(tempIdArr[2], out bId);
        }

        uint	styleId = GetStyleIdByColors(rId, gId, bId);

        return styleId;
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching id, or white when the id is
    /// absent or the list is empty.
    /// </summary>
    public Color GetColorByColorID(int colorId)
    {
        if (m_ColorInfoList != null)
        {
            foreach (ColorInfo colorInfo in m_ColorInfoList)
            {
                if (colorInfo.m_ColorId == colorId)
                {
                    return colorInfo.m_Color;
                }
            }
        }

        return Color.white;
    }

    /// <summary>
    /// Decodes the bytes as UTF-8 XML and reads two sections: "rolelist/role" for create-screen
    /// role info and "rolelist/roleicon" for head icons with their cloth and hair asset lists.
    /// Null, empty or malformed input returns before anything is cleared.
    /// </summary>
    private void Load(byte[] createRole)
    {
        if (createRole == null)
        {
            return;
        }

        string retstr = System.Text.Encoding.UTF8.GetString(createRole);
        if (String.IsNullOrEmpty(retstr))
        {
            return;
        }

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        try
        {
            doc.LoadXml(retstr);
        }
        catch (System.Exception)
        {
            return;
        }

        // Only the head-icon list is cleared here. Role entries are appended to
        // m_CreateRoleInfoList, which ClearConfigData empties.
        m_RoleHeadIconInfoList.Clear();

        XmlElement element;
        XmlNodeList xmlNodeList = doc.SelectNodes("rolelist/role");
        if (xmlNodeList == null)
        {
            return;
        }

        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            element = xmlNodeList[i] as XmlElement;
            if (element == null)
            {
                continue;
            }

            CreateRoleInfo newCreateRole = new CreateRoleInfo();
            int.TryParse(element.GetAttribute("roleid"), out newCreateRole.m_RoleId);
            newCreateRole.m_RolePicName = element.GetAttribute("picsprite");
            newCreateRole.m_RolePicAtlas = element.GetAttribute("picatlas");
            newCreateRole.m_RoleIntroduceTitle = element.GetAttribute("carrerTitle");
            newCreateRole.m_RoleIntroduceInfo = element.GetAttribute("careerInfo");
            int.TryParse(element.GetAttribute("useDif"), out newCreateRole.m_UseDif);

            m_CreateRoleInfoList.Add(newCreateRole);
        }

        XmlNodeList xmlNodeList2 = doc.SelectNodes("rolelist/roleicon");
        for (int i = 0; i < xmlNodeList2.Count; i++)
        {
            element = xmlNodeList2[i] as XmlElement;
            if (element == null)
            {
                continue;
            }

            RoleHeadIconInfo newRoleIconInfo = new RoleHeadIconInfo();

            int intData = 0;
            string strText = element.GetAttribute("roleid");
            int.TryParse(strText, out intData);
            newRoleIconInfo.m_RoleId = intData;

            newRoleIconInfo.m_RolePicName = element.GetAttribute("picsprite");
            newRoleIconInfo.m_RolePicAtlas = element.GetAttribute("picatlas");

            // intData is reused from roleid, but TryParse overwrites it with 0 on failure, so a
            // missing sex reads as 0 rather than as the role id.
            strText = element.GetAttribute("sex");
            int.TryParse(strText, out intData);
            newRoleIconInfo.m_RoleSex = intData;

            // 服装
            XmlElement assetElement;
            XmlNodeList assetNodeList = element.SelectNodes("cloth");
            if (assetNodeList != null)
            {
                for (int j = 0; j < assetNodeList.Count; j++)
                {
                    assetElement = assetNodeList[j] as XmlElement;
                    if (assetElement == null)
                    {
                        continue;
                    }

                    AssetConf conf = new AssetConf();

                    conf.m_SheetName = assetElement.GetAttribute("sheetName");

                    ushort styleId = 0;
                    // colorstyle is kept as a ushort asset style. A value outside 0-65535 fails to
                    // parse and becomes 0.
                    ushort.TryParse(assetElement.GetAttribute("colorstyle"), out styleId);
                    conf.m_AssetStyle = styleId;

                    Color newColor = new Color();

                    // R
                    float colorData = 0.0f;
                    float.TryParse(assetElement.GetAttribute("colorR"), out colorData);
                    newColor.r = colorData * m_ColorRate;
                    // G
                    float.TryParse(assetElement.GetAttribute("colorG"), out colorData);
                    newColor.g = colorData * m_ColorRate;
                    // B
                    float.TryParse(assetElement.GetAttribute("colorB"), out colorData);
                    newColor.b = colorData * m_ColorRate;

                    newColor.a = 1;

                    conf.m_AssetColor = newColor;

                    newRoleIconInfo.m_ClothCfgList.Add(conf);
                }
            }

            // 头发
            XmlNodeList assetNodeList2 = element.SelectNodes("hair");
            if (assetNodeList2 != null)
            {
                for (int j = 0; j < assetNodeList2.Count; j++)
                {
                    assetElement = assetNodeList2[j] as XmlElement;
                    if (assetElement == null)
                    {
                        continue;
                    }

                    AssetConf conf = new AssetConf();
                    conf.m_SheetName = assetElement.GetAttribute("sheetName");

                    ushort styleId = 0;
                    ushort.TryParse(assetElement.GetAttribute("colorstyle"), out styleId);
                    conf.m_AssetStyle = styleId;

                    Color newColor = new Color();

                    // R
                    float colorR = 0.0f;
                    float.TryParse(assetElement.GetAttribute("colorR"), out colorR);
                    newColor.r = colorR * m_ColorRate;
                    // G
                    float colorG = 0.0f;
                    float.TryParse(assetElement.GetAttribute("colorG"), out colorG);
                    newColor.g = colorG * m_ColorRate;
                    // B
                    float colorB = 0.0f;
                    float.TryParse(assetElement.GetAttribute("colorB"), out colorB);
                    newColor.b = colorB * m_ColorRate;

                    newColor.a = 1;

                    conf.m_AssetColor = newColor;

                    newRoleIconInfo.m_HairCfgList.Add(conf);
                }
            }

            m_RoleHeadIconInfoList.Add(newRoleIconInfo);
        }
    }

    /// <summary>
    /// Builds the open-role list from "role_config/role". Null or malformed text throws inside
    /// LoadXml and is caught, leaving the old list. For example, four open roles give
    /// m_ProgressRate = 0.25.
    /// </summary>
    private void LoadConf(string xmlText)
    {
        System.Xml.XmlDocument	doc = new System.Xml.XmlDocument();
        try
        {
            doc.LoadXml(xmlText);
        }
        catch (System.Exception)
        {
            return;
        }

        m_RoleConifgList.Clear();
        XmlNodeList roleList = doc.SelectNodes("role_config/role");
        XmlElement roleElement = null;
        for(int i = 0; i < roleList.Count; ++i)
        {
            RoleConfig roleConfig = new RoleConfig();
            roleElement = roleList[i] as XmlElement;

            if(roleElement == null)
            {
                continue;
            }

            // 种族值
            string strData = roleElement.GetAttribute("type");
            int intData = 0;
            int.TryParse(strData, out intData);
            roleConfig.m_Type = intData;
            // 性别
            strData = roleElement.GetAttribute("sex");
            int.TryParse(strData, out intData);
            roleConfig.m_Sex = intData;
            // 是否开启
            strData = roleElement.GetAttribute("open");
            int.TryParse(strData, out intData);
            // Any number is cast straight to EOpen. Only the Close value is filtered out below;
            // every other value, including undefined ones, is kept.
            roleConfig.m_Open = (Common.EOpen)intData;

            if(roleConfig.m_Open == Common.EOpen.Close)
            {
                continue;
            }

            m_RoleConifgList.Add(roleConfig);
        }

        if (m_RoleConifgList.Count != 0)
        {
            m_ProgressRate = 1.0f / m_RoleConifgList.Count;
        }
    }

    /// <summary>
    /// Camp values outside RENMIN..LUNGDI give an empty string. Others are put into the
    /// "SSCampIcon" static string as its {0} argument, using the camp's integer value.
    /// </summary>
    public string GetCampName(Common.ESSCampType campty)
    {
        if(campty < Common.ESSCampType.RENMIN || campty > Common.ESSCampType.LUNGDI)
        {
            return string.Empty;
        }

        StringBuilder strIconBuilder = new StringBuilder();

        strIconBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCampIcon"), ((int)campty).ToString());

        return strIconBuilder.ToString();
    }

    /// <summary>
    /// Copies the first config whose type equals role into roleConfig and returns true. When
    /// nothing matches, roleConfig keeps the caller's value and false is returned.
    /// </summary>
    public bool GetRoleSexConf(int role, ref RoleConfig roleConfig)
    {
        if(m_RoleConifgList == null)
        {
            return false;
        }

        for(int i = 0; i < m_RoleConifgList.Count; ++i)
        {
            if(m_RoleConifgList[i].m_Type == role)
            {
                roleConfig = m_RoleConifgList[i];
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Casts the first matching config's m_Sex to ESex. NoSex means the role is not among the open
    /// roles.
    /// </summary>
    public ESex GetRoleSexByType(int role)
    {
        if (m_RoleConifgList == null)
        {
            return ESex.NoSex;
        }

        for (int i = 0; i < m_RoleConifgList.Count; ++i)
        {
            if (m_RoleConifgList[i].m_Type == role)
            {
                return (ESex)m_RoleConifgList[i].m_Sex;
            }
        }

        return ESex.NoSex;
    }

    /// <summary>
    /// Never returns null: a fresh, empty CreateRoleInfo stands for "not found". The loop does not
    /// break, so with duplicate ids the last match wins.
    /// </summary>
    public CreateRoleInfo GetRoleInfoById(int id)
    {
        CreateRoleInfo creInfo = new CreateRoleInfo();
        if(m_CreateRoleInfoList == null)
        {
            return creInfo;
        }

        for(int i = 0; i < m_CreateRoleInfoList.Count; ++i)
        {
            if(m_CreateRoleInfoList[i].m_RoleId == id)
            {
                creInfo = m_CreateRoleInfoList[i];
            }
        }

        return creInfo;
    }

    /// <summary>
    /// Returns the live list rather than a copy. It is cleared and refilled in place by LoadConf
    /// and ClearConfigData.
    /// </summary>
    public List<RoleConfig> GetRoleConfigList()
    {
        return m_RoleConifgList;
    }

    /// <summary>
    /// Uses the ERole member name as the static-string key. A byte with no ERole member yields its
    /// digits as the key.
    /// </summary>
    public string GetRoleName(byte roleVal)
    {
        ERole role = (ERole)roleVal;
        string str = GalsaTix.StringManagerParser.instance().GetStaticStringVal(role.ToString());
        return str;
    }

    /// <summary>
    /// Writes the icon as rich-label image markup built from "#atlas:sprite". The loop does not
    /// break, so the last matching role and sex entry wins. With no match the label keeps its text.
    /// </summary>
    public void SetHeadIconSprite(UIRichLabel headLabel, int sex, int roleId)
    {
        if(headLabel == null)
        {
            return;
        }

        if(m_RoleHeadIconInfoList == null)
        {
            return;
        }

        string atlas = string.Empty;
        for(int i = 0; i < m_RoleHeadIconInfoList.Count; ++i)
        {
            if(m_RoleHeadIconInfoList[i].m_RoleId == roleId && m_RoleHeadIconInfoList[i].m_RoleSex == sex)
            {
                atlas = string.Format("#{0}:{1}", m_RoleHeadIconInfoList[i].m_RolePicAtlas, m_RoleHeadIconInfoList[i].m_RolePicName);
                headLabel.text = string.Format("<I=0,96,96,0>{0}</I>", atlas);
            }
        }
    }

    /// <summary>
    /// Fills atlas and spritename from the first entry matching role and sex, and leaves both
    /// unchanged when none matches.
    /// </summary>
    public void GetRoleHeadIconInfo(int sex, int roleId, ref string atlas, ref string spritename)
    {
        if (m_RoleHeadIconInfoList == null)
        {
            return;
        }

        for (int i = 0; i < m_RoleHeadIconInfoList.Count; ++i)
        {
            if (m_RoleHeadIconInfoList[i].m_RoleId == roleId && m_RoleHeadIconInfoList[i].m_RoleSex == sex)
            {
                atlas = m_RoleHeadIconInfoList[i].m_RolePicAtlas;
                spritename = m_RoleHeadIconInfoList[i].m_RolePicName;
                break;
            }
        }
    }

    public RoleHeadIconInfo GetRoleHeadCfg(int sex, int roleId)
    {
        if (m_RoleHeadIconInfoList == null)
        {
            return null;
        }

        for (int i = 0; i < m_RoleHeadIconInfoList.Count; ++i)
        {
            if (m_RoleHeadIconInfoList[i].m_RoleId == roleId && m_RoleHeadIconInfoList[i].m_RoleSex == sex)
            {
                return m_RoleHeadIconInfoList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Builds a hidden preview entity for one role and stores it in m_PreLoadEntityMap before
    /// checking its spawn type. Values at or past eRole_Num are rejected so the array index stays
    /// in range.
    /// </summary>
    private void CreateNewPlayerEntity(ERole role)
    {
        if (role >= ERole.eRole_Num)
        {
            return;
        }

        CharacterSheet sheet = ClientCommon.GetSheetByRole(role);
        if(sheet != null)
        {
            PlayerEntity entity = new PlayerEntity();
            entity.BuildEntity(0, sheet);

            entity.SetMode(MBEHAV.EMode.NORMAL);

            m_PreLoadEntityMap[(int)role] = entity;

            ItemSheet weaponSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheet.WeaponName);
            VisualPropertyInfo visualProperty = entity.GetVpInfo();

            // Gives the entity its sheet's default weapon before the visual property updates below
            // are applied.
            visualProperty.SetDefaultWeapon(weaponSheet);

            PlayerSpawn player = entity.EntitySpawn as PlayerSpawn;
            if (player == null)
            {
                return;
            }

            VisualPropertyInfo.UnionVPB vpB = new VisualPropertyInfo.UnionVPB();
            vpB.VProperty64 = 0;
            vpB.Role = (byte)role;

            VisualPropertyInfo.UnionVPC vpC = new VisualPropertyInfo.UnionVPC();

            // Sex comes from the open-role config, so a role missing from that list gets
            // ESex.NoSex.
            vpC.Sex = (byte)Singleton<CreatePlayerManager>.GetInstance().GetRoleSexByType((int)role);

            // The handler is registered before the visual property updates, so
            // LoadCharacterResFinish is already attached when this spawn reports completion; each
            // completion advances m_LoadRole.
            player.RegisterLoadCompleteEvent(LoadCharacterResFinish);

            visualProperty.UpdateVPB(entity, vpB.VProperty64, 0);
            visualProperty.UpdateVPC((EntityCL)entity, vpC.VProperty64, 0);

            if (entity.GetWeapon() != null && entity.GetWeapon().Object == null)
            {
               entity.GetWeapon().RegisterLoadCompleteHanle(null);
            }
        }
    }

    /// <summary>
    /// Builds one preview entity for each open role, in list order. The result argument is not
    /// read. Each call replaces any entities already in the same slots.
    /// </summary>
    public void OnLoadCharacterRes(int result)
    {
        if(m_RoleConifgList == null)
        {
            return;
        }

        for(int i = 0; i < m_RoleConifgList.Count; ++i)
        {
            CreateNewPlayerEntity((ERole)m_RoleConifgList[i].m_Type);
        }
    }

    /// <summary>
    /// Removes each preview entity and nulls its slot. The load counter and the finished flag are
    /// left as they are.
    /// </summary>
    public void DestoryPlayerEntity()
    {
        if(m_PreLoadEntityMap == null)
        {
            return;
        }

        for(int i = 0; i < m_PreLoadEntityMap.Length; i++)
        {
            if(m_PreLoadEntityMap[i] == null)
            {
                continue;
            }

            m_PreLoadEntityMap[i].OnRemoveOldEntity();
            m_PreLoadEntityMap[i] = null;
        }
    }

    // 预加载角色动画特效，主要是出生引导点光触击
    private void PreLoadRoleParticle()
    {
        if (m_RoleConifgList == null)
        {
            return;
        }

        List<string> animationList = null;

        for (int i = 0; i < m_RoleConifgList.Count; ++i)
        {
            CharacterSheet sheet = ClientCommon.GetSheetByRole((ERole)m_RoleConifgList[i].m_Type);

            if (sheet == null)
            {
                continue;
            }

            // 男
            if (m_RoleConifgList[i].m_Sex == 0)
            {
                animationList = sheet.GetStaticEffect(TCharacterStaticFXType.CreateBoy);
            }
            // 女
            else if (m_RoleConifgList[i].m_Sex == 1)
            {
                animationList = sheet.GetStaticEffect(TCharacterStaticFXType.CreateGirl);
            }

            if (animationList == null || animationList.Count == 0)
            {
                continue;
            }

            for (int j = 0; j < animationList.Count; j++)
            {
                int id = BattleAsset.GetStringID(animationList[j]);
                AnimationFxSetData af = Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.ANIMATION, id) as AnimationFxSetData;

                if (af == null)
                {
                    continue;
                }

                Singleton<PreLoadResources>.GetInstance().PreLoadAnimationFxSetData(af);
            }
        }
    }

    /// <summary>
    /// Counts one load completion. When the count reaches the open-role count the finished flag is
    /// set; for example, with three roles the third call sets it. Nothing in this class clears
    /// m_PreRoleLoadFinish, so later calls return straight away.
    /// </summary>
    public void LoadCharacterResFinish(int result)
    {
        // 加载进度大于100%
        if(m_PreRoleLoadFinish)
        {
            return;
        }

        m_LoadRole++;

        if (m_RoleConifgList != null && m_LoadRole >= m_RoleConifgList.Count)
        {
            m_PreRoleLoadFinish = true;
        }
    }

    // 0-1
    public float GetLoadRoleResProgress()
    {
        if(m_LoadRole == 0)
        {
            return 1.0f;
        }

        return m_LoadRole * m_ProgressRate;
    }

    /// <summary>
    /// Starts building the preview entities if they are not yet loaded, then loads the given scene
    /// with fun as its finish callback and returns the scene handle.
    /// </summary>
    public SceneEx LoadRoleSceneFinish(string sceneName, SceneEx.VoidDelegate fun ,bool showLoadScene = false)
    {
        if(!m_PreRoleLoadFinish)
        {
            OnLoadCharacterRes(0);
        }

        return SceneManager.GetInstance().LoadLoginScene(sceneName, fun, showLoadScene);
    }

    /// <summary>
    /// Releases or closes the pending scene first, then invokes the stored callback once and drops
    /// it.
    /// </summary>
    void OnSceneLoadFinish()
    {
        ClearSceneEx();
        m_AllPreFinish();
        m_AllPreFinish = null;
    }

    /// <summary>
    /// If the pending scene is the current one, its loading is closed through SceneManager;
    /// otherwise the scene is released. The handle is nulled either way.
    /// </summary>
    void ClearSceneEx()
    {
        if (m_SceneEx != null)
        {
            if (m_SceneEx == SceneManager.Instance.mScene)
            {
                SceneManager.Instance.CloseSceneLoad();
            }
            else
            {
                m_SceneEx.Release();
            }
            m_SceneEx = null;
        }
    }

    SceneEx.VoidDelegate m_AllPreFinish = null;
    SceneEx m_SceneEx = null;
    /// <summary>
    /// Stores the caller's callback for OnSceneLoadFinish, starts loading the configured login
    /// scene with LoadLoginFinish as its completion, and queues the role effect preloads while the
    /// scene loads.
    /// </summary>
    public void LoadLoginScene(SceneEx.VoidDelegate func, bool showLoadUI = true)
    {
        m_AllPreFinish = func;
        m_SceneEx = SceneManager.Instance.LoadLoginScene(xyjClient.mLoginSceneSetting.LoginScene.SceneName, LoadLoginFinish, showLoadUI);

        PreLoadRoleParticle();
    }

    /// <summary>
    /// Runs when the login scene has loaded. Order matters: the pending scene is cleared and the
    /// caller's callback runs first, before scene objects are looked up and the login panel is
    /// shown.
    /// </summary>
    public void LoadLoginFinish()
    {
        OnSceneLoadFinish();

        // Only on hardware levels below 2 are the preview entities built here. On other levels
        // they are built later, by LoadRoleSceneFinish.
        if (HardWareQuality.HardWareLevel<2&&(!m_PreRoleLoadFinish))
        {
            OnLoadCharacterRes(0);
        }

        // 和账号服连接断开要销毁掉
        Singleton<GameClient>.GetInstance().GetNetManager().DisconnectServer((int)DisconnectEvent.eDET_SelectChar);

        // m_ResTransform is only set by GetSceneCamera, so the scene objects are looked up on the
        // first successful pass only.
        if(m_ResTransform == null)
        {
            GetSceneCamera();
            GetLoginParticleSystem();
        }

        if (xyjClient.Setting != null && xyjClient.Setting.LoginHideAllActiveUI && GameUIManager.instance != null)
        {
            GameUIManager.instance.HideAllLoginActivePanel();
        }

        // Keeps the window-load batch so GetLoginUILoadProgress can report on it, and marks the
        // login UI as current for the later response handlers.
        m_LoginUICallBack = GameUIManager.instance.ShowWindow("login_panel", true);
        m_CurCreateRoleUI = ECreateRoleUI.eLoginUI;
    }

    /// <summary>
    /// Rewinds every sky-light position tween to its start and restarts the remote light particle,
    /// including its children, from a cleared state.
    /// </summary>
    public void PlaySkyLightTweenPos()
    {
        if(m_SkyLightTweenPos != null)
        {
            for(int i = 0; i < m_SkyLightTweenPos.Length; i++)
            {
                if(m_SkyLightTweenPos[i] == null)
                {
                    continue;
                }

                m_SkyLightTweenPos[i].ResetToBeginning();
            }
        }

        if(m_RemoteLightParticle != null)
        {
            m_RemoteLightParticle.Clear();
            m_RemoteLightParticle.Play(true);
        }
    }

    /// <summary>
    /// Must be called every frame. It adds frame time until the login camera clip's length is
    /// reached, then opens the select or create UI once and stops. For example, a 3-second clip at
    /// 60 fps finishes after about 180 frames.
    /// </summary>
    public void OnUpdate()
    {
        if(m_PlayAnimationThree)
        {
            m_CurPlayAnimationLength += Time.deltaTime;
            if(m_CurPlayAnimationLength >= m_AnimationLength)
            {
                PlayAnimationThreeFinish();
                m_PlayAnimationThree = false;
            }
        }
    }

    void PlayAnimationThreeFinish()
    {
        // 存在人物进入选择角色界面
        if (Singleton<GameClient>.GetInstance().GetSummaryCount() != 0)
        {
            LoadCharSelSceneFinish();
        }
        // 不存在人，进入角色创建界面
        else
        {
            LoadCharCreateSceneFinish();
        }
    }

    Transform m_ResTransform = null;
    float m_AnimationLength = 0.0f;
    bool m_PlayAnimationThree = false;
    float m_CurPlayAnimationLength = 0.0f;

    ShadowRenderEx m_SceneCamera = null;
    /// <summary>
    /// Looks under SceneRoot for the first of four res variants, in the fixed order plain, medium,
    /// height, low. From that variant's camera child it collects the logo, particles, tweens, scene
    /// animation and shadow camera.
    /// </summary>
    public void GetSceneCamera()
    {
        GameObject sceneRoot = GameObject.Find("SceneRoot");
        if (sceneRoot == null)
        {
            Debug.Log("SceneRoot not find");
            return;
        }

        Transform tempTrans = null;
        Transform mTran = sceneRoot.transform.FindChild("m100_2_res");
        Transform mTran2 = sceneRoot.transform.FindChild("m100_2_res_medium");
        Transform mTran3 = sceneRoot.transform.FindChild("m100_2_res_height");
        Transform mTran4 = sceneRoot.transform.FindChild("m100_2_res_low");

        if (mTran != null)
        {
            tempTrans = mTran;
        }
        else if(mTran2 != null)
        {
            tempTrans = mTran2;
        }
        else if (mTran3 != null)
        {
            tempTrans = mTran3;
        }
        else if (mTran4 != null)
        {
            tempTrans = mTran4;
        }

        if(tempTrans == null)
        {
            return;
        }

        m_ResTransform = tempTrans;

        Transform mTran5 = tempTrans.FindChild("m100_2_camera");
        if (mTran5 == null)
        {
            return;
        }

        m_LogoParticleSys = ObjectCommon.GetChildComponent<ParticleSystem>(mTran5.gameObject, "login/u_login_logo_effect01");

        if(m_LogoParticleSys != null)
        {
            m_LogoParticleSys.gameObject.SetActive(false);
        }

        m_LogoRenderer = ObjectCommon.GetChildComponent<SpriteRenderer>(mTran5.gameObject, "login/n_login_logo");
        if (m_LogoRenderer != null)
        {
            // Saves the logo's colour so SetLoginLogoAlpha can change only its alpha later. Both
            // logo objects start hidden.
            mLogoColor = m_LogoRenderer.color;
            m_LogoRenderer.gameObject.SetActive(false);
        }

        m_SceneAnimation = mTran5.GetComponent<Animation>();

        GameObject tiandengObj = ObjectCommon.GetChild(m_ResTransform.gameObject, "m100_2_Animation/tiandeng_01", false);
        if (tiandengObj != null)
        {
            m_SkyLightTweenPos = tiandengObj.GetComponentsInChildren<TweenPosition>();
        }

        m_RemoteLightParticle = ObjectCommon.GetChildComponent<ParticleSystem>(m_ResTransform.gameObject, "m100_2_Effect/other003_tiandeng02");

        m_SceneCamera = mTran5.GetComponent<ShadowRenderEx>();
    }

    /// <summary>
    /// The local flag is always true, so the first early return never runs. A null player transform
    /// lowers the shadow quality to Low, and OpenShadow is still called with null.
    /// </summary>
    public void OpenShadowTransform(Transform playerTrans)
    {
        bool open = true;
        if (!open)
        {
            return;
        }
        
        if (m_SceneCamera == null)
        {
            return;
        }

        if(playerTrans == null)
        {
            m_SceneCamera.setShadowQuality(ShadowRenderEx.ShadowQuality.Low);
        }

        m_SceneCamera.OpenShadow(playerTrans);
    }

    /// <summary>
    /// Resources.Load takes a path without a file extension, so ".jpg" is removed from the
    /// configured path. Every occurrence of ".jpg" in the path is removed.
    /// </summary>
    Sprite GetCurPlatformLogoSprite()
    {
        string path = xyjClient.mStaticConfigSetting.WPLogo;
        path = path.Replace(".jpg", string.Empty);
        Sprite logoSprite = Resources.Load<Sprite>(path);
        return logoSprite;
    }

    ParticleSystem m_FirstParticle = null;
    ParticleSystem m_SceondParticle = null;
    /// <summary>
    /// Looks up the two petal particles. The lookup stops at the first missing one, so the second
    /// is found only if the first exists.
    /// </summary>
    void GetLoginParticleSystem()
    {
        if(m_ResTransform == null)
        {
            return;
        }

        Transform mTran = m_ResTransform.FindChild("m100_2_Object/huaban_once");
        if(mTran == null)
        {
            return;
        }

        m_FirstParticle = mTran.GetComponent<ParticleSystem>();

        Transform mTran2 = m_ResTransform.FindChild("m100_2_Object/huaban_far");
        if(mTran2 == null)
        {
            return;
        }

        m_SceondParticle = mTran2.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Plays both particles only when both were found.
    /// </summary>
    public void PlayLoginEffect()
    {
        if(m_FirstParticle == null || m_SceondParticle == null)
        {
            return;
        }

        m_FirstParticle.Play();
        m_SceondParticle.Play();
    }

    SpriteRenderer m_LogoRenderer = null;
    ParticleSystem m_LogoParticleSys = null;
    Color mLogoColor;
    /// <summary>
    /// Keeps the saved RGB and replaces only the alpha.
    /// </summary>
    public void SetLoginLogoAlpha(float alpha)
    {
        if(m_LogoRenderer == null)
        {
            return;
        }

        m_LogoRenderer.color = new Color(mLogoColor.r, mLogoColor.g, mLogoColor.b, alpha); 
    }

    public void SetLoginLogoActive(bool active)
    {
        if(m_LogoRenderer == null)
        {
            return;
        }

        m_LogoRenderer.gameObject.SetActive(active);
    }

    /// <summary>
    /// Always returns 0, so the SetTimeLapse branches in ResponseCharSummary and ResponseNoChar
    /// never run.
    /// </summary>
    public float PlayLogoParticle()
    {
        float animationLength = 0.0f;

        return animationLength;
    }

    // 角色创建和选择角色公用场景
    public Animation m_SceneAnimation = null;

    TweenPosition[] m_SkyLightTweenPos = null;
    ParticleSystem m_RemoteLightParticle = null;

    /// <summary>
    /// Reports 0 when no scene is pending, including after ClearSceneEx has dropped the handle.
    /// </summary>
    public float GetSceneLoadProgress()
    {
        if(m_SceneEx == null)
        {
            return 0.0f;
        }

        return m_SceneEx.progress;
    }

    public bool m_IsEntrySelectFromCreate = false;
    
    public ECreateRoleUI m_EnterSelPreUI = ECreateRoleUI.eLoginUI;

    ECreateRoleUI m_CurCreateRoleUI;

    string m_SelectSceneName = string.Empty;
    string m_CreateSceneName = string.Empty;

    /// <summary>
    /// Goes back one step based on the current UI. From select, the player returns to login. From
    /// create, the player goes to select when characters exist, or to login when there are none. In
    /// any other state it does nothing.
    /// </summary>
    public void BackToScene()
    {
        switch (m_CurCreateRoleUI)
        {
            case ECreateRoleUI.eSelCharUI:
                {
                    GameUIManager.instance.CloseWindowToRollback("char_select_panel");
                    ReturnToLoginFromSelChar(m_SelectSceneName);
                    break;
                }
            case ECreateRoleUI.eCreateCharUI:
                {
                    GameUIManager.instance.CloseWindowToRollback("char_create_panel");
                    if (Singleton<GameClient>.GetInstance().GetSummaryCount() != 0)
                    {
                        if (m_CreateSceneName == null)
                        {
                            return;
                        }

                        LoadCharSelScene();
                    }
                    else
                    {
                        ReturnToLoginFromSelChar(m_CreateSceneName);
                    }
                    break;
                }
        }
    }

    void ReturnToLoginFromSelChar(string sceneName)
    {

        ReturnLoginManagerEx.GetInstance().RequestReturn2Login();
    }

    WWWLoaderBatch m_LoginUICallBack = null;

    /// <summary>
    /// Progress of the login panel's load batch, or 0 before LoadLoginFinish has shown it.
    /// </summary>
    public float GetLoginUILoadProgress()
    {
        if(m_LoginUICallBack == null)
        {
            return 0.0f;
        }

        return m_LoginUICallBack.GetProgress();
    }

    /// <summary>
    /// When the create scene name equals the select scene name, including when neither has been
    /// set, only the UI is switched. Otherwise the create scene is loaded first.
    /// </summary>
    public void EnterCreatePlayerScene()
    {
        if (m_CreateSceneName != null && m_CreateSceneName.Equals(m_SelectSceneName))
        {
            LoadCharCreateSceneFinish();
        }
        else
        {
            LoadCharCreateScene();
        }
    }

    /// <summary>
    /// Ignored while a server change is in progress. Role, camp, sex and face are written over the
    /// passed visual properties before the summary goes to GameStateManager, and then the
    /// connecting window is shown.
    /// </summary>
    public	void SendCreateRole(int curSex, int curRole, string roleName, uint clotheSheetId, Common.ESSCampType campType, VisualPropertyInfo.UnionVPA vpa, VisualPropertyInfo.UnionVPB vpb, VisualPropertyInfo.UnionVPC vpc)
    {
        if (Singleton<LoginManager>.GetInstance().IsChangeServer)
        {
            return;
        }

        PlatformManger.instance.EventNodeCollectionFunc(20001, 20000, "EnterCreateRole");

        CharSummary newChar = new CharSummary();
        newChar.VisualPropA = vpa;
        newChar.VisualPropB = vpb;
        newChar.VisualPropC = vpc;
        newChar.VisualPropB.Role = (Byte)curRole;
        newChar.VisualPropB.SSCampType = (byte)campType;
        newChar.VisualPropC.Sex = (byte)curSex;
        newChar.VisualPropC.Face = 1;
        newChar.Name = roleName;
        newChar.ClotheSheetId = clotheSheetId;

        Singleton<GameStateManager>.GetInstance().EnterNewChar(newChar);

        GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting, true);
    }

    /// <summary>
    /// Enters the game with the selected character's role id, and returns false without sending
    /// anything when no character is selected.
    /// </summary>
    public bool AutoSelectChar()
    {
        CharSummary charSum = Singleton<GameClient>.Instance.GetSelectChar();
        if (charSum == null)
        {
            return false;
        }

        Singleton<LoginManager>.Instance.MsgEnterGame(charSum.RoleID);
        return true;
    }

    /// <summary>
    /// Uses role as an index into sizeList and scales the transform uniformly by the parsed Size.
    /// For example, "1.2" gives (1.2, 1.2, 1.2), while an unparsable value gives scale 0.
    /// </summary>
    public void SetPlayerSize(Transform player, int role, List<PlayerSize> sizeList)
    {
        if (player == null || sizeList == null || role >= sizeList.Count || sizeList[role] == null)
        {
            return;
        }

        float sizeFloat = 0;
        float.TryParse(sizeList[role].Size, out sizeFloat);
        player.localScale = new Vector3(sizeFloat, sizeFloat, sizeFloat);
    }

    /// <summary>
    /// Random.Next's upper bound is exclusive, so sex and hair are 0 or 1 and role is 1, 2 or 3.
    /// The name is 14 random decimal digits.
    /// </summary>
    public void AutoCreateChar()
    {
        byte sex = (byte)m_Random.Next(0, 2);
        byte rol = (byte)m_Random.Next(1, 4);
        byte hai = (byte)m_Random.Next(0, 2);

        string nameStr = string.Empty;
        for (int i = 0; i < 14; ++i)
        {
            nameStr += System.Convert.ToString(m_Random.Next(0, 10));
        }

        CharSummary newChar = new CharSummary();
        newChar.VisualPropC.Sex = sex;
        newChar.VisualPropB.Role = rol;
        newChar.VisualPropC.Hair = hai;
        newChar.Name = nameStr;

        Singleton<LoginManager>.Instance.MsgCreateChar(newChar);
    }

    public void EnterChrSelect(uint uRoleId)
    {
        PlatformManger.instance.EventNodeCollectionFunc(20003, 20000, "SelectRoleEnterGame");
        Singleton<LoginManager>.Instance.MsgEnterGame(uRoleId);
    }

    /// <summary>
    /// Only switches windows; no scene load happens here. The select scene name is updated only
    /// when that scene is enabled in the settings, and an empty name makes this a no-op.
    /// </summary>
    public void LoadCharSelScene()
    {
        if (xyjClient.mLoginSceneSetting != null && xyjClient.mLoginSceneSetting.SelectScene != null && xyjClient.mLoginSceneSetting.SelectScene.SceneEnable)
        {
            m_SelectSceneName = xyjClient.mLoginSceneSetting.SelectScene.SceneName;
        }

        if(string.IsNullOrEmpty(m_SelectSceneName))
        {
            return;
        }

        LoadCharSelSceneFinish();
    }

    public void LoadCharSelSceneFinish()
    {
        m_CurCreateRoleUI = ECreateRoleUI.eSelCharUI;

        GameUIManager.instance.ShowWindow("char_select_panel", true);
        GameUIManager.instance.CloseWindowToRollback("char_create_panel");
        GameUIManager.instance.CloseWindowToRollback("login_panel");
    }

    /// <summary>
    /// Goes through LoadRoleSceneFinish, which may start building the preview entities, and passes
    /// LoadCharCreateSceneFinish as the scene's finish callback with the load UI shown.
    /// </summary>
    public void LoadCharCreateScene()
    {
        if (xyjClient.mLoginSceneSetting != null && xyjClient.mLoginSceneSetting.CreateScene != null && xyjClient.mLoginSceneSetting.CreateScene.SceneEnable)
        {
            m_CreateSceneName = xyjClient.mLoginSceneSetting.CreateScene.SceneName;
        }

        LoadRoleSceneFinish(m_CreateSceneName, LoadCharCreateSceneFinish, true);
    }

    private void LoadCharCreateSceneFinish()
    {
        m_CurCreateRoleUI = ECreateRoleUI.eCreateCharUI;

        GameUIManager.instance.ShowWindow("char_create_panel", true);
        GameUIManager.instance.CloseWindowToRollback("char_select_panel");
    }

    /// <summary>
    /// On the main client in the main-game state, this auto-selects the character. Otherwise it
    /// closes loading and login, plays the login_camera03 clip and arms the OnUpdate timer. If
    /// there is no scene animation, m_AnimationLength keeps its previous value, which starts at 0,
    /// so the next update finishes at once. Other clients create a character automatically when
    /// there are no parameters, and select one otherwise.
    /// </summary>
    public void OnLoginEnd(ClientEvent eve)
    {
        if (Global.IsMainClient())
        {
            GameState state = Singleton<GameStateManager>.GetInstance().GetCurrentState();
            if (state != null && state.GetStateType() == GameStateType.EMainGame)
            {
                AutoSelectChar();
            }
            else
            {
                if (eve.GetParametersCout() == 0)
                {
                    m_bHasChars = false;
                }
                else
                {
                    m_bHasChars = true;
                }
                GameUIManager.instance.CloseWindowToRollback("loading_panel");

                if (m_SceneAnimation != null)
                {
                    m_SceneAnimation.Play("login_camera03");
                    m_AnimationLength = m_SceneAnimation.GetClip("login_camera03").length;
                    PlaySkyLightTweenPos();
                }

                m_PlayAnimationThree = true;
                GameUIManager.instance.CloseWindowToRollback("login_panel");

                Singleton<GameStateManager>.GetInstance().SLGame.LoginEnd = true;

                Singleton<LoginManager>.GetInstance().LoginOK();
            }
        }
        else
        {
            if (eve.GetParametersCout() == 0)
            {
                AutoCreateChar();
            }
            else
            {
                AutoSelectChar();
            }
        }
    }

    /// <summary>
    /// Handles the character-summary reply according to the current UI. At login it raises
    /// GELoginGameEnd with one parameter, 0; OnLoginEnd counts parameters, not their values, so
    /// this reads as "has characters". It also reopens the login dialog, with parameter 1, when
    /// that dialog is showing.
    /// </summary>
    public void ResponseCharSummary()
    {
        switch (m_CurCreateRoleUI)
        {
            case ECreateRoleUI.eLoginUI:
                {
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GECharacterSummaryChanged);

                    ClientEvent charEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELoginGameEnd);
                    if (charEvent != null)
                    {
                        CUILogin pUILogin = GameUIManager.instance.GetWindow("login_panel") as CUILogin;
                        if (pUILogin != null && pUILogin.m_CurShowType == TLoginDlgType.LoginDlg)
                        {
                            ClientEvent loginEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEOpenLoginUI);
                            if (loginEvent != null)
                            {
                                loginEvent.AddParameter(1);
                            }
                        }

                        float delayTime = PlayLogoParticle();

                        if(delayTime > 0.0f)
                        {
                            charEvent.SetTimeLapse(delayTime);
                        }

                        charEvent.SetID(Common.GameEventID.GELoginGameEnd);
                        charEvent.AddParameter(0);
                    }

                    break;
                }
            case ECreateRoleUI.eSelCharUI:
                {
                    GameUIManager.instance.CloseWindowToRollback("loading_panel");
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GECharacterSummaryChanged);
                    break;
                }
            case ECreateRoleUI.eCreateCharUI:
                {
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GECreateRoleSuccess);
                    break;
                }
        }
    }

    /// <summary>
    /// At login it raises GELoginGameEnd with no parameters, which OnLoginEnd reads as "no
    /// characters". From select it switches to the create UI. In every state it then marks the
    /// player as new and notifies GameClient and ServiceManager.
    /// </summary>
    public void ResponseNoChar()
    {
        switch (m_CurCreateRoleUI)
        {
            case ECreateRoleUI.eLoginUI:
                {
                    ClientEvent charEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELoginGameEnd);
                    if(charEvent != null)
                    {
                        float delayTime = PlayLogoParticle();

                        if (delayTime > 0.0f)
                        {
                            charEvent.SetTimeLapse(delayTime);
                        }
                    }

                    break;
                }
            case ECreateRoleUI.eSelCharUI:
                {
                    LoadCharCreateSceneFinish();
                    break;
                }
        }

        Singleton<GameClient>.GetInstance().SerialNoCharSummarys();
        Singleton<GameClient>.GetInstance().mIsNewPlayer = true;
        Singleton<ServiceManager>.GetInstance().DealHaveCharSer(null);
    }
}
