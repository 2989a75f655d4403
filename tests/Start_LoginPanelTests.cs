using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using Xunit;

// The login and character panels opened as the game opens a window (GameUIManager.ShowWindow: the
// panel's entry in the shipped uipanel list, its view under StreamingAssets/DataAndroid/gui, its
// script from GameUIManager's map), their buttons pressed as NGUI's camera presses them. The
// rules they rest on that the start into the world does not pass: the saved accounts listed, the
// account's characters listed and the chosen one entered.
[Collection("Engine, own setup")]
public class Start_LoginPanelTests
{
    [Fact]
    public void LoginPanelOpensTheSavedAccountsList()
    {
        GameObject gui = OpenUI();
        try
        {
            Singleton<LoginManager>.GetInstance().GetAccountPrefs().UpdateAccountPrefs("tester", "secret");

            GameUIPanelBase login = ShowWindow("login_panel");
            Assert.IsType<CUILogin>(login);
            UICamera.Notify(login.transform.Find("Anchor/Window/b2").gameObject, "OnClick", null);

            GameUIPanelBase accounts = WaitWindow("others_account_panel");
            Assert.IsType<CUIAccountSelect>(accounts);
            Transform list = accounts.transform.Find("Anchor/Window/lv0/sv1/ExUIGrid/ExUIDragPanelContents/mission");
            List<string> shown = new List<string>();
            for (int i = 0; i < list.childCount; i++)
            {
                ExUIRichLabel label = list.GetChild(i).Find("rl1").GetComponent<ExUIRichLabel>();
                if (list.GetChild(i).gameObject.activeSelf)
                    shown.Add(label.text);
            }
            Assert.Contains("tester", shown);
        }
        finally
        {
            GameUIManager.instance.RemoveWindow("others_account_panel");
            GameUIManager.instance.RemoveWindow("login_panel");
            CloseUI(gui);
        }
    }

    [Fact]
    public void SelectPanelListsTheCharactersAndEntersWithTheOneClicked()
    {
        GameObject gui = OpenUI();
        GameClient client = Singleton<GameClient>.GetInstance();
        try
        {
            // The login server's character list as GameClient takes it in.
            client.SerialLoginCharSummarysEX(new List<LoginCharSummary>
            {
                new LoginCharSummary { role_id = 7, name = "Ann", level = 3, visual_prop_b = 1 },
            }, 7);

            GameUIPanelBase select = ShowWindow("char_select_panel");
            Assert.IsType<CSelectPlayer>(select);
            Transform role0 = select.transform.Find("Anchor/Window/roles/role0");
            Transform role1 = select.transform.Find("Anchor/Window/roles/role1");
            Assert.True(role0.Find("nomal").gameObject.activeSelf);
            Assert.Contains("Ann", role0.Find("nomal/cname").GetComponent<ExUIRichLabel>().text);
            Assert.Equal("3", role0.Find("nomal/$rclevel").GetComponent<UILabel>().text.Substring(0, 1));
            // The slot past the characters is a create slot.
            Assert.False(role1.Find("nomal").gameObject.activeSelf);
            Assert.True(role1.Find("create").gameObject.activeSelf);

            Engine.Step();
            UICamera.Notify(role0.gameObject, "OnClick", null);
            UICamera.Notify(select.transform.Find("Anchor/Window/b1").gameObject, "OnClick", null);
            Assert.Equal(7UL, client.UserRoleId);
            Assert.Equal("Ann", client.GetSelectChar().Name);
        }
        finally
        {
            client.SerialNoCharSummarys();
            GameUIManager.instance.RemoveWindow("char_select_panel");
            CloseUI(gui);
        }
    }

    // The scene's UI root, the shipped panel list read from its bundle (allconfig.ab) as the game
    // reads it at start (the panel list UIResourceManager keeps is dropped, so it is read again),
    // and GameUIManager finding the root.
    static GameObject OpenUI()
    {
        UIResourceManager.instance.panelData = null;
        GameObject gui = new GameObject("GUI");
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.transform.parent = gui.transform;
        Loader allConfig = null;
        WWWLoaderManager.instance.LoadResources(PkgSetting.PkgAllSceneAsset, l => allConfig = l, AssetType.AssetType_AssetBundle, AssetPRI.DownloadPRI_Common);
        TestSupport.StepUntil(() => allConfig != null, 400);
        ResourceConfigManager.instance.Init();
        ResourceConfigManager.instance.LoadAllConfig(allConfig);
        GameUIManager.instance.Init();
        return gui;
    }

    static void CloseUI(GameObject gui)
    {
        Object.DestroyImmediate(gui);
        UIResourceManager.instance.panelData = null;
    }

    static GameUIPanelBase ShowWindow(string name)
    {
        GameUIManager.instance.ShowWindow(name);
        return WaitWindow(name);
    }

    static GameUIPanelBase WaitWindow(string name)
    {
        GameUIPanelBase panel = null;
        TestSupport.StepUntil(() => (panel = GameUIManager.instance.GetWindow(name)) != null, 400);
        Assert.NotNull(panel);
        Assert.True(panel.gameObject.activeInHierarchy);
        return panel;
    }
}
