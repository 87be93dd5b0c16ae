using System;

namespace BrariTia.NdtAssistant.Entities
{
    /// <summary>
    /// Defines an identifiable object that has a unique ID.
    /// </summary>
    public interface IIdentifiable
    {
        /// <summary>
        /// Gets the unique ID of the object.
        /// </summary>
        Guid Id { get; }
    }
}
