using System;
using System.Collections.Generic;

namespace C1.Xaml.SpreadSheet
{
	/// <summary>
	/// Maintains index and rank.
	/// </summary>
	internal class Ranking
	{
		#region Accessors

		/// <summary>
		/// Gets a count of values.
		/// </summary>
		public int Count
		{
			get { return this.rankFromIndex.Count; }
		}

		/// <summary>
		/// Gets a count of ranked indice.
		/// </summary>
		public int RankedCount
		{
			get { return this.indexFromRank.Count; }
		}

		#endregion

		#region Updating rank

		#region Main funtions

		/// <summary>
		/// Gets a rank from a index.
		/// </summary>
		/// <param name="index"> Value index. </param>
		/// <returns> If the index was not in rank, it returns -1. </returns>
		public int RankFromIndex(int index)
		{
			if (index < 0 || this.rankFromIndex.Count <= index)
			{
				return -1;
			}
			return this.rankFromIndex[index];
		}

		/// <summary>
		/// Gets an index from a rank.
		/// </summary>
		/// <param name="rank"> Rank of value. </param>
		/// <returns> If the rank was not in rank value, it returns -1. </returns>
		public int IndexFromRank(int rank)
		{
			if (rank < 0 || this.indexFromRank.Count <= rank)
			{
				return -1;
			}
			return this.indexFromRank[rank];
		}

		#endregion

		#region Move, Remove and Insert values.

		/// <summary>
		/// Virtually moves the index value.
		/// </summary>
		/// <param name="oldIndex"> Raw index before moved. </param>
		/// <param name="newIndex"> Raw index after moved. </param>
		public void VirtualMove(int oldIndex, int newIndex)
		{
			// Both arguments are raw indices, and the moved index takes the rank that newIndex
			// held. For example, with oldRank 1 and newRank 3, the indices at ranks 2 and 3 slide
			// to 1 and 2, and oldIndex lands at 3. Equal ranks change nothing.
			int oldRank = this.rankFromIndex[oldIndex];
			int newRank = this.rankFromIndex[newIndex];

			// In the case where newRank is larger.
			if (oldRank < newRank)
			{
				for (int x = oldRank; x < newRank; x++)
				{
					int buf = this.indexFromRank[x + 1];
					this.indexFromRank[x] = buf;
					this.rankFromIndex[buf] = x;
				}
				this.indexFromRank[newRank] = oldIndex;
				this.rankFromIndex[oldIndex] = newRank;
			}
			else
			{
				for (int x = oldRank; newRank < x; x--)
				{
					int buf = this.indexFromRank[x - 1];
					this.indexFromRank[x] = buf;
					this.rankFromIndex[buf] = x;
				}
				this.indexFromRank[newRank] = oldIndex;
				this.rankFromIndex[oldIndex] = newRank;
			}

			this.CheckInvariant();
		}

		/// <summary>
		/// Virtually removes a value.
		/// </summary>
		/// <param name="index"> Raw index of removed value. </param>
		public void VirtualRemove(int index)
		{
			// Keep a removed rank value.
			int removedRank = this.rankFromIndex[index];

			// Remove a rank value from IndexFromRank.
			this.indexFromRank.RemoveAt(removedRank);

			// Set InvalidRank
			this.rankFromIndex[index] = -1;

			// Modify all rank values after removedRank.
			for (int x = 0; x < this.rankFromIndex.Count; x++)
			{
				// For example, ranks [0,1,2] with index 1 removed become [0,-1,1]. The list length
				// stays the same.
				if (removedRank < this.rankFromIndex[x])
				{
					this.rankFromIndex[x]--;
				}
			}
			CheckInvariant();
		}

		/// <summary>
		/// Virtually insert values.
		/// </summary>
		/// <param name="index">Raw index where inserting values.</param>
		/// <param name="count">Inserting count of values.</param>
		public void OnAdded(int index, int count)
		{
			// Both lists are indexed up to rankFromIndex.Count, so they must have the same length,
			// with no virtually removed entries. For example, an identity of 3 with OnAdded(1, 2)
			// first shifts existing values at or above 1, giving [0,3,4]. Then [1,2] is inserted
			// at position 1 in both lists, giving [0,1,2,3,4].
			int i;

			// Move index and modify rank.
			for (i = 0; i < this.rankFromIndex.Count; i++)
			{
				if (index <= this.rankFromIndex[i])
				{
					this.rankFromIndex[i] += count;
				}
				if (index <= this.indexFromRank[i])
				{
					this.indexFromRank[i] += count;
				}
			}

			// Insert rank and index.
			int[] newRanks = new int[count];
			for (int x = 0; x < count; x++)
			{
				newRanks[x] = x + index;
			}
			this.rankFromIndex.InsertRange(index, newRanks);
			this.indexFromRank.InsertRange(index, newRanks);

			CheckInvariant();
		}

		public void OnAdded(int index, int count, int total)
		{
			// Does nothing unless total leaves room for the inserted rows. After the insert, the
			// remaining rows up to total are appended at the end. For example, with Count 5,
			// OnAdded(2, 1, 8) inserts one row at 2 and then appends two at 6.
			if (total < this.Count + count)
			{
				return;
			}
			// In a case of adding, the present count represent insert position
			this.OnAdded(index, count);
			this.OnAdded(this.Count, total - this.Count);
			CheckInvariant();
		}

		/// <summary>
		/// Virtually removes Values.
		/// </summary>
		/// <param name="index"> Raw index where removing values. </param>
		/// <param name="count"> Removing count of values. </param>
		public void OnRemoved(int index, int count)
		{
			// Remove indexFromRank values.
			int[] removedRanks = new int[count];
			for (int x = 0; x < count; x++)
			{
				// Ranks are read from rankFromIndex before it is shortened. count entries from
				// index onward must exist.
				removedRanks[x] = this.rankFromIndex[x + index];
			}
			Array.Sort(removedRanks);
			for (int x = count - 1; 0 <= x; x--)
			{
				// Remove.
				this.indexFromRank.RemoveAt(removedRanks[x]);
			}

			// Remove rankFromIndex.
			this.rankFromIndex.RemoveRange(index, count);

			// Update index and rank.
			for (int y = 0; y < this.rankFromIndex.Count; y++)
			{
				// Once the entries are gone, stored indices at or above index drop by count, and
				// each rank drops by the number of removed ranks below it.
				int shift = 0;
				foreach (int r in removedRanks)
				{
					if (r < this.rankFromIndex[y])
					{
						shift++;
					}
				}
				this.rankFromIndex[y] -= shift;
				if (index <= this.indexFromRank[y])
				{
					this.indexFromRank[y] -= count;
				}
			}

			this.CheckInvariant();
		}

		/// <summary>
		/// Initializes Rank instance.
		/// </summary>
		/// <param name="count"> New count of ranked values. </param>
		public void OnReset(int count)
		{
			// Restores identity order for count rows. Zero leaves both lists empty.
			this.rankFromIndex.Clear();
			this.indexFromRank.Clear();
			for (int x = 0; x < count; x++)
			{
				this.rankFromIndex.Add(x);
				this.indexFromRank.Add(x);
			}

			this.CheckInvariant();
		}

		#endregion
		#endregion

		#region private

		/// <summary>
		/// Checks the unique value exist in rank and the total number of rank is equal to the index.
		/// </summary>
		private void CheckInvariant()
		{
			// Nothing is enforced directly. Entries of -1 are skipped, and a rank beyond
			// indexFromRank makes the lookup throw ArgumentOutOfRangeException.
			int errorIndex = 0;
			int temp = 0;
			// Check the consistency.
			for (int x = 0; x < this.rankFromIndex.Count; x++)
			{
				int rank = this.rankFromIndex[x];
				if (rank == -1)
				{
					errorIndex++;
					continue;
				}
				temp = this.indexFromRank[rank];
			}
		}

		/// <summary>
		/// The two lists are inverse maps: rankFromIndex[i] == r exactly when indexFromRank[r] ==
		/// i. A rank of -1 marks a virtually removed index, which still counts in Count but not in
		/// RankedCount.
		/// </summary>
		private List<int> rankFromIndex = new List<int>();
		private List<int> indexFromRank = new List<int>();

		#endregion
	}
}
