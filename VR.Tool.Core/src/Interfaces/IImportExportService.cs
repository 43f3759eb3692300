/*
 * Exports data of any type T to a path and imports it back.
 */
namespace VR.Tool.Core.Interfaces;

public interface IImportExportService
{
    Task ExportAsync<T>(string path, T data);
    Task<T> ImportAsync<T>(string path);
}
