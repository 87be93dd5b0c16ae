/*
 * A value type holding memory figures: physical and available memory can be read and written,
 * while used memory and the low-memory flag can only be set.
 */
namespace BrariTia.NdtAssistant.Foundation.Multiplatform.System
{
    public struct MemoryInfo
    {
        private int usedMemory;
        private bool isMemoryLow;

        public int PhysicalMemory { get; set; }
        public int AvailableMemory { get; set; }
        public int UsedMemory { set { usedMemory = value; } }
        public bool IsMemoryLow { set { isMemoryLow = value; } }
    }
}
