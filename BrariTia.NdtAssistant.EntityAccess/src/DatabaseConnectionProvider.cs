/*
 * Holds one SQLite async connection that Connect opens from a path and DBContext hands out,
 * storing DateTime values as ticks. Connect must run before DBContext is read, and after
 * DisposeAsync both refuse further use.
 */
using SQLite;
using System;
using System.Threading.Tasks;
using static BrariTia.NdtAssistant.Foundation.Verify;

namespace BrariTia.NdtAssistant.EntityAccess
{
    public class DatabaseConnectionProvider : IAsyncDisposable
    {
        private SQLiteAsyncConnection _dbContext;
        private bool _disposed;

        public void Connect(string databasePath)
        {
            Assert<ObjectDisposedException>(!_disposed, "Connection has been disposed.");
            _dbContext = new SQLiteAsyncConnection(databasePath, storeDateTimeAsTicks: true);
        }

        public SQLiteAsyncConnection DBContext
        {
            get
            {
                Assert(_dbContext != null, "Database connection is not ready.");
                Assert<ObjectDisposedException>(!_disposed, "Connection has been disposed.");
                return _dbContext;
            }
        }

        public async ValueTask DisposeAsync()
        {
            // The flag is set before closing, so calls made while the close is still pending are
            // refused too.
            _disposed = true;
            await _dbContext.CloseAsync();
        }
    }
}
