namespace Selvelix.WPF.Utils.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Lookup for DataGrid values of comboboxes and textboxes for each row.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.DataGridBoundColumn" />
    public class DataGridContentBoundColumn : DataGridBoundColumn
    {
        /// <summary>
        /// Gets or sets the name of the template.
        /// </summary>
        /// <value>
        /// The name of the template.
        /// </value>
        public string TemplateName { get; set; }

        /// <summary>
        /// When overridden in a derived class, <see cref="M:System.Windows.Controls.DataGridColumn.GenerateElement(System.Windows.Controls.DataGridCell,System.Object)"/> generates a template element for displaying a cell in <see cref="F:System.Windows.Controls.DataGridBoundColumn.IsReadOnly"/> mode, bound to the source defined in the <see cref="P:System.Windows.Controls.DataGridBoundColumn.Binding"/> property.
        /// </summary>
        /// <param name="cell">The cell object to generate the element for.</param>
        /// <param name="dataItem">The data item bound to the row that contains the cell.</param>
        /// <returns>
        /// When overridden in a derived class, the template element that is generated.
        /// </returns>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The column's Binding must be a Binding, or the cast throws. Only its path is copied,
            // so converter, mode and other settings are dropped. The source is set to the row item
            // instead of relying on the inherited DataContext.
            var valueBinding = new Binding(((Binding)Binding).Path.Path)
            {
                Source = dataItem
            };

            // FindResource searches up from the cell and throws when TemplateName is not found.
            // The cast throws when the resource is not a DataTemplate.
            var contentControl = new ContentControl()
            {
                ContentTemplate = (DataTemplate)cell.FindResource(TemplateName)
            };

            // The content is the bound value, so the template's DataContext is that value, not the
            // row item.
            contentControl.SetBinding(ContentControl.ContentProperty, valueBinding);

            return contentControl;
        }

        /// <summary>
        /// When overridden in a derived class, <see cref="M:System.Windows.Controls.DataGridColumn.GenerateEditingElement(System.Windows.Controls.DataGridCell,System.Object)"/> generates a template element for displaying a cell in <see cref="F:System.Windows.Controls.DataGridBoundColumn.IsReadOnly"/> mode, bound to the source defined in the <see cref="P:System.Windows.Controls.DataGridBoundColumn.Binding"/> property.
        /// </summary>
        /// <param name="cell">The cell object to generate the element for.</param>
        /// <param name="dataItem">The data item bound to the row that contains the cell.</param>
        /// <returns>
        /// When overridden in a derived class, the template element that is generated.
        /// </returns>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // Editing shows the same templated element, so any editing behaviour must come from
            // the template itself.
            return GenerateElement(cell, dataItem);
        }
    }
}
