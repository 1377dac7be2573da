// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject) and the phone's Java side that
// the game calls through it (the activity and GzAndroid classes that the game names). The Java
// calls are answered with plain values (channel, ad unit ids, flags false unless a host or test sets
// them); where the Java side would answer later through UnitySendMessage (WeChat login, phone login,
// install data, share), the named method is called on the live game object on the next frame, with a
// value made from the call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// Answer of isTestDrive() (a test-drive build).
        public static bool isTestDrive;
        /// Answer of IsTestUser(userId).
        public static bool isTestUser;
        /// The channel the package was built for (getChanel()).
        public static string channel = "unity";
        /// The invitation code the install came with (GetInstall()); null for an install nobody invited.
        public static string installCode;
        /// Set by a test: the next WeChat or phone login is refused (LoginWeiXinFaild / MessageFailed).
        public static bool failNextLogin;

        /// The game object (or component type) that the Java side sends its messages to.
        const string Receiver = "AndroidGameManager";

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            object v = Answer(methodName, args ?? Array.Empty<object>());
            if (v == null) return default;
            if (v is ReturnType r) return r;
            return (ReturnType)Convert.ChangeType(v, typeof(ReturnType));
        }

        public void CallStatic(string methodName, params object[] args) => Answer(methodName, args ?? Array.Empty<object>());

        object Answer(string method, object[] args)
        {
            string Arg(int i) => i < args.Length ? Convert.ToString(args[i]) : null;
            switch (method)
            {
                case "getChanel":
                    return channel;
                case "isTestDrive":
                    return isTestDrive;
                case "IsTestUser":
                    return isTestUser;
                case "IsShowReport":
                case "No_Every_Log":
                    return false;
                case "DebugLog":
                    Debug.Log("[android] " + Arg(0));
                    return null;
                case "GetAdIdForUnity":
                    // 1: the targeted rewarded video, 2: the untargeted one, 4: the banner
                    return "ad_unit_" + Arg(0);
                case "OpenInfoAdOfCSJ":
                    // no feed ad network here: nothing is shown
                    Debug.Log("[android] " + className + "." + method + "(" + string.Join(", ", args) + "): no feed ad to show");
                    return false;
                case "sendAuthRequest":
                    if (TakeLoginFailure()) Send("LoginWeiXinFaild", null);
                    else Send("GetWxCode", "wx_" + SystemInfo.deviceUniqueIdentifier);
                    return null;
                case "LoginSecVerify":
                    if (TakeLoginFailure()) Send("MessageFailed", null);
                    else
                    {
                        string id = SystemInfo.deviceUniqueIdentifier;
                        // "token,operatorType,gwAuth" as the one-tap login SDK gives them
                        Send("SetMessageSDKParam", "phone_" + id + ",CMCC,gw_" + id);
                    }
                    return null;
                case "GetInstall":
                {
                    var data = new Dictionary<string, string>();
                    if (installCode != null) data["code"] = installCode;
                    Send("OpenInstallCallBack", channel + ";" + System.Text.Json.JsonSerializer.Serialize(data));
                    return null;
                }
                case "ShareImg":
                {
                    string path = Arg(0);
                    bool ok = path != null && File.Exists(path);
                    Debug.Log("[android] share " + path + " to " + (Arg(1) == "True" ? "friend" : "moments") + (ok ? "" : " (file missing)"));
                    Send("CallBackOfPrint", "ShareImg " + (ok ? "ok " : "failed ") + path);
                    return null;
                }
                case "preVerify":
                case "CloseInfoAdOfCSJ":
                case "GetIDFA":
                case "callAndroidLogic":
                    Debug.Log("[android] " + className + "." + method + "(" + string.Join(", ", args) + ")");
                    return null;
                default:
                    Debug.LogWarning("[android] no Java method " + className + "." + method);
                    return null;
            }
        }

        static bool TakeLoginFailure()
        {
            bool f = failNextLogin;
            failNextLogin = false;
            return f;
        }

        /// UnitySendMessage from the Java side: on the next frame, calls the method on the game object
        /// named Receiver, or else on the live components of the type of that name.
        static void Send(string method, string message)
        {
            EngineLoop.Post(() =>
            {
                var go = GameObject.Find(Receiver);
                IEnumerable<Component> targets = go != null
                    ? go.GetComponents<Component>()
                    : EngineLoop.Behaviours.Where(b => b.GetType().Name == Receiver);
                bool delivered = false;
                foreach (var c in targets.ToArray())
                {
                    var m1 = EngineLoop.FindMethod(c.GetType(), method, 1);
                    var m0 = m1 == null ? EngineLoop.FindMethod(c.GetType(), method, 0) : null;
                    if (m1 == null && m0 == null) continue;
                    delivered = true;
                    EngineLoop.Guard(() => { if (m1 != null) m1.Invoke(c, new object[] { message }); else m0.Invoke(c, null); });
                }
                if (!delivered) Debug.LogWarning("[android] UnitySendMessage: no receiver " + Receiver + "." + method);
            });
        }
    }
}
