/*
 * Lists the kinds of binding event that a Spread MVC control can raise, starting with an empty
 * value.
 */
namespace FarPoint.Mvc.Spread
{
  /// <summary>
  /// Members take implicit values in declaration order. Inserting or reordering members shifts the
  /// numbers of those after it, which matters wherever the values are stored or compared as
  /// integers.
  /// </summary>
  internal enum SpreadBindingEvent
  {
    /// <summary>
    /// None is 0, so it is the default value of any unassigned field of this type.
    /// </summary>
    None,
    Init,
    Load,
    ActiveRowChanged,
    ActiveSheetChanged,
    Aggregate,
    AutoFilteredColumn,
    AutoFilteringColumn,
    ButtonCommand,
    CancelCommand,
    CellClick,
    ChildViewCreated,
    ColumnHeaderClick,
    CreateButton,
    DeleteCommand,
    EditCommand,
    ErrorCommand,
    FetchGroupText,
    Grouped,
    Grouping,
    InsertCommand,
    InsertRowCommand,
    DeleteRowCommand,
    HideRowCommand,
    UnhideRowCommand,
    InsertColumnCommand,
    DeleteColumnCommand,
    HideColumnCommand,
    UnhideColumnCommand,
    PrintAbort,
    PrintBackground,
    PrintExternalImage,
    PrintExternalImageEnd,
    PrintPDF,
    PrintSheet,
    RowHeaderClick,
    SaveOrLoadSheetState,
    SortColumnCommand,
    TopRowChanged,
    Ungrouped,
    Unload,
    UpdateCommand,
    MenuItemClicked,
    TouchStripItemClicked,
    PreRender
  }
}
