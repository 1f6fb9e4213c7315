/*
 * Groups bullet-chart sparklines under one shared renderer and one shared setting, exposing them
 * as a mutable collection. Adding an item subscribes to its Updated event, and a change in any
 * item or in the setting is re-raised as the group's own Updated. ItemAdded, ItemRemoved and
 * ClearItems report list changes. XML serialization writes the renderer, the setting and each
 * sparkline as child elements carrying class and assembly names. Because sparklines keep only
 * formula strings after an XML load, ReLoadFormula has to run against a spread before their
 * segments exist again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Runtime.Serialization;
using GrapeCity.CalcEngine;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Chart;
using FarPoint.Win.Spread.Model;

namespace GrapeCity.PointTable.SparkLines
{
	[Serializable]
	public class BulletChartSparklineGroup : ISparklineGroup, ICollection<ISparkline>, IEnumerable<ISparkline>, IEnumerable, FarPoint.Win.ISerializeSupport, ISerializable, INotifyItemChanged, ICloneable, ISheetCellRangeSupport
	{
		public event EventHandler ClearItems;
		public event ItemEventHandler ItemAdded;
		public event ItemEventHandler ItemRemoved;
		public event ItemEventHandler ItemUpdated;
		public event EventHandler Updated;
		/// <summary>
		/// Items are kept in insertion order, and duplicates are allowed because Add does not check
		/// membership.
		/// </summary>
		private List<ISparkline> mList;
		private BulletChartSparklineRenderer mRenderer;
		private BulletChartSparklineSetting mSetting;

		#region Constructor
		/// <summary>
		/// Starts with a default renderer, a default setting and an empty list, and attaches the
		/// setting's PropertyChanged handler so setting edits raise Updated.
		/// </summary>
		public BulletChartSparklineGroup()
		{
			lock (__ENCList)
			{
				__ENCList.Add(new WeakReference(this));
			}
			mRenderer = new BulletChartSparklineRenderer();
			mSetting = new BulletChartSparklineSetting();
			mSetting.PropertyChanged += new PropertyChangedEventHandler(mSetting_PropertyChanged);
			mList = new List<ISparkline>();
		}

		/// <summary>
		/// Replaces the default objects with the stored renderer, setting and list; no handlers are
		/// attached to the setting or to the restored sparklines here.
		/// </summary>
		protected BulletChartSparklineGroup(SerializationInfo info, StreamingContext context)
		{
			lock (__ENCList)
			{
				__ENCList.Add(new WeakReference(this));
			}
			mRenderer = new BulletChartSparklineRenderer();
			mSetting = new BulletChartSparklineSetting();
			mList = new List<ISparkline>();
			mRenderer = (BulletChartSparklineRenderer)info.GetValue("renderer", typeof(BulletChartSparklineRenderer));
			mSetting = (BulletChartSparklineSetting)info.GetValue("setting", typeof(BulletChartSparklineSetting));
			mList = (List<ISparkline>)info.GetValue("list", typeof(List<ISparkline>));
		}

		/// <summary>
		/// The new group shares the given renderer and setting objects. Its list is new but holds
		/// the same sparkline instances, so a change to one sparkline shows in both groups.
		/// </summary>
		protected BulletChartSparklineGroup(BulletChartSparklineRenderer renderer, BulletChartSparklineSetting setting, List<ISparkline> list)
		{
			lock (__ENCList)
			{
				__ENCList.Add(new WeakReference(this));
			}
			mRenderer = new BulletChartSparklineRenderer();
			mSetting = new BulletChartSparklineSetting();
			mList = new List<ISparkline>();
			mRenderer = renderer;
			mSetting = setting;
			mList.AddRange(list);
		}
		#endregion Constructor

		#region ISparklineGroup Members
		/// <summary>
		/// Appends without a duplicate check. Adding the same item twice subscribes its Updated
		/// handler twice, so one change raises the group's Updated twice.
		/// </summary>
		public void Add(ISparkline item)
		{
			mList.Add(item);
			item.Updated += new EventHandler(sparkline_Updated);
			ItemEventHandler handler = ItemAdded;
			if (handler != null)
				handler(this, new ItemEventArgs(item));
		}

		public void Clear()
		{
			mList.Clear();
			EventHandler handler = ClearItems;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Returns a group that shares renderer, setting and sparkline instances with this one.
		/// </summary>
		public object Clone()
		{
			return CloneSetting();
		}

		public ISparklineGroup CloneSetting()
		{
			return new BulletChartSparklineGroup(mRenderer, mSetting, mList);
		}

		public bool Contains(ISparkline item)
		{
			return mList.Contains(item);
		}

		public void CopyTo(ISparkline[] array, int arrayIndex)
		{
			mList.CopyTo(array, arrayIndex);
		}
		/// <summary>
		/// Replaces the list, then walks child elements until the end tag at the starting depth or
		/// the end of input, skipping unknown elements. The setting goes through the Setting
		/// setter, so its handler is attached and Updated fires. Each sparkline goes through Add,
		/// so ItemAdded fires. An empty element returns true with an empty list.
		/// </summary>
		public bool Deserialize(XmlNodeReader r)
		{
			bool bMoveNext = true;
			mList = new List<ISparkline>();
			object obj;
			int depth = r.Depth;
			if (r.IsEmptyElement)
				return true;
			while (true)
			{
				if (bMoveNext)
				{
					if (!r.Read())
						break;
				}
				else
					bMoveNext = true;

				if (r.NodeType == XmlNodeType.Element)
				{
					if (r.Name.Equals("renderer"))
					{
						obj = FarPoint.Win.Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletChartSparklineRenderer));
						if (obj != null)
							mRenderer = (BulletChartSparklineRenderer)obj;
						// The nested read has already moved the reader, so the next pass inspects
						// the current node instead of calling Read again.
						bMoveNext = false;
					}
					else if (r.Name.Equals("setting"))
					{
						obj = FarPoint.Win.Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletChartSparklineSetting));
						if (obj != null)
							this.Setting = (BulletChartSparklineSetting)obj;
						bMoveNext = false;
					}
					else if (r.Name.Equals("sparkline"))
					{
						obj = FarPoint.Win.Serializer.CreateObjectInstanceAndDeserialize(r, typeof(BulletChartSparkline));
						if (obj != null)
							this.Add((BulletChartSparkline)obj);
						bMoveNext = false;
					}
				}
				else if (r.NodeType == XmlNodeType.EndElement && r.Depth == depth)
					break;
			}
			return true;
		}

		public IEnumerator<ISparkline> GetEnumerator()
		{
			return mList.GetEnumerator();
		}

		public System.Collections.IEnumerator GetNonGenericEnumerator()
		{
			return this.GetEnumerator();
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("renderer", mRenderer);
			info.AddValue("setting", mSetting);
			info.AddValue("list", mList);
		}

		/// <summary>
		/// Raises ItemRemoved and unsubscribes even when the item was not in the list; the return
		/// value tells whether it was. The unsubscribe works because a new delegate to the same
		/// method and target compares equal to the one added.
		/// </summary>
		public bool Remove(ISparkline item)
		{
			bool b = mList.Remove(item);
			ItemEventHandler handler = ItemRemoved;
			if (handler != null)
				handler(this, new ItemEventArgs(item));
			item.Updated -= new EventHandler(sparkline_Updated);
			return b;
		}

		/// <summary>
		/// Returns true, and each sparkline must implement ISerializeSupport or the cast throws.
		/// Deserialize matches the child elements by name rather than by position.
		/// </summary>
		public bool Serialize(XmlTextWriter w)
		{
			int i, iItemCount;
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


			iItemCount = mList.Count;
			for (i = 0; i < iItemCount; i++)
			{
				w.WriteStartElement("sparkline");
				w.WriteAttributeString("class", mList[i].GetType().FullName);
				w.WriteAttributeString("assembly", mList[i].GetType().Assembly.FullName);
				((FarPoint.Win.ISerializeSupport)mList[i]).Serialize(w);
				w.WriteEndElement();
			}

			return true;
		}
		#endregion
		#region events process

		private void sparkline_Updated(object sender, EventArgs e)
		{
			EventHandler eh = this.Updated;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}
		#endregion events process
		#region property
		#region ISparklineGroup Members
		public int Count
		{
			get
			{
				return mList.Count;
			}
		}

		/// <summary>
		/// Checks bounds itself to name the valid range: with 3 items, index 3 throws saying the
		/// index must be between 0 and 2, and with an empty list the upper bound reads -1.
		/// </summary>
		public ISparkline this[int index]
		{
			get
			{
				if (index < 0 || index >= mList.Count)
					throw new IndexOutOfRangeException("Invalid index: " + index.ToString() + " (must be between 0 and " + (mList.Count - 1).ToString() + ")");
				return mList[index];
			}
		}

		public ISparklineRenderer Renderer
		{
			get
			{
				return this.mRenderer;
			}
			// Accepts only a BulletChartSparklineRenderer, otherwise throws ArgumentException, and
			// raises Updated after storing it.
			set
			{
				if (!(value is BulletChartSparklineRenderer))
					throw new ArgumentException("Invalid renderer type - must be BullerChartSparklineRenderer");

				this.mRenderer = (BulletChartSparklineRenderer)value;

				EventHandler h = this.Updated;
				if (h != null)
					h(this, EventArgs.Empty);

			}
		}

		public ISparklineSetting Setting
		{
			get
			{
				return mSetting;
			}
			// Accepts only a BulletChartSparklineSetting and subscribes to its PropertyChanged, so
			// later edits to it raise Updated.
			set
			{
				if (!(value is BulletChartSparklineSetting))
					throw new ArgumentException("Invalid setting type - must be BulletChartSparklineSetting");
				this.mSetting = (BulletChartSparklineSetting)value;
				this.mSetting.PropertyChanged += new PropertyChangedEventHandler(mSetting_PropertyChanged);
				this.FireUpdated();
			}

		}

		private void FireUpdated()
		{
			EventHandler handler1 = this.Updated;
			if (handler1 != null)
				handler1(this, EventArgs.Empty);
		}

		/// <summary>
		/// Any property change on the shared setting becomes one Updated event for the whole group.
		/// </summary>
		private void mSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.FireUpdated();
		}
		#endregion
		#endregion property
		#region ICollection<ISparkline> Members

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.mList.GetEnumerator();
		}

		#endregion

		#region ISheetCellRangeSupport Members

		public event ReloadSheetCellRangeEventHandler FormulaChanged;

		/// <summary>
		/// Reloads the formulas of every item; each item must be a BulletChartSparkline or the cast
		/// throws InvalidCastException.
		/// </summary>
		public void ReLoadFormula(FpSpread spread, SheetView ownerSheetView)
		{
			foreach (ISparkline item in this) {
				((BulletChartSparkline)item).ReloadFormula(spread, ownerSheetView);
			}
		}

		public bool ReferenceError
		{
			get
			{
				return false;
			}
		}

		#endregion
		private static List<WeakReference> __ENCList = new List<WeakReference>();
	}

}
