/*
 * Hands out a scope that holds a monitor lock on a private object until that scope is disposed.
 */
using System.Threading;

namespace BrariTia.NdtAssistant.ImageViewer.Backend
{
    public class RenderLock
    {
        private readonly object _lock = new object();

        public RenderLockScope AcquireBlocking()
        {
            Monitor.Enter(_lock);
            return new RenderLockScope(_lock, true);
        }
    }
}
