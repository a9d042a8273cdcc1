using System;

namespace AppcationExceptions
{
    /// <summary>
    /// An error of the program's own, told apart by ErrorCode.
    /// </summary>
    public class CommonException : Exception
    {
        public int ErrorCode { get; set; }
    }
}
