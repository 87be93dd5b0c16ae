using System;

namespace BrariTia.NdtAssistant.Foundation.Annotations
{
    /// <summary>
    /// Marks a value that must not be null; it has no behaviour.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Field | AttributeTargets.Delegate | AttributeTargets.ReturnValue)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
