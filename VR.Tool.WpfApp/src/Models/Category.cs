/*
 * Nestable category node: Subcategories holds child Category objects, forming a tree where each
 * node has a caption, an enabled flag and info text.
 */
using System.Collections.ObjectModel;

namespace VR.Tool.WpfApp.Models
{
    public class Category
    {
        public ObservableCollection<Category> Subcategories { get; set; }

        public string Caption { get; set; }

        public bool Enabled { get; set; }

        public string InfoCaption { get; set; }
    }
}
