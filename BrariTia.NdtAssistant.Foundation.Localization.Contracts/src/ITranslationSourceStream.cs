using System;
using System.Collections.Generic;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    /// <summary>
    /// Read one key/text pair per call, only while Available returns true.
    /// </summary>
    public interface ITranslationSourceStream : IDisposable
    {
        bool Available();

        KeyValuePair<string, string> Read();
    }
}
