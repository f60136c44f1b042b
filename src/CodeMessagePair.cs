/*
 * Holds one code and message returned by the server, either the overall answer or a single
 * program's; a new instance has code 0 and an empty message.
 */
using System;

namespace JalvaLin
{
    public class CodeMessagePair
    {
        public CodeMessagePair()
        {
            this.Code = 0;
            this.Message = String.Empty;
        }
        public CodeMessagePair(Int32 c, String m)
        {
            this.Code = c;
            this.Message = m;
        }
        public Int32 Code { get; set;}
        public String Message { get; set; }
        public override String ToString()
        {
            return String.Format("{0}; {1}", Code, Message);
        }
    }
}
