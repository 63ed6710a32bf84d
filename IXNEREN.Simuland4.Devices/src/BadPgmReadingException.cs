/*
 * An exception that carries a program text string in its public PgmText field.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class BadPgmReadingException : System.Exception
    {
        public String PgmText = "";
    }
}
