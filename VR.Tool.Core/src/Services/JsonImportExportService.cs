/*
 * Writes any value to a file as JSON text with the default System.Text.Json options, and reads it
 * back into the requested type.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using VR.Tool.Core.Interfaces;

namespace VR.Tool.Core.Services;

public class JsonImportExportService : IImportExportService
{
	public async Task ExportAsync<T>(string path, T data)
	{
		var directory = Path.GetDirectoryName(path);
		// A bare file name has an empty directory part, so the directory step is skipped and the
		// file is written relative to the current directory.
		if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
		{
			Directory.CreateDirectory(directory);
		}
		var text = JsonSerializer.Serialize<T>(data);
		await File.WriteAllTextAsync(path, text);
	}
		
	public async Task<T> ImportAsync<T>(string path)
	{
		// A missing file and content that deserializes to null, such as the literal "null", both
		// raise a plain Exception that has no message.
		if (!File.Exists(path))
		{
			throw new Exception();
		}
		var text = await File.ReadAllTextAsync(path);
		T result = default;
		result = JsonSerializer.Deserialize<T>(text);
		if (result is null)
		{
			throw new Exception();
		}
		return result;
	}
}
