/*
 * Holds the five settings of a bullet chart sparkline (three colors, a tick unit and a
 * percentage-vs-target flag) and moves them through two persistence paths. One is .NET binary
 * serialization, via GetObjectData and the protected constructor; the other is XML attributes, via
 * Serialize and Deserialize. Each property setter stores its value and then raises PropertyChanged
 * with that property's name. The two paths use different key spellings (camelCase keys in
 * SerializationInfo, PascalCase XML attributes), so a renamed key must change in both its writer
 * and its reader.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace GrapeCity.PointTable.SparkLines
{
    /// <summary>
    /// Because the class implements ISerializable, the formatter calls GetObjectData to save an
    /// instance and the protected SerializationInfo constructor to restore it.
    /// </summary>
    [Serializable]
    public class BulletChartSparklineSetting : ISparklineSetting, INotifyPropertyChanged, ISerializeSupport, ISerializable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Color mColorWon;
        private Color mColorLoss;
        private Color mColorDraw;
        private double mTickUnit;
        private bool mPercentageVsTarget;

        /// <summary>
        /// Defaults used when no values are supplied: tick unit 1.0 and percentage mode off.
        /// </summary>
        public BulletChartSparklineSetting() : base()
        {
            this.mColorWon = Color.AliceBlue;
            this.mColorLoss = Color.Red;
            this.mColorDraw = Color.Green;
            this.mTickUnit = 1.0;
            this.mPercentageVsTarget = false;
        }

        /// <summary>
        /// Reads exactly the five keys written by GetObjectData; a missing key makes
        /// SerializationInfo throw instead of falling back to a default.
        /// </summary>
        protected BulletChartSparklineSetting(SerializationInfo info, StreamingContext context) : base()
        {
            this.mColorWon = (Color)info.GetValue("colorWon", typeof(Color));
            this.mColorLoss = (Color)info.GetValue("colorLoss", typeof(Color));
            this.mColorDraw = (Color)info.GetValue("colorDraw", typeof(Color));
            this.mTickUnit = info.GetDouble("tickUnit");
            this.mPercentageVsTarget = info.GetBoolean("percentageVsTarget");
        }

        /// <summary>
        /// Parameter order differs from the field order: percentageVsTarget comes before tickUnit.
        /// </summary>
        public BulletChartSparklineSetting(Color colorWon, Color colorLoss, Color colorDraw, bool percentageVsTarget, double tickUnit) : base()
        {
            this.mColorWon = colorWon;
            this.mColorLoss = colorLoss;
            this.mColorDraw = colorDraw;
            this.mTickUnit = tickUnit;
            this.mPercentageVsTarget = percentageVsTarget;
        }

        /// <summary>
        /// Reads the attributes in a fixed order and returns false at the first one that is
        /// missing. Fields already read by then keep their new values, so a false result can leave
        /// old and new settings mixed. Fields are assigned directly, so no PropertyChanged event is
        /// raised. Unparsable text throws from the converters rather than returning false.
        /// </summary>
        public bool Deserialize(XmlNodeReader r)
        {
            ColorConverter colorConverter = new ColorConverter();
            if (!r.MoveToAttribute("ColorWon")) return false;
            this.mColorWon = (Color)colorConverter.ConvertFromInvariantString(r.Value);
            if (!r.MoveToAttribute("ColorLoss")) return false;
            this.mColorLoss = (Color)colorConverter.ConvertFromInvariantString(r.Value);
            if (!r.MoveToAttribute("ColorDraw")) return false;
            this.mColorDraw = (Color)colorConverter.ConvertFromInvariantString(r.Value);
            if (!r.MoveToAttribute("TickUnit")) return false;
            this.mTickUnit = XmlConvert.ToDouble(r.Value);
            if (!r.MoveToAttribute("PercentageVsTarget")) return false;
            this.mPercentageVsTarget = XmlConvert.ToBoolean(r.Value);
            return true;
        }

        /// <summary>
        /// Key names must stay identical to those read by the protected constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("colorWon", this.ColorWon);
            info.AddValue("colorLoss", this.ColorLoss);
            info.AddValue("colorDraw", this.ColorDraw);
            info.AddValue("tickUnit", this.TickUnit);
            info.AddValue("percentageVsTarget", this.PercentageVsTarget);
        }

        /// <summary>
        /// Writes attributes onto the element the writer currently has open, so the caller must
        /// start that element first; it returns true unconditionally. Invariant color strings and
        /// XmlConvert keep the text culture-independent, for example 0.5 written as "0.5" and true
        /// as "true".
        /// </summary>
        public bool Serialize(XmlTextWriter w)
        {
            ColorConverter converter = new ColorConverter();
            w.WriteAttributeString("ColorWon", converter.ConvertToInvariantString(this.ColorWon));
            w.WriteAttributeString("ColorLoss", converter.ConvertToInvariantString(this.ColorLoss));
            w.WriteAttributeString("ColorDraw", converter.ConvertToInvariantString(this.ColorDraw));
            w.WriteAttributeString("TickUnit", XmlConvert.ToString(this.TickUnit));
            w.WriteAttributeString("PercentageVsTarget", XmlConvert.ToString(this.PercentageVsTarget));
            return true;
        }

        public Color ColorWon
        {
            get => mColorWon;
            set
            {
                mColorWon = value;
                // Raised after the store and even when the value is unchanged, so handlers already
                // see the new value.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ColorWon"));
            }
        }

        public Color ColorLoss
        {
            get => mColorLoss;
            set
            {
                mColorLoss = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ColorLoss"));
            }
        }

        public Color ColorDraw
        {
            get => mColorDraw;
            set
            {
                mColorDraw = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ColorDraw"));
            }
        }

        public double TickUnit
        {
            get => mTickUnit;
            set
            {
                mTickUnit = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TickUnit"));
            }
        }

        public bool PercentageVsTarget
        {
            get => mPercentageVsTarget;
            set
            {
                mPercentageVsTarget = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PercentageVsTarget"));
            }
        }
    }
}
