/*
 * Gives read-only access to detector array records stored in SQLite, exposed through
 * IDetectorArrayProvider.
 */
using BrariTia.NdtAssistant.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using SQLite;

namespace NdtAssistant.Repositories;

public class DetectorArrayRepository : IDetectorArrayProvider
{
    private readonly DatabaseConnectionProvider _dbConnection;

    public DetectorArrayRepository(DatabaseConnectionProvider dbConnection)
    {
        _dbConnection = dbConnection;
    }

    public async Task<DBDetectorArray> GetDetectorArrayAsync(Guid id)
    {
        // FindAsync looks up by primary key and yields null when no row has this id.
        return await _dbConnection.DBContext.FindAsync<DBDetectorArray>(id);
    }

    public async Task<IReadOnlyList<DBDetectorArray>> GetDetectorArraysAsync()
    {
        // Returns every row, unfiltered and in no set order.
        return await _dbConnection.DBContext.Table<DBDetectorArray>().ToListAsync();
    }
}
