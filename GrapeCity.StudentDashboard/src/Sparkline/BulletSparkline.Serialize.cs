/*
 * Persists a bullet sparkline's cell position and its measure and target ranges. XML serialization
 * stores each range as a sheet-qualified A1 formula string. Deserialize only restores those
 * strings, so ReloadFormula must be called afterwards with the spread to turn them back into
 * Measure and Target. Binary serialization instead stores the segment data objects themselves
 * under the keys Row, Column, Measure and Target.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;
using GrapeCity.CalcEngine;

namespace GrapeCity.StudentDashboard.Sparkline
{
    [Serializable]
    public partial class BulletSparkline : ISparkline, IPropertyChangedNotification, ISerializeSupport, ISerializable, ICloneable
    {
        #region Implementing Deserialize method
        /// <summary>
        /// Attributes are read in the order Row, Column, MeasureFormula, TargetFormula. A missing
        /// one returns false, leaving any earlier values already applied. Row and Column go through
        /// their setters and raise PropertyChanged.
        /// </summary>
        public bool Deserialize(XmlNodeReader r)
        {
            if (!r.MoveToAttribute("Row"))
                return false;
            Row = XmlConvert.ToInt32(r.Value);
            if (!r.MoveToAttribute("Column"))
                return false;
            Column = XmlConvert.ToInt32(r.Value);
            if (!r.MoveToAttribute("MeasureFormula"))
                return false;
            _measureFormula = r.Value;
            if (!r.MoveToAttribute("TargetFormula"))
                return false;
            _targetFormula = r.Value;
            return true;
        }
        #endregion

        #region Implementing ISerializable methods
        /// <summary>
        /// Fields are assigned directly, bypassing the property setters, so no PropertyChanged
        /// notification is raised while restoring.
        /// </summary>
        protected BulletSparkline(SerializationInfo info, StreamingContext context)
        {
            _row = info.GetInt32("Row");
            _column = info.GetInt32("Column");
            _measure = (ISegmentData)info.GetValue("Measure", typeof(ISegmentData));
            _target = (ISegmentData)info.GetValue("Target", typeof(ISegmentData));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Row", Row);
            info.AddValue("Column", Column);
            info.AddValue("Measure", Measure);
            info.AddValue("Target", Target);
        }

        /// <summary>
        /// Reload formula and set to Measure and Target
        /// </summary>
        public void ReloadFormula(FpSpread spread, SheetView ownerSheetView)
        {
            // Collects one data model per sheet, in sheet order, for ParseFormula. A null or empty
            // formula leaves the matching range unchanged, while a formula that does not resolve
            // sets it to null.
            ArrayList modelCollection = new ArrayList();

            foreach (SheetView sheet in spread.Sheets)
            {
                modelCollection.Add(sheet.Models.Data);
            }

            if (!string.IsNullOrEmpty(_measureFormula))
            {
                Measure = ParseFormula(spread, _measureFormula, false, null, null, modelCollection);
            }
            if (!string.IsNullOrEmpty(_targetFormula))
            {
                Target = ParseFormula(spread, _targetFormula, false, null, null, modelCollection);
            }
        }

        private CellRangeSegmentData ParseFormula(FpSpread spread, string formula, bool useR1C1, System.Collections.Hashtable customFunctions, System.Collections.Hashtable customNames, System.Collections.ArrayList dataModels)
        {
            IValue v;
            GrapeCity.Spreadsheet.Workbook wb = (GrapeCity.Spreadsheet.Workbook)spread.AsWorkbook();
            SheetView sv = null;
            int sheetCount = spread.Sheets.Count;
            CellRangeSegmentData range = null;
            GrapeCity.CalcEngine.FormulaEngine f = wb.FormulaEngine;
            // The engine context is entered on the active sheet at cell 0,0 only to check that the
            // formula parses, and it is exited on both branches before evaluation.
            f.EnterContext(wb.ActiveSheet, 0, 0);
            GrapeCity.CalcEngine.Expression expr;

            if (f.Parse(formula, out expr, false))
            {
                f.ExitContext();
                spread.ActiveSheet.EvaluateExpression(0, 0, ((IExpressionSupport2)spread.ActiveSheet.Models.Data).ParseFormula(0, 0, formula), out v);

                // Only a reference result yields a range. Any other value type, a failed parse or
                // a missing reference source returns null.
                if (v.ValueType == GrapeCity.CalcEngine.ValueType.Reference)
                {
                    IReferenceSource wb2 = v.GetReferenceSource(null);
                    RangeReference rng = v.GetReference(null, 0);
                    if (wb2 != null)
                    {
                        // The owning sheet is found by matching the reference source's name
                        // against SheetName; if none matches, sv stays null.
                        for (int i = 0; i < sheetCount; i++)
                        {
                            if (wb2.Name.Equals(spread.Sheets[i].SheetName))
                            {
                                sv = spread.Sheets[i];
                                break;
                            }
                        }
                        // Reference bounds are inclusive, so each count adds one: A2:A6 has Row 1
                        // and Row2 5, giving RowCount 5 and ColumnCount 1.
                        range = new CellRangeSegmentData(sv, rng.Row, rng.Column, rng.Row2 - rng.Row + 1, rng.Column2 - rng.Column + 1, new ChartDataSetting());

                    }
                }
            }
            else
            {
                f.ExitContext();
            }

            return range;
        }
        #endregion

        #region ISerializeSupport Members

        public bool Serialize(XmlTextWriter w)
        {
            try
            {
                // Row and Column are written first, so they remain in the output even if building
                // a formula below throws and false is returned.
                w.WriteAttributeString("Row", Row.ToString(CultureInfo.InvariantCulture));
                w.WriteAttributeString("Column", Column.ToString(CultureInfo.InvariantCulture));
                // Both ranges must be CellRangeSegmentData; a null or other type throws inside the
                // try and makes Serialize return false.
                var r = (CellRangeSegmentData)Measure;
                var r2 = (CellRangeSegmentData)Target;
                // Turns the count back into an inclusive end: Row 1 with RowCount 5 ends at row 5,
                // giving the sheet name, "!" and A2:A6. The strings are also cached in the fields
                // that ReloadFormula reads.
                _measureFormula = r.SheetName + "!" +
                                 FormulaEngine.UnparseA1Reference(new RangeReference(r.Row, r.Column, r.Row + r.RowCount - 1,
                                     r.Column + r.ColumnCount - 1));
                _targetFormula = r2.SheetName + "!" +
                                FormulaEngine.UnparseA1Reference(new RangeReference(r2.Row, r2.Column, r2.Row + r2.RowCount - 1,
                                    r2.Column + r2.ColumnCount - 1));
                w.WriteAttributeString("MeasureFormula", _measureFormula);
                w.WriteAttributeString("TargetFormula", _targetFormula);

            }
            catch
            {
                return false;
            }
            return true;
        }

        private string _measureFormula;
        private string _targetFormula;
        #endregion
    }
}
