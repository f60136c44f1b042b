using System;

namespace JalvaLin
{
    /// <summary>
    /// Server answer for one program; the text fields are "label - value;" lists that
    /// DetailedMessageForm splits.
    /// </summary>
    public class SingleResponse
    {
        public Int32 code { get; set; }
        public String message { get; set; }
        public String ThisComputer { get; set; }
        public String Program { get; set; }
        public String LicensesBeforeLaunch { get; set; }
        public String[] ComputersWithALicense { get; set; }
    }
}
