// Stand-in for the spreadsheet control library (not to be had here): the workbook's theme, its colour and font
// schemes (the Office defaults, or read from a .thmx, the theme part of an .xlsx, or a scheme .xml; effects are held),
// and the plain looks of the built-in styles, whose accent colours and heading fonts come from the theme.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace GrapeCity.Spreadsheet
{
    internal class Theme : ITheme
    {
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";

        internal class Scheme : IThemeScheme
        {
            private readonly Theme theme;
            private readonly bool colors, fonts;
            internal Scheme(Theme theme, bool colors, bool fonts) { this.theme = theme; this.colors = colors; this.fonts = fonts; }
            public string File;

            /// <summary>Reads the scheme's file into the theme (an effect scheme is only held).</summary>
            public void Load(string fileName)
            {
                File = fileName;
                if (!colors && !fonts) return;
                theme.Read(XDocument.Load(fileName), colors, fonts);
                theme.Changed?.Invoke();
            }
        }

        internal Theme()
        {
            ColorScheme = new Scheme(this, true, false);
            EffectScheme = new Scheme(this, false, false);
            FontScheme = new Scheme(this, false, true);
        }

        public IThemeScheme ColorScheme { get; }
        public IThemeScheme EffectScheme { get; }
        public IThemeScheme FontScheme { get; }
        internal System.Action Changed;
        internal string MajorFont = "Calibri Light", MinorFont = "Calibri";
        internal readonly Dictionary<string, System.Drawing.Color> Colors = "dk1 000000 lt1 FFFFFF dk2 44546A lt2 E7E6E6 accent1 4472C4 accent2 ED7D31 accent3 A5A5A5 accent4 FFC000 accent5 5B9BD5 accent6 70AD47"
            .Split(' ').Select((s, i) => (s, i)).GroupBy(p => p.i / 2).ToDictionary(g => g.First().s, g => Rgb(g.Last().s));

        private static System.Drawing.Color Rgb(string hex) => System.Drawing.Color.FromArgb(int.Parse("FF" + hex, NumberStyles.HexNumber));

        /// <summary>Takes the colour scheme (each colour's sRGB value, or a system colour's last value) and the
        /// latin major and minor fonts of the schemes a document holds.</summary>
        private void Read(XDocument document, bool colors, bool fonts)
        {
            foreach (var color in colors ? document.Descendants(A + "clrScheme").Take(1).Elements() : Enumerable.Empty<XElement>())
            {
                var value = (string)color.Element(A + "srgbClr")?.Attribute("val") ?? (string)color.Element(A + "sysClr")?.Attribute("lastClr");
                if (value != null) Colors[color.Name.LocalName] = Rgb(value);
            }
            var scheme = fonts ? document.Descendants(A + "fontScheme").FirstOrDefault() : null;
            MajorFont = (string)scheme?.Element(A + "majorFont")?.Element(A + "latin")?.Attribute("typeface") ?? MajorFont;
            MinorFont = (string)scheme?.Element(A + "minorFont")?.Element(A + "latin")?.Attribute("typeface") ?? MinorFont;
        }

        /// <summary>Reads the colour and font schemes of a theme file (.thmx) or of a workbook's theme part (.xlsx).</summary>
        internal void Load(string fileName)
        {
            using (var zip = ZipFile.OpenRead(fileName))
            {
                var part = zip.Entries.FirstOrDefault(e => Regex.IsMatch(e.FullName, @"(^|/)theme/theme\d*\.xml$"))
                    ?? throw new InvalidDataException(fileName + " holds no theme.");
                using (var stream = part.Open()) Read(XDocument.Load(stream), true, true);
            }
            ((Scheme)ColorScheme).File = ((Scheme)FontScheme).File = fileName;
        }

        /// <summary>Takes the colours, fonts and scheme files of another theme.</summary>
        internal void CopyFrom(Theme other)
        {
            foreach (var color in other.Colors) Colors[color.Key] = color.Value;
            (MajorFont, MinorFont) = (other.MajorFont, other.MinorFont);
            ((Scheme)ColorScheme).File = ((Scheme)other.ColorScheme).File;
            ((Scheme)FontScheme).File = ((Scheme)other.FontScheme).File;
            ((Scheme)EffectScheme).File = ((Scheme)other.EffectScheme).File;
        }

        /// <summary>A colour: six hex digits, or a scheme colour's name with a tint towards white ("accent1+0.8").</summary>
        internal Color Resolve(string spec)
        {
            var parts = spec.Split('+');
            if (!Colors.TryGetValue(parts[0], out var color)) return Color.Of(Rgb(spec));
            double tint = parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 0;
            int Tint(int c) => (int)Math.Round(c + (255 - c) * tint);
            return Color.FromArgb(Tint(color.R), Tint(color.G), Tint(color.B));
        }
    }

    internal partial class Style
    {
        /// <summary>The built-in styles' looks: fill, font colour, font (b bold, a size, M or m the theme's major or
        /// minor font), border (a colour; "=" before it puts it on every side, else on the bottom) and number format.</summary>
        private static readonly Dictionary<string, (string Fill, string Color, string Font, string Border, string Format)> looks
            = new Dictionary<string, (string, string, string, string, string)>
            {
                ["Good"] = ("C6EFCE", "006100", "", null, null),
                ["Bad"] = ("FFC7CE", "9C0006", "", null, null),
                ["Neutral"] = ("FFEB9C", "9C5700", "", null, null),
                ["Calculation"] = ("F2F2F2", "FA7D00", "b", "=7F7F7F", null),
                ["Check Cell"] = ("A5A5A5", "lt1", "b", "=3F3F3F", null),
                ["Explanatory Text"] = (null, "7F7F7F", "", null, null),
                ["Input"] = ("FFCC99", "3F3F76", "", "=7F7F7F", null),
                ["Linked Cell"] = (null, "FA7D00", "", "FF8001", null),
                ["Note"] = ("FFFFCC", null, null, "=B2B2B2", null),
                ["Output"] = ("F2F2F2", "3F3F3F", "b", "=3F3F3F", null),
                ["Warning Text"] = (null, "FF0000", "", null, null),
                ["Heading1"] = (null, "dk2", "b15m", "accent1", null),
                ["Heading2"] = (null, "dk2", "b13m", "accent1+0.5", null),
                ["Heading3"] = (null, "dk2", "b11m", "accent1+0.6", null),
                ["Heading4"] = (null, "dk2", "b11m", null, null),
                ["Title"] = (null, "dk2", "18M", null, null),
                ["Total"] = (null, "dk1", "b", "accent1", null),
                ["Comma"] = (null, null, null, null, "_(* #,##0.00_);_(* \\(#,##0.00\\);_(* \"-\"??_);_(@_)"),
                ["Comma [0]"] = (null, null, null, null, "_(* #,##0_);_(* \\(#,##0\\);_(* \"-\"_);_(@_)"),
                ["Currency"] = (null, null, null, null, "_(\"$\"* #,##0.00_);_(\"$\"* \\(#,##0.00\\);_(\"$\"* \"-\"??_);_(@_)"),
                ["Currency [0]"] = (null, null, null, null, "_(\"$\"* #,##0_);_(\"$\"* \\(#,##0\\);_(\"$\"* \"-\"_);_(@_)"),
                ["Percent"] = (null, null, null, null, "0%"),
            };

        static Style()
        {
            for (int i = 1; i <= 6; i++)
            {
                looks["20% - Accent" + i] = ("accent" + i + "+0.8", "dk1", "", null, null);
                looks["40% - Accent" + i] = ("accent" + i + "+0.6", "dk1", "", null, null);
                looks["60% - Accent" + i] = ("accent" + i + "+0.4", "lt1", "", null, null);
                looks["Accent" + i] = ("accent" + i, "lt1", "", null, null);
            }
        }

        /// <summary>Gives a built-in style its look in a theme; it includes the parts it has (Normal: all of them,
        /// which put a cell's own font, colours and number format back to the sheet's).</summary>
        internal void Look(Theme theme)
        {
            if (!looks.TryGetValue(Name, out var look)) return;
            interior = look.Fill == null ? (Color?)null : theme.Resolve(look.Fill);
            fontColor = look.Color == null ? (Color?)null : theme.Resolve(look.Color);
            var font = Regex.Match(look.Font ?? "", @"^(b?)([\d.]*)([Mm]?)$");
            bold = font.Groups[1].Value == "b" ? true : (bool?)null;
            size = font.Groups[2].Value == "" ? (double?)null : double.Parse(font.Groups[2].Value, CultureInfo.InvariantCulture);
            fontName = font.Groups[3].Value == "" ? null : font.Groups[3].Value == "M" ? theme.MajorFont : theme.MinorFont;
            border = look.Border == null ? null : new Border(new BorderLine(look.Border.StartsWith("=") ? BorderLineStyle.Thin : BorderLineStyle.Medium,
                theme.Resolve(look.Border.TrimStart('='))), !look.Border.StartsWith("="));
            numberFormat = look.Format;
            IncludeFont = look.Font != null;
            IncludePatterns = look.Fill != null;
            IncludeBorder = look.Border != null;
            IncludeNumber = look.Format != null;
            IncludeAlignment = IncludeProtection = false;
        }

        /// <summary>Gives a cell that carries this style this look's fill, font colour, font and border where it
        /// still shows those of an earlier look.</summary>
        internal void Restyle(Style old, Range cell)
        {
            var now = cell.FirstStyle;
            if (old.interior != null && now.BackColor.ToArgb() == old.interior.Value.Value.ToArgb()) cell.SetStyle(s => s.BackColor = interior?.Value ?? System.Drawing.Color.Empty);
            if (old.fontColor != null && now.ForeColor.ToArgb() == old.fontColor.Value.Value.ToArgb()) cell.Font.Color = fontColor ?? default(Color);
            if (old.fontName != null && now.Font?.OriginalFontName == old.fontName) cell.Font.Name = fontName;
            if (old.border != null && (now.Border as FarPoint.Win.ComplexBorder)?.Bottom?.Color.ToArgb() == old.border.Line.Color.Value.ToArgb()) cell.ApplyBorder(border);
        }
    }

    public partial class Workbook
    {
        /// <summary>Gives the built-in styles the theme's look; a cell of the control that carries one (this
        /// workbook's or another's of that name) takes the new look where it still shows the old.</summary>
        private void Retheme()
        {
            foreach (var style in styles.Where(s => s.builtIn))
            {
                var old = style.CopyAs(style.Name);
                style.Look(theme);
                foreach (var sheet in spread.Sheets)
                    foreach (var cell in sheet.data.Where(p => p.Value.NamedStyle is Style named && named.builtIn && named.Name == style.Name).ToList())
                        style.Restyle(old, new Range(sheet, cell.Key.Item1, cell.Key.Item2, cell.Key.Item1, cell.Key.Item2));
            }
            spread.Invalidate();
        }

        private readonly Theme theme = new Theme();
        public ITheme Theme => theme;
        public void ApplyTheme(string fileName) { theme.Load(fileName); Retheme(); }
        public void ApplyTheme(ITheme theme) { this.theme.CopyFrom((Theme)theme); Retheme(); }
    }
}
