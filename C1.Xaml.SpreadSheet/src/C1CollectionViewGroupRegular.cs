using System.Collections;
using Windows.Data.Json;
using System.Collections.Generic;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    /// Represents a regular group in a data-generated group hierarchy.
    /// </summary>
    internal class C1CollectionViewGroupRegular : C1CollectionViewGroupBase
    {
        private readonly int _level;
        private readonly C1CollectionViewGroupRoot _rootGroup;
        private readonly C1CollectionViewGroupBase _parentGroup;
        
        #region constructor


        public C1CollectionViewGroupRegular(object name, int level, C1CollectionViewGroupRoot rootGroup, C1CollectionViewGroupBase parentGroup)
            : base(name)
        {
            _level = level;
            _rootGroup = rootGroup;
            _parentGroup = parentGroup;
            // Must come after the fields are assigned, because EnsureGroupsHash reads Level and
            // the root's AccessInfoList. The root's list must already exist when a group is
            // constructed.
            EnsureGroupsHash();
        }

        #endregion

        #region helpers

        private GroupDescription GroupDescription
        {
            // Regular group levels are 0-based and index GroupDescriptions directly.
            get { return View.GroupDescriptions[Level]; }
        }

        internal override IList<GroupDataAccessInfo> AccessInfoList
        {
            get { return RootGroup.AccessInfoList; }
        }

        #endregion

        #region C1CollectionViewGroupBase implementation

        /// <summary>
        /// Gets the collection of groups at level 0. For a 1-level grouping, this is just
        /// the collection of items. For subsequent grouping levels, each item in the collection represents
        /// a group (which can contain subgroups or items).
        /// </summary>
        protected override C1CollectionViewGroupRoot RootGroup
        {
            get { return _rootGroup; }
        }


        /// <summary>
        /// Gets the immediate parent group.
        /// </summary>
        protected internal override C1CollectionViewGroupBase ParentGroup
        {
            get { return _parentGroup; }
        }


        /// <summary>
        ///  Gets the level of this group (0-based).
        /// </summary>
        protected override int Level
        {
            get { return _level; }
        }


        /// <summary>
        /// Gets the collection view for which this group hierarchy is built.
        /// </summary>
        protected internal override C1CollectionView View
        {
            get { return RootGroup.View; }
        }
        #endregion

        #region methods

        internal bool Match(object item)
        {
            // Evaluates the item's name at this group's own level, not the child level.
            return MatchName(GroupNameFromItem(item, Level));
        }

        internal bool MatchName(object name)
        {
            // This group's name is passed first and the candidate second.
            return this.GroupDescription.NamesMatch(Name, name);
        }
        #endregion
    }
}
