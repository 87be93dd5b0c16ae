using SQLite;
using System;

namespace BrariTia.NdtAssistant.Entities
{
    /// <summary>
    /// Defines the basic model for database entries.
    /// </summary>
    public abstract class DatabaseModel : IDatabaseModel
    {
        /// <summary>
        /// Gets a globally unset Id.
        /// </summary>
        public static Guid UnsetId => Guid.Empty;

        /// <inheritdoc/>
        [PrimaryKey, Unique]
        public Guid Id { get; set; }

        /// <inheritdoc/>
        public DateTime CreatedOn { get; set; }

        /// <inheritdoc/>
        public DatabaseAction Action { get; set; }

        /// <inheritdoc/>
        public DateTime ChangedOn { get; set; }
    }
}
