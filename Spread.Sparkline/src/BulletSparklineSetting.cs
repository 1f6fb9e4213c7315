/*
 * Holds a bullet sparkline's tick unit, colour and orientation, and raises PropertyChanged
 * whenever a property setter runs. Serialize writes the three values as XML attributes in
 * culture-invariant text, and Deserialize reads them back in the same order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace Spread.Sparkline
{
    /// <summary>The bullet graph's colour scheme, the distance between its ticks (0: none) and whether it stands upright.</summary>
    [Serializable]
    public class BulletSparklineSetting : ISparklineSetting, INotifyPropertyChanged, ISerializeSupport
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int _tickUnit;
        private Color _colorScheme;
        private bool _vertical;

        /// <summary>
        /// The defaults are no ticks, LightGray and horizontal.
        /// </summary>
        public BulletSparklineSetting() : this(0, Color.LightGray, false)
        {
        }

        /// <summary>
        /// Fields are set directly here, so construction raises no PropertyChanged.
        /// </summary>
        public BulletSparklineSetting(int tickUnit, Color colorScheme, bool vertical)
        {
            _tickUnit = tickUnit;
            _colorScheme = colorScheme;
            _vertical = vertical;
        }

        public int TickUnit
        {
            get { return _tickUnit; }
            // The event is raised even when the new value equals the old one.
            set { _tickUnit = value; NotifyPropertyChanged("TickUnit"); }
        }

        public Color ColorScheme
        {
            get { return _colorScheme; }
            set { _colorScheme = value; NotifyPropertyChanged("ColorScheme"); }
        }

        public bool Vertical
        {
            get { return _vertical; }
            set { _vertical = value; NotifyPropertyChanged("Vertical"); }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool Serialize(XmlTextWriter w)
        {
            // Invariant culture keeps the number readable by XmlConvert.ToInt32 on a machine with
            // any locale.
            w.WriteAttributeString("TickUnit", _tickUnit.ToString(CultureInfo.InvariantCulture));
            // ConvertToInvariantString is paired with ConvertFromInvariantString in Deserialize,
            // so the colour reads back the same whatever the machine's culture is.
            w.WriteAttributeString("ColorScheme", new ColorConverter().ConvertToInvariantString(_colorScheme));
            // XmlConvert writes the lowercase "true" or "false" that XmlConvert.ToBoolean expects.
            w.WriteAttributeString("Vertical", XmlConvert.ToString(_vertical));
            return true;
        }

        /// <summary>
        /// The first missing attribute stops the read with false, but fields read before it have
        /// already been replaced. A malformed value throws instead of returning false. Reading
        /// raises no PropertyChanged.
        /// </summary>
        public bool Deserialize(XmlNodeReader r)
        {
            if (!r.MoveToAttribute("TickUnit")) return false;
            _tickUnit = XmlConvert.ToInt32(r.Value);
            if (!r.MoveToAttribute("ColorScheme")) return false;
            _colorScheme = (Color)new ColorConverter().ConvertFromInvariantString(r.Value);
            if (!r.MoveToAttribute("Vertical")) return false;
            _vertical = XmlConvert.ToBoolean(r.Value);
            return true;
        }
    }
}
