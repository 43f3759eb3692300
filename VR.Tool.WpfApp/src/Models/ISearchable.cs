namespace VR.Tool.WpfApp.Models;

/// <summary>
/// Marks items whose ToString text the search matches when they fill a combo box.
/// </summary>
public interface ISearchable
{
}
