using System;

namespace ShareIxneren.Errors
{
    /// <summary>
    /// Carries the location of the XML that failed, next to the usual message and inner exception.
    /// </summary>
    public class ExceptionInvalidXML:Exception
    {

        public string File
        {
            get;
            set;
        }
        // Summary:
        //     Initializes a new instance of the System.Exception class.
        public ExceptionInvalidXML(string uri)
            : base()
        {
            File = uri;
        }
        // Summary:
        //     Initializes a new instance of the System.Exception class with a specified error
        //     message.
        // Parameters:
        //   message:
        //     The message that describes the error.
        public ExceptionInvalidXML(string message, string uri) : base(message)
        {
            File = uri;
        }
        // Summary:
        //     Initializes a new instance of the System.Exception class with a specified error
        //     message and a reference to the inner exception that is the cause of this exception.
        // Parameters:
        //   message:
        //     The error message that explains the reason for the exception.
        //   innerException:
        //     The exception that is the cause of the current exception. If the innerException
        //     parameter is not null, the current exception is raised in a catch block that
        //     handles the inner exception.
        public ExceptionInvalidXML(string message, Exception innerException, string uri) : base(message, innerException)
        {
            File = uri;
        }

    }
}
