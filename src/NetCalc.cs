/*
 * Wraps a native library that exchanges JSON text with a license server and reads machine
 * identifiers. Callers gather NetCalcClientData with GetClientData and pass it to CallNetCalc.
 * CallNetCalc serializes a JsonRequest, places the text in unmanaged memory as a NetCalcString and
 * hands that pointer to the native call through ExecuteRequestNetCalcBridge. For lock, unlock and
 * info calls that succeed, it parses the returned JSON into the caller's response objects. Each
 * returned string that is read is copied into managed memory before its pointer goes to
 * ReleaseNetCalcString. IsServerActive sends only an action code and reports whether the native
 * call returned zero.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JalvaLin
{
    public class NetCalc
    {
        /// <summary>
        /// Return codes of the native request call; in this class only zero is compared, as the
        /// success value.
        /// </summary>
        public const int NETCALC_ERROR_SUCCESS = 0;
        public const int NETCALC_ERROR_SERVER_CONNECTION = -20;
        public const int NETCALC_ERROR_SERVER_SIDE = -30;
        public const int NETCALC_ERROR_SERVER_EXCEPTION = -33;
        public const int NETCALC_ERROR_BREAK_MSG = -60;
        public const int NETCALC_ERROR_BREAK = -70;
        public const int NETCALC_ERROR_REQUEST = -80;
        public const int NETCALC_ERROR_RESPONSE = -85;
        public const int NETCALC_ERROR_UNKNOWN = -90;

        /// <summary>
        /// Codes for the general part of a server response; some share numbers with the error codes
        /// above, e.g. -30 and -33, so a value alone does not tell which group it belongs to.
        /// </summary>
        public const int NETCALC_GENERAL_RESPONSE_TRUE = -10;
        public const int NETCALC_GENERAL_RESPONSE_SOFT_FALSE = -50;
        public const int NETCALC_GENERAL_RESPONSE_FALSE = -40;
        public const int NETCALC_GENERAL_RESPONSE_ERROR = -30;
        public const int NETCALC_GENERAL_RESPONSE_ERROR_EXCEPTION = -33;

        /// <summary>
        /// Per-product response codes; -10, -50, -40, -30 and -33 repeat the general response
        /// values, and neighbouring numbers mark lock and time-changed variants.
        /// </summary>
        public const int NETCALC_RESPONSE_TRUE_LOCK_TRIAL = -9;
        public const int NETCALC_RESPONSE_TRUE_LOCK = -10;
        public const int NETCALC_RESPONSE_TRUE_UNLOCK = -11;
        public const int NETCALC_RESPONSE_SOFT_FALSE = -50;
        public const int NETCALC_RESPONSE_SOFT_FALSE_TIME_CHANGED = -51;
        public const int NETCALC_RESPONSE_FALSE = -40;
        public const int NETCALC_RESPONSE_FALSE_TIME_CHANGED = -41;
        public const int NETCALC_RESPONSE_ERROR = -30;
        public const int NETCALC_RESPONSE_ERROR_EXCEPTION = -33;

        /// <summary>
        /// Takes a pointer to a NetCalcString request and, on return, has set pResponse to a
        /// NetCalcString pointer that CallNetCalc reads and then passes to ReleaseNetCalcString.
        /// </summary>
        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int ExecuteRequestNetCalc(IntPtr pRequest, ref IntPtr pResponse);

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void ReleaseNetCalcString(IntPtr response);

        /// <summary>
        /// Each identifier getter returns a pointer to a NetCalcString; GetClientData copies it
        /// with PtrToStructure and then releases it.
        /// </summary>
        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHardwareUUID();

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHardwareName();

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetWindowsVolumeSN();

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetWindowsUserName();

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetWindowsInfo();

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetInstalledISLList();

        [DllImport("NetCalc.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetNetCalcErrorLog();

        /// <summary>
        /// Only Action is filled, with IS_SERVER_ACTIVE written as the decimal string "7"; the
        /// response pointer is not read, so the result depends only on whether the native call
        /// returns NETCALC_ERROR_SUCCESS.
        /// </summary>
        public static bool IsServerActive()
        {
            string serializedString = JsonConvert.SerializeObject(
                new JsonRequest
                {
                    Action = Convert.ToString(Convert.ToInt32(CallType.IS_SERVER_ACTIVE)),
                }
                , Formatting.Indented);

            var dataObject = new NetCalcString();

            dataObject.m_value = serializedString;
            dataObject.m_terminator = '\0';

            // StructureToPtr copies the struct into the unmanaged block, and the LPWStr
            // marshalling turns m_value into a pointer to a native UTF-16 copy of the JSON, so the
            // library receives a struct holding a string pointer.
            IntPtr ptrJsonRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NetCalcString)));
            Marshal.StructureToPtr(dataObject, ptrJsonRequest, false);

            IntPtr ptrJsonResponse = IntPtr.Zero;

            bool active = ExecuteRequestNetCalc(ptrJsonRequest, ref ptrJsonResponse) == NetCalc.NETCALC_ERROR_SUCCESS;

            Logger.Log(string.Format("Is server active: {0}", active));

            return active;
        }

        /// <summary>
        /// Members are sent to the server as their number in decimal text through
        /// JsonRequest.Action, e.g. LOCK goes out as "1", so renumbering a member changes what the
        /// server receives.
        /// </summary>
        public enum CallType
        {
            UNLOCK = 0,
            LOCK = 1,
            INFO = 2,
            STORE_ACTIVATION = 3,
            STORE_DEACTIVATION = 4,
            SILENT_UNLOCK = 5,
            SILENT_LOCK = 6,
            IS_SERVER_ACTIVE = 7,

            // for testing purposes
            SYSTEM_TESTING = 500,
        }

        /// <summary>
        /// Marshalled as a pointer to a null-terminated UTF-16 string followed by a char, the
        /// layout used for both requests and responses of the native calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct NetCalcString
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_value;
            public char m_terminator;
        }

        /// <summary>
        /// Machine identifiers filled by GetClientData; m_clientId is not set there and stays 0
        /// unless the caller assigns it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct NetCalcClientData
        {
            public int m_clientId;
            public NetCalcString m_hardwareUUID;
            public NetCalcString m_hardwareName;
            public NetCalcString m_diskSN;
            public NetCalcString m_windowsUserName;
            public NetCalcString m_windowsInfo;

            public override string ToString()
            {
                return string.Format("[clientId={0}, hardwareUUID={1}, hardwareName={2}, diskSN={3}, windowsUserName={4}, windowsInfo={5}]",
                    m_clientId, m_hardwareUUID.m_value, m_hardwareName.m_value, m_diskSN.m_value, m_windowsUserName.m_value, m_windowsInfo.m_value);
            }
        }

        /// <summary>
        /// Returns the raw native result code. Output parameters change only when a LOCK, UNLOCK or
        /// INFO call succeeds: jsonResponse is replaced, generalResponse gets Code and Message, and
        /// responseArray gets one CodeMessagePair per entry of programIdArray. responseArray and
        /// the server's answers list must each hold at least programIdArray.Length entries, in the
        /// same order, or the indexing throws.
        /// </summary>
        public static int CallNetCalc(NetCalcClientData clientData, int trialInfo, bool forOfflineLicense, CodeMessagePair generalResponse, int[] programIdArray, CodeMessagePair[] responseArray, CallType callType, ref JsonResponse jsonResponse)
        {
            // NetCalc call ret value
            int ret;

            // NetCalc error/log message
            string logMessage = String.Empty;

            // Product ids are sent as strings, e.g. {12, 7} becomes ["12", "7"].
            string[] programIdStringArray = new string[programIdArray.Length];
            for (int i = 0; i < programIdArray.Length; i++)
            {
                programIdStringArray[i] = Convert.ToString(programIdArray[i]);
            }

            // LicenseMode is "-" for INFO calls whatever forOfflineLicense says, otherwise
            // "offline" or "online"; Date comes from the local clock in yyyy-MM-dd form.
            string serializedString = JsonConvert.SerializeObject(
                new JsonRequest
                {
                    NlmVersion = AppUtility.AppVersion.ToString(4),
                    Action = Convert.ToString(Convert.ToInt32(callType)),
                    ApiVersion = "4",
                    ClientID = Convert.ToString(clientData.m_clientId),
                    Date = DateTime.Now.ToString("yyyy-MM-dd"),
                    DiskSerialNumber = clientData.m_diskSN.m_value,
                    HardwareName = clientData.m_hardwareName.m_value,
                    HardwareUUID = clientData.m_hardwareUUID.m_value,
                    WindowsVersion = clientData.m_windowsInfo.m_value,
                    ProductsNumbers = programIdStringArray,
                    TrialInfo = Convert.ToString(trialInfo),
                    LicenseMode = callType == CallType.INFO ? "-" : forOfflineLicense ? "offline" : "online",
                    WindowsUserName = clientData.m_windowsUserName.m_value,
                }
                , Formatting.Indented);

            Logger.Log("\nCall type: " + callType.ToString());

            // The request and the result are logged between region markers; the result text builds
            // up in logMessage and is written once, just before the end marker.
            Logger.Log(Logger.BeginRegion);
            Logger.Log("Json request:\n" + serializedString);

            var dataObject = new NetCalcString();

            dataObject.m_value = serializedString;
            dataObject.m_terminator = '\0';

            IntPtr ptrJsonRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NetCalcString)));
            Marshal.StructureToPtr(dataObject, ptrJsonRequest, false);



            IntPtr ptrJsonResponse = IntPtr.Zero;

            ret = ExecuteRequestNetCalcBridge(ptrJsonRequest, ref ptrJsonResponse);

            logMessage += string.Format("\nNetCalc result: {0}", ret);

            // Other call types still run through the native call, but their response pointer is
            // not read here and the output parameters stay as passed.
            if (callType == CallType.LOCK || callType == CallType.UNLOCK || callType == CallType.INFO)
            {
                if (ret == NETCALC_ERROR_SUCCESS)
                {
                    NetCalcString responseObject = (NetCalcString)Marshal.PtrToStructure(ptrJsonResponse, typeof(NetCalcString));

                    var serializedResponse = responseObject.m_value;

                    // The response text is parsed twice, once here only to indent it for the log
                    // and again below into the typed object; text that is not valid JSON makes
                    // JToken.Parse throw.
                    logMessage += string.Format("\nJson response:\n{0}", JToken.Parse(serializedResponse).ToString(Formatting.Indented));

                    // The release comes after m_value has been copied into a managed string, so
                    // the deserialization below does not touch the native buffer.
                    NetCalc.ReleaseNetCalcString(ptrJsonResponse);

                    jsonResponse = JsonConvert.DeserializeObject<JsonResponse>(serializedResponse);

                    generalResponse.Code = jsonResponse.code;
                    generalResponse.Message = jsonResponse.message;

                    for (int i = 0; i < programIdArray.Length; i++)
                    {
                        responseArray[i] = new CodeMessagePair(jsonResponse.answers[i].code, jsonResponse.answers[i].message);
                    }
                }
            }

            Logger.Log(logMessage);
            Logger.Log(Logger.EndRegion);

            return ret;
        }

        /// <summary>
        /// All five getters follow the same read, copy, release pattern; releasing before the next
        /// call lets ptrResponse be reused.
        /// </summary>
        public static NetCalcClientData GetClientData()
        {
            NetCalcClientData clientData = new NetCalcClientData();

            // HardwareUUID
            IntPtr ptrResponse = GetHardwareUUID();
            clientData.m_hardwareUUID = (NetCalcString)Marshal.PtrToStructure(ptrResponse, typeof(NetCalcString));
            NetCalc.ReleaseNetCalcString(ptrResponse);

            // HardwareName
            ptrResponse = GetHardwareName();
            clientData.m_hardwareName = (NetCalcString)Marshal.PtrToStructure(ptrResponse, typeof(NetCalcString));
            NetCalc.ReleaseNetCalcString(ptrResponse);

            // WindowsVolumeSN
            ptrResponse = GetWindowsVolumeSN();
            clientData.m_diskSN = (NetCalcString)Marshal.PtrToStructure(ptrResponse, typeof(NetCalcString));
            NetCalc.ReleaseNetCalcString(ptrResponse);

            // WindowsUserName
            ptrResponse = GetWindowsUserName();
            clientData.m_windowsUserName = (NetCalcString)Marshal.PtrToStructure(ptrResponse, typeof(NetCalcString));
            NetCalc.ReleaseNetCalcString(ptrResponse);

            // WindowsInfo
            ptrResponse = GetWindowsInfo();
            clientData.m_windowsInfo = (NetCalcString)Marshal.PtrToStructure(ptrResponse, typeof(NetCalcString));
            NetCalc.ReleaseNetCalcString(ptrResponse);

            return clientData;
        }
        /// <summary>
        /// Pass-through to the native call; CallNetCalc sends its request through here rather than
        /// calling the extern directly.
        /// </summary>
        public static int ExecuteRequestNetCalcBridge(IntPtr pRequest, ref IntPtr pResponse)
        {
            return ExecuteRequestNetCalc(pRequest, ref pResponse);
        }
    }
}
