/*
 * A plain property bag for the server request, with no logic; the caller fills each value before
 * it is serialized.
 */
using System;

namespace JalvaLin
{
    /// <summary>
    /// Request that NetCalc sends to the network licence server, serialized with Newtonsoft.Json.
    /// </summary>
    public class JsonRequest
    {
        public String NlmVersion { get; set; }
        public String Action { get; set; }
        public String ApiVersion { get; set; }
        public String ClientID { get; set; }
        public String Date { get; set; }
        public String DiskSerialNumber { get; set; }
        public String HardwareName { get; set; }
        public String HardwareUUID { get; set; }
        public String WindowsVersion { get; set; }
        /// <summary>
        /// Holds one entry for each requested program, and JsonResponse.answers comes back in this
        /// order.
        /// </summary>
        public String[] ProductsNumbers { get; set; }
        public String TrialInfo { get; set; }
        public String LicenseMode { get; set; }
        public String WindowsUserName { get; set; }
    }
}
