using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Class that is the base for the <see cref="C1CollectionViewGroupRoot"/> and <see cref="C1CollectionViewGroupRegular"/> classes.
    /// </summary>
    internal abstract class C1CollectionViewGroupBase : CollectionViewGroup
    {
        #region private fields

        /// <summary>
        /// Set only when the child level has a GroupDataAccessInfo. Lookups use it only while
        /// groups are being initialized.
        /// </summary>
        private GroupHashtable _groupsHash;

        private GroupDataAccessInfo _childGroupsaccessInfo;

        #endregion


        #region GroupHashTable

        /// <summary>
        ///  Subclass of <see cref="Dictionary{TKey, TValue}"/>. 
        /// </summary>
        protected class GroupHashtable : Dictionary<object, C1CollectionViewGroupRegular>
        {
            /// <summary>
            /// Wraps the level's comparer, so group names are matched with the same string
            /// comparison that the access info supplies.
            /// </summary>
            public GroupHashtable(IEqualityComparer comparer)
                : base(new ValueConversionUtils.ObjectEqualityComparerWrapper(comparer))
            {
            }
        }

        #endregion


        #region constructor/destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="C1CollectionViewGroupBase"/> class. 
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        protected C1CollectionViewGroupBase(object name)
            : base(name)
        {
        }

        #endregion


        #region properties

        /// <summary>
        /// Gets the collection of groups at level 0. For a 1-level grouping, this is just
        /// the collection of items. For subsequent grouping levels, each item in the collection represents
        /// a group (which can contain subgroups or items).
        /// </summary>
        protected abstract C1CollectionViewGroupRoot RootGroup { get; }

        /// <summary>
        ///  Gets the level of this group (0-based).
        /// </summary>
        protected abstract int Level { get; }


        /// <summary>
        /// Gets the immediate parent group.
        /// </summary>
        protected internal abstract C1CollectionViewGroupBase ParentGroup { get; }

        /// <summary>
        /// Gets the collection view for which this group hierarchy is built.
        /// </summary>
        protected internal abstract C1CollectionView View { get; }


        /// <summary>
        /// Gets the hash table that maps all 1st level group name keys to corresponding groups.
        /// </summary>
        protected GroupHashtable GroupsHash
        {
            get { return _groupsHash; }
            set { _groupsHash = value; }
        }

        protected GroupDataAccessInfo ChildGroupsAccessInfo
        {
            get { return _childGroupsaccessInfo; }
            set { _childGroupsaccessInfo = value; }
        }

        internal abstract IList<GroupDataAccessInfo> AccessInfoList { get; }
        #endregion


        #region helper methods

        /// <summary>
        /// Stands in for a null group name, because Dictionary rejects null keys.
        /// </summary>
        private static readonly object _nullKey = new object();

        private bool UseGroupsHash
        {
            get { return GroupsHash != null; }
        }

        #endregion


        #region CollectionViewGroup implementation

        public override bool IsBottomLevel
        {
            // The root has level -1. With zero group descriptions the root is the bottom level (-1
            // == 0 - 1), and items go straight into it.
            get { return Level == View.GroupDescriptions.Count - 1; }
        }
        #endregion


        /// <summary>
        /// The index counts leaf items across this subtree. For child counts 3 and 4, index 5 skips
        /// the first child and becomes index 2 in the second child.
        /// </summary>
        internal object GetItemAt(int index)
        {
            int totalCount = ProtectedItemCount;
            // ProtectedItemCount counts leaves, so a valid index is 0 to ItemCount - 1.
            if (index < 0 || index >= totalCount)
            {
                throw new System.IndexOutOfRangeException();
            }

            if (IsBottomLevel)
            {
                return ProtectedItems[index];
            }

            var items = ProtectedItems;
            int count = items.Count;
            C1CollectionViewGroupBase childGroup = null;
            for (int ii = 0; ii < count; ii++)
            {
                childGroup = (C1CollectionViewGroupBase)items[ii];
                int childItemsCount = childGroup.ProtectedItemCount;
                if (index < childItemsCount)
                {
                    break;
                }
                index -= childItemsCount;
            }
            return childGroup.GetItemAt(index);
        }



        /// <summary>
        /// Adds the given item to the appropriate level of this grouping level and all chile subgroups in all nested levels.
        /// </summary>
        /// <param name="item">
        /// The item to add.
        /// </param>
        /// <param name="isInitializing">
        /// True, if the group building was not not performed. When the collection is populated 
        /// after its creation the method is called with this parameter equal to false.
        /// </param>
        /// <param name="exposedListIdx">
        /// The index value this item will occupy in the exposed list after the "exposed build" takes place.
        /// </param>
        protected internal void AddItem(object item, bool isInitializing, out int index, int exposedListIdx)
        {
            // Holds the level of parentGroup during the descent. It starts at -1 to match the
            // root, which is where BuildGroups calls this method.
            int level = -1;

            //-- find the appropriate level
            C1CollectionViewGroupBase parentGroup = this;
            // Descends through groups that already exist. Each group it passes counts the new item
            // before the walk moves down.
            while (!parentGroup.IsBottomLevel)
            {
                var groupName = parentGroup.GroupNameFromItem(item, level + 1);

                var nextGroup = parentGroup.FindGroupByName(groupName, isInitializing);

                if (nextGroup == null)
                {
                    //-- the next level does not yet have necessary instance of the item group
                    break;
                }

                //do the work item processing procedure on the level of 'nextGroup'
                parentGroup.ProtectedItemCount += 1;

                //go deeper into another level
                level++;
                parentGroup = nextGroup;
            }


            //-- add item & necessary group objects (if needed) to the appropriate level and level lower
            int groupInsertIdx;
            // A group on the item's path is missing, so a new chain is created from here down to
            // the bottom level. While initializing, the new group is appended, because items
            // arrive in exposed-list order. Otherwise it goes right after the group that holds the
            // nearest earlier item.
            if (!parentGroup.IsBottomLevel)
            {

                //-- find index to insert newly crated group at
                groupInsertIdx = isInitializing ? parentGroup.ProtectedItems.Count
                                                : parentGroup.FindPreviousGroupIndex(exposedListIdx, level + 1) + 1;

                //-- insert new groups
                while (!parentGroup.IsBottomLevel)
                {
                    var groupName = parentGroup.GroupNameFromItem(item, level + 1);

                    var newGroup = new C1CollectionViewGroupRegular(groupName, level + 1, RootGroup, parentGroup);

                    // The hash only gets groups created during initialization. This matches
                    // FindGroupByName, which consults the hash only while isInitializing is true.
                    if (isInitializing && parentGroup.UseGroupsHash)
                    {
                        parentGroup.AddGroupToHash(newGroup);
                    }

                    //do the work item processing procedure on the level of 'newGroup'
                    parentGroup.ProtectedItems.Insert(groupInsertIdx, newGroup);
                    parentGroup.ProtectedItemCount += 1;

                    //go deeper into another level
                    level++;
                    parentGroup = newGroup;
                    // A newly created group has no children yet, so the next new level always goes
                    // at index 0.
                    groupInsertIdx = 0;
                }
            }

            //-- add the item to the 'leaf' group
            int itemInsertIdx = 0;
            // While initializing, items arrive in exposed-list order, so appending keeps the group
            // in that order.
            if (isInitializing)
            {
                itemInsertIdx = parentGroup.ProtectedItems.Count;
            }
            else if (parentGroup.ProtectedItems.Count > 0)
            {
                // Otherwise the item goes after the last item of this group that comes before
                // exposedListIdx in the exposed list.
                itemInsertIdx = DetermineNewItemIndexInGroup(parentGroup, exposedListIdx);
            }

            parentGroup.ProtectedItems.Insert(itemInsertIdx, item);
            parentGroup.ProtectedItemCount += 1;

            //-- calculate the item index (within the whole source collection)   
            index = isInitializing ? -1 : GetItemIndex(parentGroup, itemInsertIdx);
        }





        /// <summary>
        /// Walks the first leaf item of each bottom-level group in tree order, in step with the
        /// exposed list. It stops at exposedListIdx and returns the sibling index, at the given
        /// level, of the last group that starts before that position. It relies on the exposed list
        /// and the tree having the same order. When no group starts earlier it returns -1, and the
        /// caller then inserts at 0.
        /// </summary>
        private int FindPreviousGroupIndex(int exposedListIdx, int level)
        {
            var exposedList = View.ExposedList;
            ItemsInGroupTreeEnumerator enumerator = new ItemsInGroupTreeEnumerator(RootGroup.ProtectedItems, true,
                                                                                   ItemsInGroupTreeEnumerator.
                                                                                       EnumerationMode.
                                                                                       FirstInGroupItems);
            List<int> groupIndexes = null;

            int groupCount = View.GroupDescriptions.Count;

            int i = -1;
            bool loop = true;
            while (loop && enumerator.MoveNext())    //-- these two loops that are naturally nested are combined into a single loop just for less code writing
            {
                var currentItem = enumerator.Current;
                i++;
                // Advances i through the exposed list until it meets the current group's first
                // item, or reaches exposedListIdx. Reaching exposedListIdx ends both loops.
                while (true)   //the line is not to read by people, just to emphasize the idea
                {
                    if (i == exposedListIdx)
                    {
                        loop = false;
                        break;
                    }
                    if (exposedList[i] == currentItem)
                    {
                        groupIndexes = new List<int>(groupCount);
                        enumerator.FillCurrentGroupIndexes(groupIndexes);
                        break; //we've found in the exposed items list the item we are about to add, so break the inner loop
                    }
                    i++;
                }
            }

            if (groupIndexes == null)
            {
                System.Diagnostics.Debug.Assert(false, "Should not happen.");
                return -1;
            }

            // groupIndexes holds one entry per level, outermost first, so this entry picks the
            // group at the requested level.
            return groupIndexes[level];
        }

        /// <summary>
        /// Same step-by-step walk over this group's items. j ends on the last item found before
        /// exposedListIdx. For items a, b and an exposed list a, x, b, new at index 3, j is 1 and
        /// the result is 2. When no item comes earlier, the result is 0.
        /// </summary>
        private int DetermineNewItemIndexInGroup(C1CollectionViewGroupBase group, int exposedListIdx)
        {
            var exposedList = View.ExposedList;
            var items = group.ProtectedItems;
            if (items.Count == 0)
            {
                return 0;
            }

            int i = -1;
            int j = -1;
            bool loop = true;
            for (int jj = 0; loop && jj < items.Count; jj++)       //-- these two loops that are naturally nested are combined into a single loop just for less code writing
            {
                var item = items[jj];
                i++;
                while (true)  //the line is not to read by people, just to emphasize the idea
                {
                    if (i == exposedListIdx)
                    {
                        loop = false;
                        break;
                    }
                    if (exposedList[i] == item)
                    {
                        j = jj;
                        break; //we've found in the exposed items list the item we are about to add, so break the inner loop
                    }
                    i++;
                }
            }

            return j + 1;
        }


        /// <summary>
        /// Removes the specified item from all nested levels up to and including
        /// both the appropriate leaf-level group and all its parent groups.
        /// </summary>
        /// <param name="item">
        /// The item to remove.
        /// </param>
        /// <returns>
        /// The pre-removal zero-based index of the item within its group, if removed; otherwise, -1.
        /// </returns>
        protected internal int RemoveItem(object item)
        {
            // The result is the item's flattened position within this subtree, not within a single
            // leaf group.
            int itemIndex = -1;

            if (IsBottomLevel)
            {
                itemIndex = ProtectedItems.IndexOf(item);
                if (itemIndex >= 0)
                {
                    ProtectedItems.RemoveAt(itemIndex);
                }
            }
            else
            {
                int skippedItems = 0;
                var items = ProtectedItems;
                int count = items.Count;
                for (int ii = 0; ii < count; ii++)
                {
                    var childGroup = (C1CollectionViewGroupRegular)items[ii];
                    itemIndex = childGroup.RemoveItem(item);
                    if (itemIndex >= 0)
                    {
                        // Adds the leaf counts of the earlier siblings. For counts 2 and 3,
                        // position 1 in the second child becomes 3.
                        itemIndex += skippedItems;

                        // Drops a child group once its last item is gone, so empty groups never
                        // stay in the tree.
                        if (childGroup.ProtectedItemCount == 0)
                        {
                            ProtectedItems.RemoveAt(ii);
                        }

                        break;
                    }
                    else
                    {
                        skippedItems += childGroup.ProtectedItemCount;
                    }
                }
            }

            if (itemIndex >= 0)
            {
                // As the recursion unwinds, each group on the item's path decrements its own count
                // once.
                ProtectedItemCount--;
            }

            return itemIndex;
        }


        /// <summary>
        /// Ensures the group hash is inialized if appropriate. 
        /// </summary>
        /// <remarks>
        /// Call this method in the constructor of the inherited class.
        /// </remarks>
        protected void EnsureGroupsHash()
        {
            // Must run after the root's AccessInfoList is set, because it indexes that list at
            // Level + 1. No hash is built for bottom-level groups, or when the child level has no
            // access info.
            if (!IsBottomLevel)
            {
                ChildGroupsAccessInfo = AccessInfoList[Level + 1];
                if (ChildGroupsAccessInfo != null)
                {
                    GroupsHash = new GroupHashtable(ChildGroupsAccessInfo.EqualityComparer);
                }
            }
        }


        /// <summary>
        /// Evaluates the name of the group from the given item.
        /// </summary>
        /// <param name="item">
        ///  The item to evaluate.
        /// </param>
        /// <param name="level">
        /// The group level for which to evaluate the name.
        /// </param>
        /// <returns>
        ///  The evaluated group name.
        /// </returns>
        protected object GroupNameFromItem(object item, int level)
        {
            var accessInfo = AccessInfoList[level];
            if (accessInfo != null)
            {
                // ReadValue returns null when reading fails, so such items are grouped under the
                // null name.
                return accessInfo.ValueAccessor.ReadValue(item);
            }
            // Fallback for levels without access info: the group description evaluates the name
            // with the view's culture.
            return View.GroupDescriptions[level].GroupNameFromItem(item, level, View.Culture);
        }


        internal static object GetNonNullKey(object key)
        {
            return key != null ? key : _nullKey;
        }

        /// <summary>
        /// Calculates and returns the index of the given item -- how far the given item stays from the first item in the source collection
        /// in number of items (example: internal items list[0], externalItemsList[0], internal itemsList[1], externalItemsList[1], etc -- external
        /// items alternate with indexes of 1).
        /// </summary>
        /// <param name="leafGroup">
        /// The leaf-level group the item is placed in.
        /// </param>
        /// <param name="indexInGroup">
        /// The index of the item within the leaf-level group where the item resides.
        /// </param>
        /// <returns>
        ///  The calculated item index.
        /// </returns>
        static private int GetItemIndex(C1CollectionViewGroupBase leafGroup, int indexInGroup)
        {
            // Adds the leaf counts of all earlier siblings at each level, up to the root. Example:
            // the leaf group is the root's second child, and the first child has 4 items; position
            // 1 in the leaf group gives 4 + 1 = 5.
            int result = 0;

            C1CollectionViewGroupBase child = leafGroup;
            for (C1CollectionViewGroupBase parent = leafGroup.ParentGroup; parent != null; parent = parent.ParentGroup)
            {
                // P.S. for this to work we assume the 'groups' collection does not contain any 'gaps', i.e.,
                // groups are located regularly and immediately with respect to each other
                // otherwise we need to enumerate our collection and sum up the group count (or item count)  
                foreach (C1CollectionViewGroupBase item in parent.ProtectedItems)
                {
                    if (item == child)
                    {
                        break;
                    }
                    result += item.ProtectedItemCount;
                }

                child = parent;
            }

            return result + indexInGroup;
        }


        private C1CollectionViewGroupRegular FindGroupForItem(object item, bool isInitializing)
        {
            return FindGroupByName(GroupNameFromItem(item, Level + 1), isInitializing);
        }

        private C1CollectionViewGroupRegular FindGroupByName(object name, bool isInitializing)
        {
            // The hash is used only while initializing. Other lookups scan the children with the
            // group description's NamesMatch.
            if (isInitializing && UseGroupsHash) //-- if looking for a group on initialization phase and using hash table for groups
            {
                return FindGroupByNameUsingHash(name);
            }
            return FindGroupByNameUsingExhaustion(name);
        }

        private void AddGroupToHash(C1CollectionViewGroupRegular group)
        {
            GroupsHash.Add(GetNonNullKey(group.Name), group);
        }

        private C1CollectionViewGroupRegular FindGroupForItemUsingHash(object item)
        {
            return FindGroupByNameUsingHash(GroupNameFromItem(item, Level + 1));
        }

        private C1CollectionViewGroupRegular FindGroupByNameUsingHash(object name)
        {
            C1CollectionViewGroupRegular group;
            if (GroupsHash.TryGetValue(GetNonNullKey(name), out group))
            {
                return group;
            }
            return null;
        }

        private C1CollectionViewGroupRegular FindGroupForItemUsingExhaustion(object item)
        {
            return FindGroupByNameUsingExhaustion(GroupNameFromItem(item, Level + 1));
        }

        private C1CollectionViewGroupRegular FindGroupByNameUsingExhaustion(object name)
        {
            foreach (C1CollectionViewGroupRegular group in ProtectedItems)
            {
                if (group.MatchName(name))
                {
                    return group;
                }
            }
            return null;
        }


        internal int IndexOfItem(object item, bool canOptimize)
        {
            if (canOptimize)
            {
                return IndexOfItemOptimized(item);
            }
            return IndexOfItemEquilityCompareOnly(item);
        }

        internal int IndexOfItemOptimized(object item)
        {
            if (IsBottomLevel)
            {
                // Binary search assumes that the leaf group's items are ordered by ActualComparer.
                IComparer<object> comparer = View.ActualComparer;

                if (comparer != null)
                {
                    int foundIdx = C1CollectionView.FindInSortedList(ProtectedItems.InternalList, item, comparer);
                    // A negative result from the sorted search means the item was not found, and
                    // it is reported as -1.
                    return foundIdx >= 0 ? foundIdx : -1;
                }
                return ProtectedItems.IndexOf(item);
            }

            int itemIdx = -1;
            int skippedItems = 0;
            foreach (C1CollectionViewGroupRegular childGroup in ProtectedItems)
            {
                // Groups with fewer than 5 items are searched directly, without evaluating the
                // group name. Larger groups are searched only when the item's name matches.
                if (childGroup.ProtectedItemCount < 5 || childGroup.Match(item))
                {
                    //-- if there are frew child items then no reason to do comparisons, so just say the item woule be contained here    
                    itemIdx = childGroup.IndexOfItemOptimized(item);
                }
                if (itemIdx >= 0)
                {
                    return skippedItems + itemIdx;
                }
                skippedItems += childGroup.ProtectedItemCount;
            }
            return -1;
        }

        /// <summary>
        /// Full scan by equality at every level, with no assumptions about sort order or group
        /// names.
        /// </summary>
        internal int IndexOfItemEquilityCompareOnly(object item)
        {
            if (IsBottomLevel)
            {
                return ProtectedItems.IndexOf(item);
            }

            int idx = -1;
            int skippedItems = 0;

            foreach (C1CollectionViewGroupRegular childGroup in ProtectedItems)
            {
                idx = childGroup.IndexOfItemEquilityCompareOnly(item);
                if (idx >= 0)
                {
                    return skippedItems + idx;
                }

                skippedItems += childGroup.ProtectedItemCount;
            }

            return -1;

        }

    }
}
