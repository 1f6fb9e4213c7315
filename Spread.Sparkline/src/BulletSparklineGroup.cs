/*
 * Groups bullet sparklines under one shared renderer and setting and merges their changes into a
 * single Updated event. A replaced renderer or setting, a setting property change, or any member's
 * Updated all raise it. Add, Remove and Clear also raise ItemAdded, ItemRemoved and ClearItems.
 * The group is persisted either by binary serialization of its list, renderer and setting, or as
 * XML with Renderer, Setting and one Sparkline child element each, each tagged with Class and
 * Assembly names; after an XML load, ReLoadFormula must run so each sparkline turns its stored
 * formulas back into ranges.
 */
using FarPoint.Win;
using FarPoint.Win.Spread;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;

namespace Spread.Sparkline
{
    [Serializable]
    public class BulletSparklineGroup : ISparklineGroup, ICollection<ISparkline>, IEnumerable<ISparkline>, IEnumerable, ISerializeSupport, ISerializable, INotifyItemChanged, ICloneable, ISheetCellRangeSupport
    {
        List<ISparkline> _list;
        BulletSparklineRenderer _renderer;
        BulletSparklineSetting _setting;

        /// <summary>
        /// Static weak-reference list of every group instance; additions lock on the list.
        /// </summary>
        static List<WeakReference> __ENCList = new List<WeakReference>();

        public BulletSparklineGroup()
        {
            lock (__ENCList)
            {
                __ENCList.Add(new WeakReference(this));
            }
            // The Renderer setter raises Updated, which has no listeners yet; the Setting setter
            // also subscribes to the new setting's PropertyChanged.
            Renderer = new BulletSparklineRenderer();
            _list = new List<ISparkline>();
            Setting = new BulletSparklineSetting();
        }

        /// <summary>
        /// Used by CloneSetting: the list is new, but the renderer, setting and sparkline objects
        /// are the same instances, and no event handlers are attached to them.
        /// </summary>
        protected BulletSparklineGroup(BulletSparklineRenderer renderer, BulletSparklineSetting setting, List<ISparkline> list)
        {
            lock (__ENCList)
            {
                __ENCList.Add(new WeakReference(this));
            }
            _renderer = new BulletSparklineRenderer();
            _setting = new BulletSparklineSetting();
            _list = new List<ISparkline>();
            _renderer = renderer;
            _setting = setting;
            _list.AddRange(list);
        }

        protected BulletSparklineGroup(SerializationInfo info, StreamingContext context)
        {
            lock (__ENCList)
            {
                __ENCList.Add(new WeakReference(this));
            }
            _renderer = new BulletSparklineRenderer();
            _setting = new BulletSparklineSetting();
            _list = new List<ISparkline>();
            // These values replace the defaults just created; the keys match GetObjectData, and no
            // handlers are attached to the setting or to the restored sparklines.
            _renderer = (BulletSparklineRenderer)info.GetValue("Renderer", typeof(BulletSparklineRenderer));
            _setting = (BulletSparklineSetting)info.GetValue("Setting", typeof(BulletSparklineSetting));
            _list = (List<ISparkline>)info.GetValue("List", typeof(List<ISparkline>));

        }

        public ISparkline this[int index]
        {
            get
            {
                // Valid indices run from 0 to Count - 1; on an empty group every index throws, and
                // the message reports an upper bound of -1.
                if (index < 0 || index >= _list.Count)
                {
                    throw new IndexOutOfRangeException(String.Format("Invalid index: {0} (must be between 0 and {1})", index.ToString(), _list.Count - 1));
                }
                return _list[index];
            }
        }

        public ISparklineSetting Setting
        {
            get
            {
                return _setting;
            }
            set
            {
                // A null value also fails the type test and throws ArgumentException.
                if (!(value is BulletSparklineSetting))
                {
                    throw new ArgumentException("Invalid setting type - must be BulletSparklineSetting");
                }
                _setting = (BulletSparklineSetting)value;
                // Each assignment adds a handler to the new setting; the previous setting keeps
                // its handler.
                _setting.PropertyChanged += Setting_PropertyChanged;
                FireUpdated();
            }
        }

        public ISparklineRenderer Renderer
        {
            get
            {
                return _renderer;
            }
            set
            {
                if (!(value is BulletSparklineRenderer))
                {
                    throw new ArgumentException("Invalid renderer type - must be BulletSparklineRenderer");
                }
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

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public event ReloadSheetCellRangeEventHandler FormulaChanged;

        public void ReLoadFormula(FpSpread spread, SheetView ownerSheetView)
        {
            // Each member is cast to BulletSparkline, so any other ISparkline in the list throws
            // InvalidCastException.
            foreach (ISparkline sparkline in this)
            {
                ((BulletSparkline)sparkline).ReloadFormula(spread, ownerSheetView);
            }
        }

        public bool ReferenceError
        {
            get
            {
                // Always false; this group never reports a broken reference.
                return (false);
            }
        }


        public event EventHandler Updated;

        public event EventHandler ClearItems;

        public event ItemEventHandler ItemUpdated;

        public event ItemEventHandler ItemAdded;

        public event ItemEventHandler ItemRemoved;

        private void Setting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FireUpdated();
        }

        private void FireUpdated()
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        private void SparkLine_Updated(object sender, EventArgs e)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        public void Add(ISparkline item)
        {
            _list.Add(item);

            item.Updated += SparkLine_Updated;//为每一个加的sparkline添加updated事件

            // ItemAdded is raised after the item is already in the list and subscribed.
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

        public ISparklineGroup CloneSetting()
        {
            // Shares renderer, setting and members with this group, as the protected constructor
            // shows, so a change to one is seen in both.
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

        public bool Deserialize(XmlNodeReader r)
        {
            bool read = true;
            int depth = r.Depth;
            // The list is always replaced, even for an empty element; renderer and setting keep
            // their current values unless a child element supplies new ones.
            _list = new List<ISparkline>();
            if (r.IsEmptyElement)
            {
                return true;
            }

            // After a child object is deserialized, read is false, so the loop does not advance
            // the reader and the node it stopped on is examined in the next pass; read is then set
            // back to true.
            while (read ? r.Read() : (read = true))
            {
                object obj;
                switch (r.NodeType)
                {
                    case XmlNodeType.Element:
                        if (r.Name.Equals("Renderer"))
                        {
                            obj = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletSparklineRenderer));
                            if (obj != null)
                            {
                                // Set on the field directly, so unlike Setting this raises no
                                // Updated.
                                _renderer = (BulletSparklineRenderer)obj;
                            }
                            read = false;
                        }
                        else if (r.Name.Equals("Setting"))
                        {
                            obj = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletSparklineSetting));
                            if (obj != null)
                            {
                                // Assigned through the Setting property so the group subscribes to
                                // the new setting and raises Updated.
                                Setting = (BulletSparklineSetting)obj;
                            }
                            read = false;

                        }
                        else if (r.Name.Equals("Sparkline"))
                        {
                            obj = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletSparkline));
                            if (obj != null)
                            {
                                // Added through Add so each loaded sparkline is subscribed and
                                // ItemAdded fires.
                                Add((BulletSparkline)obj);
                            }
                            read = false;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Only the end tag at the group's own depth ends the read; end tags of
                        // nested children are passed over.
                        if (r.Depth == depth)
                            return true;
                        break;
                }
            }
            return true;
        }

        public IEnumerator<ISparkline> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("List", _list);
            info.AddValue("Renderer", _renderer);
            info.AddValue("Setting", _setting);
        }

        public bool Remove(ISparkline item)
        {
            // ItemRemoved is raised and the handler detached whether or not the item was found;
            // the return value tells which.
            bool result = _list.Remove(item);

            ItemRemoved?.Invoke(this, new ItemEventArgs(item));

            item.Updated -= SparkLine_Updated;

            return result;
        }

        public bool Serialize(XmlTextWriter w)
        {
            w.WriteStartElement("Renderer");
            // Class and Assembly let the reader create the exact type, and the element names must
            // match those checked in Deserialize.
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

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
