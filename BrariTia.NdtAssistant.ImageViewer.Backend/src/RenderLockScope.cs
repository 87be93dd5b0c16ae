/*
 * Disposable handle that exits the monitor on the given object when disposed, but only if it was
 * created as locked.
 */
using System;
using System.Threading;

namespace BrariTia.NdtAssistant.ImageViewer.Backend
{
    public struct RenderLockScope : IDisposable
    {
        private readonly object _lockObject;
        public bool IsLocked { get; private set; }

        /// <summary>
        /// A caller passing true must already hold the monitor, as RenderLock does.
        /// </summary>
        public RenderLockScope(object lockObject, bool isLocked)
        {
            _lockObject = lockObject;
            IsLocked = isLocked;
        }

        public void Dispose()
        {
            if (IsLocked) Monitor.Exit(_lockObject);
        }
    }
}
