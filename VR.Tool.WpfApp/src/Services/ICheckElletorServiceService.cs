/*
 * Runs an asynchronous check of the service; no result is returned.
 */
using VR.Tool.WpfApp.Models;
using System.Threading.Tasks;

namespace VR.Tool.WpfApp.Services;

public interface ICheckElletorServiceService
{
    Task CheckAsync();
}
