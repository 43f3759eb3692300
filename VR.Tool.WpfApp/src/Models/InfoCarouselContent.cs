/*
 * Image path, title and optional redirect for one entry in an info carousel.
 */
namespace VR.Tool.WpfApp.Models
{
    public class InfoCarouselContent
    {
        public string ImageSource { get; set; } = null!;
        public string Title { get; set; } = null!;
        public string? Redirect { get; set; } = null!;
    }
}
