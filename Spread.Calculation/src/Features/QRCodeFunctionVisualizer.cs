/*
 * Draws a cell's value as a QR code when the cell holds visualization data. The first parameter's
 * text picks the error-correction level and the value's text is encoded, both read through the
 * calculation engine's evaluation context.
 */
using FarPoint.Win.Spread.Visualization;
using GrapeCity.CalcEngine;
using GrapeCity.Spreadsheet;
using QRCoder;
using System.Drawing;

namespace Spread.Calculation.Features
{
    public class QRCodeFunctionVisualizer : FunctionVisualizer
    {
        protected override void PaintCell(Graphics graphics, Rectangle rect, object cellValue, ref StyleFormat styleFormat, IWorksheet worksheet)
        {
            var level = QRCodeGenerator.ECCLevel.L;
            var modeLess = false;
            var forceUTF8 = false;
            var eci = QRCodeGenerator.EciMode.Default;
            var argbBackgroundColor = -1;

            // Any other cell value leaves the cell unpainted.
            if (cellValue is VisualizationData vd)
            {
                var context = worksheet.Workbook.WorkbookSet.CalculationEngine.EvaluationContext;
                var str = (vd.Parameters[0] as IReadonlyPrimitiveValue).GetText(context);
                // Only exact "L", "M" or "Q" pick those levels; any other text, such as "m" or
                // "X", falls through to H.
                level = str == "L" ? QRCodeGenerator.ECCLevel.L : str == "M" ? QRCodeGenerator.ECCLevel.M : str == "Q" ? QRCodeGenerator.ECCLevel.Q : QRCodeGenerator.ECCLevel.H;

                using (var codeGenerator = new QRCodeGenerator())
                {
                    using (var qrCodeData = codeGenerator.CreateQrCode((vd.Value as IReadonlyPrimitiveValue).GetText(context), level, modeLess, forceUTF8, eci, argbBackgroundColor))
                    {
                        using (var qrCode = new QRCode(qrCodeData))
                        {
                            // Twenty pixels per module, black on white, with quiet zones;
                            // DrawImage then scales the bitmap to fill rect.
                            using (var bitmap = qrCode.GetGraphic(20, System.Drawing.Color.Black, System.Drawing.Color.White, null, rect.Width, 6, true))
                            {
                                graphics.DrawImage(bitmap, rect);
                            }
                        }
                    }
                }
            }
        }
    }
}
