using UnityEngine;


namespace Belsavel.UI
{
    /// <summary>
    /// A <c>DataSource</c> for populating the information required by <c>TableView</c>.
    /// </summary>
    public interface ITableViewDataSource
    {
        /// <summary>
        /// Returns the number of cells to display.
        /// </summary>
        /// <returns></returns>
        int GetNumberOfCellsForTableView(TableViewBase tableView);


        /// <summary>
        /// Returns the size of the cell at the given zero-based index.
        /// </summary>
        /// <param name="tableView"><c>TableView</c> in context.</param>
        /// <param name="index">Zero-based index of the cell.</param>
        /// <returns></returns>
        Vector2 GetSizeForCellInTableView(TableViewBase tableView, int index);

        /// <summary>
        /// Returns the cell at the given zero-based index.
        /// </summary>
        /// <param name="tableView"><c>TableView</c> in context.</param>
        /// <param name="index">Zero-based index of the cell.</param>
        /// <returns></returns>
        GameObject GetCellForIndexInTableView(TableViewBase tableView, int index);
    }
}
