/*
 * Reads per-channel feature switches and runs the confirmation flows for deleting all roles and
 * switching a guest login to the SDK login. GetDiffControlList searches
 * xyjClient.mDiffControl.mDiffControllList for the entry whose CHID equals
 * xyjClient.mADIDConfg.CHID and caches it in m_DiffControl. Every bool property calls that lookup
 * first and returns false when no entry is found, so a feature reads as off until a match exists.
 * LogoOffAccount asks for confirmation twice, and only the second confirmation sends the
 * delete-all-roles request.
 */
using GalsaTix;

public class DiffManagerKorea : T3GameClient.Singleton<DiffManagerKorea>
{
    /// <summary>
    /// Cached matching entry. Once it is non-null, GetDiffControlList returns immediately and never
    /// looks again, even if the source list or CHID changes later.
    /// </summary>
    public T3GameClient.DiffControl m_DiffControl;

    public void LogoOffAccount()
    {
        T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(
            GalsaTix.StringManagerParser.instance().GetStaticStringVal("logoff"),
            OnSureLogoOff, null, Common.TConsumeFunction.None);
    }

    public void KakaoTest()
    {
        // Assigns the confirm callback and warning text directly on the shared AffrimManager, then
        // opens the panel by name rather than calling ShowAffrimWindow as the logoff flow does.
        T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = RealShowKakaoTest;
        T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("kakaotest");
        GameUIManager.instance.ShowWindow("affirm_panel", true, null, null);
    }

    private void RealShowKakaoTest()
    {
        // Runs only if the player confirms the kakaotest warning.
        T3GameClient.Singleton<T3GameClient.LoginManager>.GetInstance().LoginUseSDKFromGuest();
    }

    /// <summary>
    /// Second confirmation step. Reaching OnSureCancellation requires confirming both the logoff
    /// and logoffSure windows in sequence.
    /// </summary>
    private void OnSureLogoOff()
    {
        T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(
            GalsaTix.StringManagerParser.instance().GetStaticStringVal("logoffSure"),
            OnSureCancellation, null, Common.TConsumeFunction.None);
    }

    private void OnSureCancellation()
    {
        // The success log is written right after the request is sent, not after any server reply.
        LorvoNor.MsgClient.SenDelAllRoleRequest();
        Common.DebugLog.Log("Cancellation success");
    }


    /// <summary>
    /// Returns true on a cached hit, and false if the source control, its list or the channel
    /// config is null. Null entries are skipped and the first entry with a matching CHID wins. For
    /// example, with entries of CHID 1, 2 and 2 and a config CHID of 2, the second entry is cached.
    /// Failed lookups cache nothing, so each later property read repeats the search.
    /// </summary>
    public bool GetDiffControlList()
    {
        if (m_DiffControl != null)
        {
            return true;
        }

        if (xyjClient.mDiffControl == null)
        {
            return false;
        }
        var list = xyjClient.mDiffControl.mDiffControllList;
        if (list == null || xyjClient.mADIDConfg == null)
        {
            return false;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }
            if (list[i].CHID != xyjClient.mADIDConfg.CHID)
            {
                continue;
            }

            m_DiffControl = list[i];
            return true;
        }

        return false;
    }

    /// <summary>
    /// The properties below all follow this pattern: false when no entry matches, otherwise the
    /// entry's own flag.
    /// </summary>
    public bool Cancellation
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.Cancellation;
        }
        
    }
    public bool ExemptionClause
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.ExemptionClause;
        }
    }
    public bool UnRegist
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.UnRegist;
        }
    }
    /// <summary>
    /// The property is named ReCharge, but it reads the entry's Recharge field.
    /// </summary>
    public bool ReCharge
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Recharge;
        }
    }
    public bool Friend
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Friend;
        }
    }
    public bool Give
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Give;
        }
    }
    public bool GM
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.GM;
        }
    }
    public bool Invitation
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Invitation;
        }
    }
    public bool Loading
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Loading;
        }
    }
    public bool Member
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Member;
        }
    }
    public bool Share
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.Share;
        }
    }
    public bool MallTab
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }
            return m_DiffControl.MallTab;
        }
    }
    public bool LoginAccount
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.LoginAccount;
        }
    }
    /// <summary>
    /// The property is named ServerSevenDay, but it reads the entry's NewServerSevenDay field.
    /// </summary>
    public bool ServerSevenDay
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.NewServerSevenDay;
        }
    }
    public bool ChatVoice
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.ChatVoice;
        }
    }
    public bool Community
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.Community;
        }
    }
    /// <summary>
    /// Like every property above, this one is read-only and recomputes on each access through the
    /// cached lookup.
    /// </summary>
    public bool ShareBattle
    {
        get
        {
            if (!GetDiffControlList())
            {
                return false;
            }

            return m_DiffControl.ShareBattle;
        }
    }
}
