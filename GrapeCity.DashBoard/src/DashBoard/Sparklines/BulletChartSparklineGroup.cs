using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace GrapeCity.DashBoard.Sparklines
{
	/// <summary>
	/// Manages the collection of Sparkline items for BulletChart.
	/// </summary>
	[Serializable()]
    public class BulletChartSparklineGroup : ISparklineGroup, ICollection<ISparkline>, IEnumerable<ISparkline>, System.Collections.IEnumerable, ISerializeSupport, ISerializable, INotifyItemChanged, ICloneable, ISheetCellRangeSupport
	{
		#region Variables

        /// <summary>
        /// Sparkline item list
        /// </summary>
        List<ISparkline> mList;

		/// <summary>
		/// Sparkline renderer
		/// </summary>
        BulletChartSparklineRenderer mRenderer;

        /// <summary>
        /// Sparkline setting
        /// </summary>
        BulletChartSparklineSetting mSetting;
		
		#endregion

		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BulletChartSparklineGroup"/> class.
        /// </summary>
        public BulletChartSparklineGroup()
        {
            mRenderer = new BulletChartSparklineRenderer();
            mSetting = new BulletChartSparklineSetting();
            mList = new List<ISparkline>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BulletChartSparklineGroup"/> class.
        /// </summary>
        /// <param name="info">The data required to serialize or deserialize an object.</param>
        /// <param name="context">The source and destination of a given serialized stream.</param>
        protected BulletChartSparklineGroup(SerializationInfo info, StreamingContext context)
        {
            mRenderer = new BulletChartSparklineRenderer();
			mSetting = new BulletChartSparklineSetting();
			mList = new List<ISparkline>();
			
			// Each field is first set to a fresh default and then replaced by the stored value, so
			// the defaults matter only if GetValue throws partway.
			mRenderer = (BulletChartSparklineRenderer)info.GetValue("renderer", typeof(BulletChartSparklineRenderer));
			mSetting = (BulletChartSparklineSetting)info.GetValue("setting", typeof(BulletChartSparklineSetting));
			// The stored list is read back as the same List of ISparkline that GetObjectData saved.
			mList = (List<ISparkline>)info.GetValue("list", typeof(List<ISparkline>));
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="BulletChartSparklineGroup"/> class.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        /// <param name="setting">The setting.</param>
        /// <param name="list">The list.</param>
        protected BulletChartSparklineGroup(BulletChartSparklineRenderer renderer, BulletChartSparklineSetting setting, List<ISparkline> list)
        {
            mRenderer = new BulletChartSparklineRenderer();
            mSetting = new BulletChartSparklineSetting();
            mList = new List<ISparkline>();

			// The clone shares the same renderer and setting objects as the source, so changing
			// either through one group changes the other.
			mRenderer = renderer;
			mSetting = setting;
			// Only the list container is new; the sparkline objects themselves are shared with the
			// source group, and they are not subscribed to this group's update handler.
			mList.AddRange(list);
		}
		
		#endregion

		#region Methods

		/// <summary>
		/// Adds the sparkline, forwards its Updated event as this group's Updated, and raises
		/// ItemAdded. A null item adds to the list and then throws when subscribing.
		/// </summary>
		public void Add(ISparkline item)
		{
			mList.Add(item);
            item.Updated += this.sparkline_Updated;
            if (ItemAdded != null)
                ItemAdded(this, new ItemEventArgs(item));
		}

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
		public void Clear()
		{
			// Sparklines removed here keep their Updated subscription to this group, unlike
			// Remove.
			mList.Clear();
            if (ClearItems != null)
                ClearItems(this, EventArgs.Empty);
        }

		/// <summary>
		/// Creates a new BulletChartSparklineGroup that is a copy of the current instance.
		/// </summary>
		/// <returns>A new BulletChartSparklineGroup that is a copy of this instance.</returns>
        public object Clone()
        {
            return this.CloneSetting();
        }

        /// <summary>
        /// Creates a new BulletChartSparklineGroup that is a copy of the current instance.
        /// </summary>
        /// <returns>A new BulletChartSparklineGroup that is a copy of this instance.</returns>
        public ISparklineGroup CloneSetting()
        {
            // Clone and CloneSetting return the same shallow copy; see the constructor that takes
            // the renderer, setting and list.
            return new BulletChartSparklineGroup(this.mRenderer, this.mSetting, this.mList);
        }
		
		/// <summary>
		/// Determines whether an element is in the collection.
		/// </summary>
		/// <param name="item">The object to locate in the collection.</param>
		/// <returns>Returns true if the object is in the collection; otherwise, false.</returns>
		public bool Contains(ISparkline item)
		{
			return mList.Contains(item);
		}

		/// <summary>
		/// Copies the elements of the collection to an array, starting at a particular array index.
		/// </summary>
		/// <param name="array">The array to which the specified object should be added.</param>
		/// <param name="arrayIndex">The zero-based index in the array at which copying should begin.</param>
		public void CopyTo(ISparkline[] array, int arrayIndex)
		{
			mList.CopyTo(array, arrayIndex);
		}

        /// <summary>
        /// Deserializes the specified reader.
        /// </summary>
        /// <param name="r">The reader.</param>
        /// <returns></returns>
        public bool Deserialize(XmlNodeReader r)
        {
            bool skipRead = true;
            int depth = r.Depth;

            // The list is replaced rather than cleared, so ClearItems and ItemRemoved are not
            // raised for the old items.
            mList = new List<ISparkline>();

            if (r.IsEmptyElement)
                return true;

            // skipRead false means the deserializer has already moved the reader to the next node,
            // so that node is handled without another Read; the assignment resets the flag to true
            // for the turn after.
            while (skipRead ? r.Read() : (skipRead = true))
            {
                switch (r.NodeType)
                {
                    case XmlNodeType.Element:
                        if (r.Name.Equals("renderer"))
                        {
                            object obj = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletChartSparklineRenderer));
                            if (obj != null)
                                mRenderer = (BulletChartSparklineRenderer)obj;
                            skipRead = false;
                        }
                        else if (r.Name.Equals("setting"))
                        {
                            object obj = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletChartSparklineSetting));
                            if (obj != null)
                                this.Setting = (BulletChartSparklineSetting)obj;
                            skipRead = false;
                        }
                        else if (r.Name.Equals("sparkline"))
                        {
                            object obj = Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletChartSparkline));
                            // Going through Add hooks Updated and raises ItemAdded for each
                            // restored sparkline.
                            if (obj != null)
                                this.Add((BulletChartSparkline)obj);
                            skipRead = false;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (r.Depth == depth)
                            return true;
                        break;
                }
            }

            return true;
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public IEnumerator<ISparkline> GetEnumerator()
		{
			return mList.GetEnumerator();
		}
		
		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mList.GetEnumerator();
		}
		
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("renderer", mRenderer);
			info.AddValue("setting", mSetting);
			info.AddValue("list", mList);
		}

		public bool Remove(ISparkline item)
		{
            // ItemRemoved is raised and the handler detached even when the item was not in the
            // list; the return value reports whether it was.
            bool ret = mList.Remove(item);
            if (ItemRemoved != null)
                ItemRemoved(this, new ItemEventArgs(item));
            item.Updated -= sparkline_Updated;
            return ret;
        }
		
		/// <summary>
		/// Serializes the specified (text) writer.
		/// </summary>
		/// <param name="w">The w.</param>
        /// <returns></returns>
        public bool Serialize(XmlTextWriter w)
		{
			// The class and assembly attributes let Deserialize recreate each element by type;
			// element names must match those Deserialize looks for.
			w.WriteStartElement("renderer");
			w.WriteAttributeString("class", mRenderer.GetType().FullName);
			w.WriteAttributeString("assembly", mRenderer.GetType().Assembly.FullName);
			mRenderer.Serialize(w);
			w.WriteEndElement();

			w.WriteStartElement("setting");
			w.WriteAttributeString("class", mSetting.GetType().FullName);
			w.WriteAttributeString("assembly", mSetting.GetType().Assembly.FullName);
			mSetting.Serialize(w);
			w.WriteEndElement();
			
			int count = mList.Count;
			for (int i = 0; i < count; i++)
			{
				w.WriteStartElement("sparkline");
				w.WriteAttributeString("class", mList[i].GetType().FullName);
				w.WriteAttributeString("assembly", mList[i].GetType().Assembly.FullName);
				((ISerializeSupport)mList[i]).Serialize(w);
				w.WriteEndElement();
			}

            return true;
		}
		
        /// <summary>
        /// Handles the Updated event of the sparkline control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		void sparkline_Updated(object sender, EventArgs e)
		{
			if (Updated != null)
				Updated(this, EventArgs.Empty);
        }
		
		#endregion
		
		#region Properties

		/// <summary>
		/// Gets the number of elements contained in the collection.
		/// </summary>
		/// <value></value>
		public int Count
		{
			get { return mList.Count; }
		}
		
		public ISparkline this[int index]
		{
			get {
                // Throws IndexOutOfRangeException rather than the ArgumentOutOfRangeException a
                // List indexer gives. On an empty group the message reads "between 0 and -1".
                if (index < 0 || index >= mList.Count)
                {
                    throw new IndexOutOfRangeException("Invalid index: " + index + " (must be between 0 and " + (mList.Count - 1) + ")");
                }
                return mList[index];
            }
		}

        /// <summary>
        /// Gets or sets the renderer.
        /// </summary>
        /// <value>The renderer.</value>
        public ISparklineRenderer Renderer
        {
            get { return mRenderer; }
            set
            {
                // A null value also fails this check and throws ArgumentException.
                if (!(value is BulletChartSparklineRenderer))
                {
                    throw new ArgumentException("Invalid renderer type - must be BulletChartSparklineRenderer");
                }
                mRenderer = (BulletChartSparklineRenderer)value;
                if (Updated != null)
                    Updated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the setting.
        /// </summary>
        /// <value>The setting.</value>
        public ISparklineSetting Setting
        {
            get { return mSetting; }
            set
            {
                if (!(value is BulletChartSparklineSetting))
                {
                    throw new ArgumentException("Invalid setting type - must be BulletChartSparklineSetting");
                }
                mSetting = (BulletChartSparklineSetting)value;
                // The handler is never detached from a previous setting, so an earlier setting
                // that is replaced still raises Updated on this group.
                mSetting.PropertyChanged += mSetting_PropertyChanged;
                this.FireUpdated();
            }
        }

		private void FireUpdated()
		{
			if (Updated != null)
				Updated(this, EventArgs.Empty);
		}

		void mSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			FireUpdated();
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly
        {
            get { return false; }
        }
		
		#endregion

        #region INotifyItemChanged Members

        public event System.EventHandler ClearItems;

        public event ItemEventHandler ItemAdded;

        public event ItemEventHandler ItemRemoved;

        public event ItemEventHandler ItemUpdated;

        public event System.EventHandler Updated;

        #endregion

        #region ISheetCellRangeSupport Members

        public event ReloadSheetCellRangeEventHandler FormulaChanged;

        public void ReLoadFormula(FpSpread spread, SheetView ownerSheetView)
        {
            // The cast in the loop throws InvalidCastException if the group holds any ISparkline
            // that is not a BulletChartSparkline.
            foreach (BulletChartSparkline sheet in this)
            {
                sheet.ReloadFormula(spread, ownerSheetView);
            }
        }

        public bool ReferenceError
        {
            get { return false; }
        }

        #endregion

        public System.Collections.IEnumerator GetEnumerator1()
        {
            return this.GetEnumerator();
        }
    }
}
