/*
 * An ApplicationException subclass that only passes its message to the base.
 */
using System;


namespace Ixtador.Tools
{
    public class CSVReaderException : System.ApplicationException
    {
        public CSVReaderException(string message)
            : base(message)
        {
        }
        
    }
}
