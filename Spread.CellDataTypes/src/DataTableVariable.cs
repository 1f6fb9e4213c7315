/*
 * Exposes a DataTable to spreadsheet formulas as an external variable. When the calc engine
 * evaluates it, the result is either a rich value or a plain two-dimensional array. Assigning
 * Table moves the DataTable event subscriptions to the new table. Those handlers call Dirty
 * whenever rows, columns or the whole table change, so formulas that use the variable can be
 * evaluated again. Dispose removes the subscriptions.
 */
using GrapeCity.Spreadsheet;
using GrapeCity.CalcEngine;
using System;
using System.Data;

namespace Spread.CellDataTypes
{
    public class DataTableVariable : ExternalVariable, IDisposable
    {
        DataTable _table;
        bool _disposed;
        /// <summary>
        /// Chooses the EvaluateCore branch: true writes rows and columns as an array, false builds
        /// a rich value.
        /// </summary>
        bool _asArray;
        bool _showHeaders;
        /// <summary>
        /// Used only in the rich value branch, where it is passed to
        /// BuiltInRichValue.FromDataTable.
        /// </summary>
        string _defaultColumnName;

        public DataTableVariable(DataTable table, bool asArray, string defaultColumnName = null, bool showHeaders = false)
        {
            // Assigned through the property rather than the field, so the event handlers are
            // attached from the start.
            this.Table = table;
             _asArray = asArray;
            _defaultColumnName = defaultColumnName;
            _showHeaders = showHeaders;
        }

        public DataTable Table
        {
            get { return _table; }
            set
            {
                // Skipping the same instance keeps handlers from being attached twice. Detaching
                // before the swap leaves no handler on a replaced table. Null is allowed on either
                // side because both helpers check for it.
                if (_table != value)
                {
                    this.DetachEvents();
                    _table = value;
                    this.AttachEvents();
                }
            }
        }

        void OnRowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Also handles RowDeleted. Nothing and Commit (Commit is raised by AcceptChanges)
            // leave row values unchanged, so they return without calling Dirty.
            var action = e.Action;
            switch (action)
            {
                case DataRowAction.Nothing:
                case DataRowAction.Commit:
                    return;
            }

            Dirty();
        }

        void OnTableCleared(object sender, DataTableClearEventArgs e)
        {
            Dirty();
        }

        void OnColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            Dirty();
        }

        protected override void EvaluateCore(IEvaluationContext context, IValue result)
        {
            var table = _table;

            if (_asArray)
            {
                bool showHeaders = _showHeaders;
                var rows = table.Rows;
                int rowCount = rows.Count;
                int columnCount = table.Columns.Count;
                // With headers the array gets one extra top row, so the 15 by 9 grade table
                // becomes 16 by 9; without headers it stays 15 by 9.
                IValuesArray valuesArray = result.CreateValuesArray(
                    showHeaders ? rowCount + 1 : rowCount,
                    columnCount);

                int rowIndex;
                if (showHeaders)
                {
                    DataColumnCollection columns = table.Columns;
                    for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                    {
                        valuesArray[0, columnIndex].SetValue(columns[columnIndex].ColumnName, false);
                    }
                    rowIndex = 1;
                }
                else
                {
                    rowIndex = 0;
                }

                for (int i = 0; i < rowCount; i++)
                {
                    DataRow row = rows[i];
                    for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                    {
                        // Values are copied by column position, so array columns follow the
                        // table's column order.
                        valuesArray[rowIndex, columnIndex].SetValue(row[columnIndex], true);
                    }
                    rowIndex++;
                }

                result.SetValue(valuesArray);
            }
            else
            {
                // Hands the whole table, the default column name and the header flag to
                // BuiltInRichValue, then stores the result through the IPrimitiveValue cast.
                var value = BuiltInRichValue.FromDataTable(table, _defaultColumnName, _showHeaders);
                ((IPrimitiveValue)result).SetValue(value, true);
            }
        }

        void DetachEvents()
        {
            if (_table != null)
            {
                _table.ColumnChanged -= OnColumnChanged;
                _table.RowChanged -= OnRowChanged;
                _table.RowDeleted -= OnRowChanged;
                _table.TableCleared -= OnTableCleared;
            }
        }

        void AttachEvents()
        {
            if (_table != null)
            {
                _table.ColumnChanged += OnColumnChanged;
                _table.RowChanged += OnRowChanged;
                _table.RowDeleted += OnRowChanged;
                _table.TableCleared += OnTableCleared;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                   DetachEvents();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
