/*
 * Sends an activation-code check to a web endpoint and shows a message for the numeric result.
 * InitInfo must run first: it captures the account, game id, gateway id and code that
 * CreateActivationRequestURL formats into a GET query. sendRequire then starts the HTTP request
 * with OnActivationResult as the callback. That callback parses the reply as an integer and maps
 * it to a message key. Errors while handling the reply show a timeout message instead.
 */
using System;
using UnityEngine;
using T3GameClient;
using Common;
using static xyjClient;
namespace T3GameClient
{
    /// <summary>
    /// 激活码管理器，负责激活码的验证请求和响应相关的数据处理
    /// </summary>
    class ActivationCodeManager : Singleton<ActivationCodeManager>
    {
        /// <summary>
        /// Fallback timeout, used only when no network config is loaded.
        /// </summary>
        private const int RequestOutTime = 10000; // 10 S
        /// <summary>
        /// Slot 0 is the configured base URL. Slots 1 to 4 become the query parameters in that
        /// order.
        /// </summary>
        private String ActivationCodeURL = "{0}?userName={1}&gameId={2}&gatewayId={3}&keyCode={4}";

        private String userName = String.Empty;
        private String gameId = String.Empty;
        private Int64 gatewayId = 0;
        private String keyCode = String.Empty;

        /// <summary>
        /// Reused buffer for building the URL; its length is reset before each build.
        /// </summary>
        private System.Text.StringBuilderEx strURL = new System.Text.StringBuilderEx(1024);
        public ActivationCodeManager()
        {
        }

        /// <summary>
        /// 初始化激活请求信息
        /// </summary>
        /// <param name="ActivityKey">激活码</param>
        public void InitInfo(string ActivityKey)
        {
            // These values are read once here and not refreshed by sendRequire. A change of
            // account or gateway needs another InitInfo call.
            userName = Singleton<LoginManager>.GetInstance().UserAccount;
            gameId = global::PlatformManger.instance.TrueGameId;
            gatewayId = Singleton<ServiceManager>.GetInstance().ActiveGatewayID;
            this.keyCode = ActivityKey;
        }

        /// <summary>
        /// 生成激活请求URL
        /// </summary>
        private String CreateActivationRequestURL()
        {
            // An empty or null code gives an empty URL, and sendRequire then sends nothing.
            if (String.IsNullOrEmpty(keyCode))
            {
                return String.Empty;
            }

            // Clears text left from the previous request before appending the new URL.
            strURL.Length = 0;
            string baseUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.ActivationCodeURL);
            // The string values are URL-escaped so characters such as '&' or spaces in the code
            // cannot break the query. The numeric gateway id needs no escaping.
            strURL.AppendFormat(ActivationCodeURL,
                                baseUrl,
                                WWW.EscapeURL(userName),
                                WWW.EscapeURL(gameId),
                                gatewayId,
                                WWW.EscapeURL(keyCode));
            return strURL.ToString();
        }

        public void sendRequire()
        {
            // Built fresh on each call from the values stored by InitInfo.
            String url = CreateActivationRequestURL();
            if (String.IsNullOrEmpty(url))
            {
                return;
            }

            // Prefers the configured HTTP check timeout and falls back to the constant when the
            // config is absent.
            int timeLimit = Setting.NetConfig != null ? Setting.NetConfig.HttpCheckTimeout : RequestOutTime; // 防止超时                 
            // The response is handled asynchronously by OnActivationResult.
            HttpAccessorManager.GetInstance().StartRequestGet(url, OnActivationResult, timeLimit, false, null);

        }

        /// <summary>
        ///     获取激活请求的网页结果
        /// </summary>
        private void OnActivationResult(String response)
        {
            try
            {
                // Convert.ToInt32 gives 0 for a null string and throws on non-numeric or
                // out-of-range text. Those exceptions land in the catch block below. Example:
                // "abc" shows the ACTIMEOUT message, while "-1553" selects its own case.
                Int32 result = Convert.ToInt32(response);
                switch (result)
                {
                    case 0:
                        {
                            // A result of 0 shows the AC0 message key.
                            MessageCodeMgr.GetInstance().ShowMessage("AC0");

                            break;
                        }
                    case 1:
                        {
                            // On success the present list is requested again before the AC1
                            // message appears.
                            LorvoNor.MsgPresent.SendGetPresentList();
                            MessageCodeMgr.GetInstance().ShowMessage("AC1");
                            break;
                        }
                    //-104
                    case -104:
                        {
                            // Several short codes reuse the key of a longer one. Both -104 and
                            // -100 show AC-100, and -106 shows the same key as -1553.
                            MessageCodeMgr.GetInstance().ShowMessage("AC-100");
                            break;
                        }
                    case -106:
                        {
                            // The -106 to -114 cases each share a message key with one of the
                            // longer codes below.
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1553");
                            break;
                        }
                    case -107:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1481");
                            break;
                        }
                    case -108:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1482");
                            break;
                        }
                    case -109:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1505");
                            break;
                        }
                    case -110:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1414");
                            break;
                        }
                    case -111:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1261");
                            break;
                        }
                    case -112:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-10020");
                            break;
                        }
                    case -113:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-10106");
                            break;
                        }
                    case -114:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1406");
                            break;
                        }
                    case -100:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-100");
                            break;
                        }
                    //-1553
                    case -1553:
                        {
                            // The longer codes each map to the key made of "AC" and the code
                            // itself.
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1553");
                            break;
                        }
                    //-1481
                    case -1481:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1481");
                            break;
                        }
                    //-1482
                    case -1482:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1482");
                            break;
                        }
                    //-1505
                    case -1505:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1505");
                            break;
                        }
                    //-1414
                    case -1414:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1414");
                            break;
                        }
                    //-1261
                    case -1261:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1261");
                            break;
                        }
                    //-10020
                    case -10020:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-10020");
                            break;
                        }
                    //-10106
                    case -10106:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-10106");
                            break;
                        }
                    //-1406
                    case -1406:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1406");
                            break;
                        }
                    //-200记录不存在
                    case -200:
                        {
                            // Codes from here to -11000 have no shorter alias; each has only its
                            // own case.
                            MessageCodeMgr.GetInstance().ShowMessage("AC-200");
                            break;
                        }
                    //-1010
                    case -1010:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1010");
                            break;
                        }
                     //-1201
                    case -1201:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1201");
                            break;
                        }
                     //-1464
                    case -1464:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1464");
                            break;
                        }
                     //-1465
                    case -1465:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1465");
                            break;
                        }
                     //-1466
                    case -1466:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1466");
                            break;
                        }
                     //-1468
                    case -1468:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1468");
                            break;
                        }
                     //-1483
                    case -1483:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1483");
                            break;
                        }
                     //-1485
                    case -1485:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1485");
                            break;
                        }
                     //-1554
                    case -1554:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-1554");
                            break;
                        }
                     //-2100
                    case -2100:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-2100");
                            break;
                        }
                     //-2103
                    case -2103:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-2103");
                            break;
                        }
                     //-11000
                    case -11000:
                        {
                            MessageCodeMgr.GetInstance().ShowMessage("AC-11000");
                            break;
                        }
                    default:
                        {
                            // Unmapped results show the raw response text as the message key.
                            // Example: a reply of "42" passes "42" itself.
                            MessageCodeMgr.GetInstance().ShowMessage(response);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Any failure while handling the reply shows the ACTIMEOUT key and logs the
                // exception as a warning.
                MessageCodeMgr.GetInstance().ShowMessage("ACTIMEOUT");
                Debug.LogWarning("get response error:" + e.ToString());
            }
        }
    }
}
