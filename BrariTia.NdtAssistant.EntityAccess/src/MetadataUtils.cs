using System;
using BrariTia.NdtAssistant.Entities;

namespace BrariTia.NdtAssistant.EntityAccess
{
    public static class MetadataUtils
    {
        /// <summary>
        /// An empty Id marks a new record. It gets a fresh Id, CreatedOn and Action Insert, while
        /// any other record gets Action Modify.
        /// </summary>
        public static void ApplyMetadata(this DatabaseModel databaseModel)
        {
            bool creating = databaseModel.Id == Guid.Empty;
            // New records get CreatedOn and ChangedOn from the same read, so the two match
            // exactly.
            DateTime changedOn = DateTime.UtcNow;
            databaseModel.ChangedOn = changedOn;

            if (creating)
            {
                databaseModel.Action = Entities.DatabaseAction.Insert;

                databaseModel.Id = Guid.NewGuid();
                databaseModel.CreatedOn = changedOn;
            }
            else
            {
                databaseModel.Action = Entities.DatabaseAction.Modify;
            }
        }
    }
}
