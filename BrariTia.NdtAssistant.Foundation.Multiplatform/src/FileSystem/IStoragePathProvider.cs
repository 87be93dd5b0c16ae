/*
 * Contract of three methods, each returning a storage location path as a string.
 */
namespace BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem
{
    public interface IStoragePathProvider
    {
        string GetUserStoragePath();

        string GetLibraryPath();

        string GetCachePath();
    }
}
