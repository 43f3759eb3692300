/*
 * Creates a diagnostic dump asynchronously and returns its saved file path; also exposes a
 * documents folder.
 */
namespace VR.Tool.WpfApp.Interfaces;

public interface IDiagnosticDumpCreator
{
	string DocumentsFolder { get; }

	Task<string> CreateAndGetSaveFilePathAsync(CancellationToken cancellationToken);
}
