/*
 * Shared string constants for license states, lock actions, license modes and a timestamp format;
 * the mode texts equal the LicenseMode values that NetCalc.CallNetCalc writes.
 */
namespace JalvaLin
{
    public class Strings
    {
        public const string VALID = "Valid";
        public const string TRIAL = "Trial";
        public const string DEMO = "Demo";
        public const string LOCK = "Lock";
        public const string UNLOCK = "Unlock";
        public const string LICENSE_MODE_ONLINE = "online";
        public const string LICENSE_MODE_OFFLINE = "offline";
        public const string LICENSE_MODE_UNDEFINED = "-";
        public const string TIME_STAMP_FORMAT = "dd.MM.yyyy HH:mm:ss";
    }
}
