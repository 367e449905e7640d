/*
 * Application exception that carries an ExceptionTypeEnum category and an optional integer
 * identifier alongside the standard message. The constructor used chooses the category: a message
 * alone gives General, a message with an inner exception gives SystemException, and the others
 * take the category as an argument.
 */
using System;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Utilities
{
    public class UtopiaException : Exception
    {
        public ExceptionTypeEnum ExceptionType { get; private set; }
        public int? ExceptionIdentifier { get; private set; }

        public UtopiaException(string message)
            : base(message)
        {
            ExceptionType = ExceptionTypeEnum.General;
        }

        public UtopiaException(string message, Exception innerException)
            : base(message, innerException)
        {
            ExceptionType = ExceptionTypeEnum.SystemException;
        }

        /// <summary>
        /// No message is passed to the base, so Message falls back to the default text supplied by
        /// Exception.
        /// </summary>
        public UtopiaException(ExceptionTypeEnum exceptionType)
        {
            ExceptionType = exceptionType;
        }

        public UtopiaException(ExceptionTypeEnum exceptionType, string message)
            : base(message)
        {
            ExceptionType = exceptionType;
        }

        public UtopiaException(ExceptionTypeEnum exceptionType, int? exceptionIdentifier, string message)
            : base(message)
        {
            ExceptionType = exceptionType;
            ExceptionIdentifier = exceptionIdentifier;
        }
    }
}
