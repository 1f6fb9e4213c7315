/*
 * Holds an ordered list of bullet sparklines with one shared renderer and one setting, and
 * serializes them as a unit. An added sparkline's Updated, a setting PropertyChanged, or replacing
 * the setting or renderer raises the group's Updated. Add, Remove and Clear raise their own
 * collection events. XML output is a Renderer element, a Setting element and one Sparkline element
 * per item, each tagged with its type and assembly. Deserialize rebuilds them in document order,
 * after which ReLoadFormula resolves each sparkline's ranges against a spread.
 */
using System.Collections.Generic;
using System.ComponentModel;
using FarPoint.Win;
using FarPoint.Win.Spread;
using System;
using System.Collections;
using System.Xml;
using System.Runtime.Serialization;

namespace GrapeCity.StudentDashboard.Sparkline
{
    /// <summary>
    /// bullet sparkline group.
    /// </summary>
    [Serializable]
    public class BulletSparklineGroup : ISparklineGroup, ICollection<ISparkline>, ISerializeSupport, ISerializable, INotifyItemChanged, ICloneable, ISheetCellRangeSupport
    {
        #region Fields

        private List<ISparkline> _list;
        private BulletSparklineRenderer _renderer;
        private BulletSparklineSetting _setting;
        #endregion

        #region Constructor, Destructor
        public BulletSparklineGroup()
        {
            Renderer = new BulletSparklineRenderer();
            _list = new List<ISparkline>();
            Setting = new BulletSparklineSetting();
        }

        /// <summary>
        /// Builds the copy for CloneSetting. The item list is new, but the renderer, setting and
        /// sparkline objects are shared with the source group.
        /// </summary>
        protected BulletSparklineGroup(BulletSparklineRenderer renderer, BulletSparklineSetting setting, List<ISparkline> list)
        {
            _renderer = new BulletSparklineRenderer();
            _setting = new BulletSparklineSetting();
            _list = new List<ISparkline>();
            _renderer = renderer;
            _setting = setting;
            _list.AddRange(list);
        }

        /// <summary>
        /// Reads back the three values that GetObjectData stores under List, Renderer and Setting,
        /// so the keys must stay in step.
        /// </summary>
        protected BulletSparklineGroup(SerializationInfo info, StreamingContext context)
        {
            _renderer = new BulletSparklineRenderer();
            _setting = new BulletSparklineSetting();
            _list = new List<ISparkline>();
            _renderer = (BulletSparklineRenderer)info.GetValue("Renderer", typeof(BulletSparklineRenderer));
            _setting = (BulletSparklineSetting)info.GetValue("Setting", typeof(BulletSparklineSetting));
            _list = (List<ISparkline>)info.GetValue("List", typeof(List<ISparkline>));
        }

        #endregion

        #region Events
        public event EventHandler Updated;

        public event ReloadSheetCellRangeEventHandler FormulaChanged;

        /// <summary>
        /// Each item is cast to BulletSparkline, so any other ISparkline in the list throws
        /// InvalidCastException here. ownerSheetView is passed through to each item unchanged.
        /// </summary>
        public void ReLoadFormula(FpSpread spread, SheetView ownerSheetView)
        {
            foreach (BulletSparkline item in this)
            {
                item.ReloadFormula(spread, ownerSheetView);
            }
        }

        public bool ReferenceError { get { return false; } }

        #endregion

        #region INotifyCollectionChanged Members

        public event EventHandler ClearItems;
        public event ItemEventHandler ItemUpdated;
        public event ItemEventHandler ItemAdded;
        public event ItemEventHandler ItemRemoved;

        #endregion

        #region Properties
        public ISparkline this[int index]
        {
            get
            {
                // Example: with three items, index 3 throws; on an empty list the message reads
                // "between 0 and -1".
                if (index < 0 || index >= _list.Count)
                    throw new IndexOutOfRangeException(string.Format("Invalid index: {0} (must be between 0 and {1})", index.ToString(), (_list.Count - 1).ToString()));
                return _list[index];
            }
        }

        public ISparklineSetting Setting
        {
            get { return _setting; }
            set
            {
                // Any other type, including null, throws ArgumentException before anything
                // changes. The new setting's PropertyChanged is hooked so that its edits raise
                // Updated.
                if (!(value is BulletSparklineSetting))
                    throw new ArgumentException("Invalid setting type - must be BulletSparklineSetting");
                _setting = (BulletSparklineSetting)value;
                _setting.PropertyChanged += Setting_PropertyChanged;
                FireUpdated();
            }
        }

        public ISparklineRenderer Renderer
        {
            get { return _renderer; }
            set
            {
                // Uses the same type check as Setting, but the renderer has no change event to
                // hook, so Updated is raised once here.
                if (!(value is BulletSparklineRenderer))
                    throw new ArgumentException("Invalid renderer type - must be BulletSparklineRenderer");
                _renderer = (BulletSparklineRenderer)value;
                Updated?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public bool IsReadOnly { get { return false; } }

        #endregion

        #region methods
        void Setting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FireUpdated();
        }

        private void FireUpdated()
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        void SparkLine_Updated(object sender, EventArgs e)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region ICollection Members
        /// <summary>
        /// Hooking the item's Updated makes data changes in its ranges propagate as the group's
        /// Updated. Deserialize also adds items through here, so loaded sparklines are hooked too.
        /// </summary>
        public void Add(ISparkline item)
        {
            _list.Add(item);
            item.Updated += SparkLine_Updated;
            ItemAdded?.Invoke(this, new ItemEventArgs(item));
        }

        public void Clear()
        {
            _list.Clear();
            ClearItems?.Invoke(this, EventArgs.Empty);
        }

        public object Clone()
        {
            return CloneSetting();
        }

        /// <summary>
        /// Clone and CloneSetting both go through the protected copy constructor.
        /// </summary>
        public ISparklineGroup CloneSetting()
        {
            return new BulletSparklineGroup(_renderer, _setting, _list);
        }

        public bool Contains(ISparkline item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(ISparkline[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }
        #endregion

        #region IEnumerable Members
        public IEnumerator<ISparkline> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// The item's Updated handler is detached so that a removed sparkline no longer raises the
        /// group's Updated.
        /// </summary>
        public bool Remove(ISparkline item)
        {
            bool result = _list.Remove(item);
            ItemRemoved?.Invoke(this, new ItemEventArgs(item));
            item.Updated -= SparkLine_Updated;
            return result;
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The generic List enumerator also implements the non-generic IEnumerator, so this
            // cast succeeds.
            return (IEnumerator)GetEnumerator();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("List", _list);
            info.AddValue("Renderer", _renderer);
            info.AddValue("Setting", _setting);
        }
        #endregion

        #region ISerializeSupport Members
        /// <summary>
        /// Starts from a fresh item list. For an empty element it returns at once with no items and
        /// keeps the current renderer and setting.
        /// </summary>
        public bool Deserialize(XmlNodeReader r)
        {
            bool readNext = true;
            int depth = r.Depth;
            _list = new List<ISparkline>();
            if (r.IsEmptyElement)
                return true;
            // readNext is cleared after each nested object is created, so the next pass examines
            // the reader's current node instead of calling Read and stepping past it.
            while (readNext ? r.Read() : true)
            {
                readNext = true;
                // The loop ends only at the closing tag at the starting depth, so end tags of
                // nested elements do not stop it.
                if (r.NodeType == XmlNodeType.EndElement && r.Depth == depth)
                    break;
                if (r.NodeType == XmlNodeType.Element)
                {
                    // Elements with any other name are read past and ignored.
                    if (r.Name.Equals("Renderer"))
                    {

                        object renderer = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletSparklineRenderer));
                        if (renderer != null)
                            _renderer = (BulletSparklineRenderer)renderer;
                        readNext = false;
                    }
                    else if (r.Name.Equals("Setting"))
                    {
                        object setting = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletSparklineSetting));
                        if (setting != null)
                            Setting = (BulletSparklineSetting)setting;
                        readNext = false;
                    }
                    else if (r.Name.Equals("Sparkline"))
                    {
                        object sparkline = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletSparkline));
                        if (sparkline != null)
                            Add((BulletSparkline)sparkline);
                        readNext = false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the renderer, then the setting, then each item in list order. Each is wrapped in
        /// an element whose Class and Assembly attributes give the object's full type name and
        /// assembly name. Items must implement ISerializeSupport, or the cast throws.
        /// </summary>
        public bool Serialize(XmlTextWriter w)
        {
            w.WriteStartElement("Renderer");
            w.WriteAttributeString("Class", _renderer.GetType().FullName);
            w.WriteAttributeString("Assembly", _renderer.GetType().Assembly.FullName);
            _renderer.Serialize(w);
            w.WriteEndElement();
            w.WriteStartElement("Setting");
            w.WriteAttributeString("Class", _setting.GetType().FullName);
            w.WriteAttributeString("Assembly", _setting.GetType().Assembly.FullName);
            _setting.Serialize(w);
            w.WriteEndElement();
            int count = _list.Count;
            for (int i = 0; i < count; i++)
            {
                w.WriteStartElement("Sparkline");
                w.WriteAttributeString("Class", _list[i].GetType().FullName);
                w.WriteAttributeString("Assembly", _list[i].GetType().Assembly.FullName);
                ((ISerializeSupport)_list[i]).Serialize(w);
                w.WriteEndElement();
            }
            return true;
        }
        #endregion

    }
}
