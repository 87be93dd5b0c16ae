using System;

namespace BrariTia.NdtAssistant.Foundation.Localization
{
    /// <summary>
    /// This exception is thrown when the TranslationManager is unable to provide a translation.
    /// </summary>
    public class TranslationNotAvailableException : Exception
    {
        /// <inheritdoc />
        public TranslationNotAvailableException()
        {
        }

        /// <inheritdoc />
        public TranslationNotAvailableException(string message) : base(message)
        {
        }

        /// <inheritdoc />
        public TranslationNotAvailableException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
