using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Entities;

namespace BrariTia.NdtAssistant.Devices.Domain.Contract
{
    /// <summary>
    /// Gives access to the stored detector array presets.
    /// </summary>
    public interface IDetectorArrayProvider
    {
        Task<DBDetectorArray> GetDetectorArrayAsync(Guid id);

        Task<IReadOnlyList<DBDetectorArray>> GetDetectorArraysAsync();
    }
}
