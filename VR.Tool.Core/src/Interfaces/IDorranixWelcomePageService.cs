/*
 * Settable welcome page flag with a WelcomePageShown event.
 */
namespace VR.Tool.Core.Interfaces;

public interface IDorranixWelcomePageService
{
    bool IsWelcomePageShown { get; set; }
    event EventHandler WelcomePageShown;
}
