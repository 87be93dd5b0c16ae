/*
 * Prepares the database schema through OnConnectAsync, which creates the detector array, cached
 * thumbnail, directory and image file tables in that order. Right after its table exists, the
 * detector array table is seeded with built-in presets, but only when it holds no rows. Each
 * preset gets metadata before a single transactional insert, and the row count afterwards is
 * checked against the preset count.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.Entities.ImageLibrary;
using static BrariTia.NdtAssistant.Foundation.Verify;

namespace BrariTia.NdtAssistant.EntityAccess
{
    public interface ITableRegistry
    {
        Task OnConnectAsync(SQLiteAsyncConnection dbContext);
    }

    public class NdtAssistantTableRegisty : ITableRegistry
    {
        public async Task OnConnectAsync(SQLiteAsyncConnection dbContext)
        {
            await dbContext.CreateTableAsync<DBDetectorArray>();
            // Seeding must follow CreateTableAsync for DBDetectorArray, because it counts and
            // inserts rows in that table.
            await CreateDefaultDetectorArrays(dbContext);

            await dbContext.CreateTableAsync<DBCachedThumbnail>();

            await dbContext.CreateTableAsync<DBDirectory>();
            await dbContext.CreateTableAsync<DBImageFile>();
        }

        private async Task CreateDefaultDetectorArrays(SQLiteAsyncConnection dbContext)
        {
            // Only an empty table is seeded, so rows already present are left alone and a table
            // with even one row gets no presets.
            if (await dbContext.Table<DBDetectorArray>().CountAsync() == 0)
            {
                var entities = CreateDefaultDetectorArrays();
                foreach (DBDetectorArray entity in entities)
                {
                    // Metadata is applied before insertion so each stored row already carries its
                    // Id, timestamps and action.
                    entity.ApplyMetadata();
                }

                // Running the inserts in one transaction keeps the seed all-or-nothing if an
                // insert fails.
                await dbContext.InsertAllAsync(entities, runInTransaction: true);
                // Counting again confirms that every preset was stored. With the nine presets
                // below and a table that was empty, count and expected are both 9.
                int count = await dbContext.Table<DBDetectorArray>().CountAsync();
                int expected = entities.Count;
                Assert(count == expected, $"Inserted entry count should be {expected}, but was {count}.");
            }
        }

        /// <summary>
        /// Builds a new list on each call, so changing the returned entities does not affect later
        /// calls or the seed.
        /// </summary>
        public IReadOnlyList<DBDetectorArray> CreateDefaultDetectorArrays() =>
            new List<DBDetectorArray>()
            {
                new DBDetectorArray()
                {
                    // Pitch is in micrometres and pixel counts are per axis, so this square array
                    // spans 1024 × 127 µm, about 130 mm per side.
                    Name = "1313DTX",
                    PixelPitchInMicroMeters = 127,
                    HorizontalPixelCount = 1024,
                    VerticalPixelCount = 1024
                },
                new DBDetectorArray()
                {
                    Name = "1515DTX",
                    PixelPitchInMicroMeters = 127,
                    HorizontalPixelCount = 1152,
                    VerticalPixelCount = 1152
                },
                new DBDetectorArray()
                {
                    Name = "2520DX/E+/V",
                    PixelPitchInMicroMeters = 127,
                    HorizontalPixelCount = 1536,    
                    VerticalPixelCount = 1920
                },
                new DBDetectorArray()
                {
                    Name = "2530HE",
                    PixelPitchInMicroMeters = 139,
                    HorizontalPixelCount = 1792,
                    VerticalPixelCount = 2176
                },
                new DBDetectorArray()
                {
                    Name = "4343DX/HE",
                    PixelPitchInMicroMeters = 139,
                    HorizontalPixelCount = 3072,
                    VerticalPixelCount = 3072
                },
                new DBDetectorArray()
                {
                    Name = "XRD0822",
                    PixelPitchInMicroMeters = 200,
                    HorizontalPixelCount = 1024,
                    VerticalPixelCount = 1024
                },
                new DBDetectorArray()
                {
                    Name = "XRD1611",
                    PixelPitchInMicroMeters = 100,
                    HorizontalPixelCount = 4096,
                    VerticalPixelCount = 4096
                },
                new DBDetectorArray()
                {
                    Name = "XRD1621",
                    PixelPitchInMicroMeters = 200,
                    HorizontalPixelCount = 2048,
                    VerticalPixelCount = 2048
                },
                 new DBDetectorArray()
                {
                    Name = "Dexela 1512",
                    PixelPitchInMicroMeters = 75,
                    HorizontalPixelCount = 1944,
                    VerticalPixelCount = 1536,
                }
            };
    }
}
