/*
 * Holds a single colour for a sparkline and raises PropertyChanged when it is set. It saves the
 * colour to, and loads it from, an XML attribute named Color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace GrapeCity.DashBoard.Sparklines
{
    /// <summary>The colour that the bullet chart's bands, bars and marks are shaded from.</summary>
    [Serializable]
    public class BulletChartSparklineSetting : ISparklineSetting, INotifyPropertyChanged, ISerializeSupport
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Color _color;

        public BulletChartSparklineSetting() : this(Color.Gray)
        {
        }

        public BulletChartSparklineSetting(Color color)
        {
            _color = color;
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Raised on every set, even when the colour is unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Color"));
            }
        }

        public bool Serialize(XmlTextWriter w)
        {
            // The invariant form keeps the text the same under any culture, so Deserialize can
            // parse it back.
            w.WriteAttributeString("Color", new ColorConverter().ConvertToInvariantString(_color));
            return true;
        }

        public bool Deserialize(XmlNodeReader r)
        {
            // A missing attribute returns false and leaves the colour as it was.
            if (!r.MoveToAttribute("Color"))
                return false;
            // This path sets the field directly, so no PropertyChanged is raised. Text the
            // converter cannot parse throws here.
            _color = (Color)new ColorConverter().ConvertFromInvariantString(r.Value);
            return true;
        }
    }
}
