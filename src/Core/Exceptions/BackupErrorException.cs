using System;

namespace Konverter.Core.Exceptions
{
    /// <summary>
    /// The backup of the company folder could not be made.
    /// </summary>
    public class BackupErrorException : Exception
    {
        public BackupErrorException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
