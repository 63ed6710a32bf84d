/*
 * Exception for parse failures that can also carry the line number, which is set after
 * construction.
 */
using System;

namespace IXNEREN.Projects
{
    public class InvalidParseException : System.Exception
    {
        public InvalidParseException() : base()
        {
        }
        public InvalidParseException(string message) : base(message)
        {
        }
        
        public int LineNumber { get; set; }
    }
}
