using System;

namespace JalvaLin
{
    /// <summary>
    /// Server answer: the general code and message, and one answer for each requested program in
    /// request order.
    /// </summary>
    public class JsonResponse
    {
        public Int32 code { get; set; }
        public String message { get; set; }
        public SingleResponse[] answers { get; set; }
    }
}
