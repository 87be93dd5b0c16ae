using System;

namespace BrariTia.NdtAssistant.Entities
{
    /// <summary>
    /// Defines the basic structure of a database model.
    /// </summary>
    public interface IDatabaseModel : IIdentifiable
    {
        /// <summary>
        /// Creation date of the entry.
        /// </summary>
        DateTime CreatedOn { get; set; }

        /// <summary>
        /// Action for the database entry.
        /// </summary>
        DatabaseAction Action { get; set; }

        /// <summary>
        /// Change date of the entry.
        /// </summary>
        DateTime ChangedOn { get; set; }
    }
}
