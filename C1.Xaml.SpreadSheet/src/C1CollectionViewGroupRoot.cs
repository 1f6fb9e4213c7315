using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Windows.UI.Xaml;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace C1.Xaml.SpreadSheet
{
    /// <summary>
    ///  Represents the pseudo-group containing the top-level <see cref="C1CollectionViewGroupRegular"/> objects, if any.
    /// </summary>
    internal class C1CollectionViewGroupRoot : C1CollectionViewGroupBase
    {
        #region private fields

        /// <summary>
        /// One entry per group description. A null entry means that level goes through its
        /// GroupDescription instead of a fast accessor.
        /// </summary>
        private IList<GroupDataAccessInfo> _accessInfoList;

        private readonly C1CollectionView _view;
        private bool _isBuilt;

        #endregion


        #region constructor/destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="C1CollectionViewGroupRoot"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        public C1CollectionViewGroupRoot(C1CollectionView view)
            : base(null)
        {
            _view = view;
        }

        #endregion


        #region properties

        internal override IList<GroupDataAccessInfo> AccessInfoList
        {
            get { return _accessInfoList; }
        }

        public bool IsBuilt
        {
            get { return _isBuilt; }
        }

        #endregion


        #region methods

        /// <summary>
        /// Resets this instance to its default state.
        /// </summary>
        internal void Reset()
        {
            _isBuilt = false;

            _accessInfoList = null;
            ChildGroupsAccessInfo = null;
            GroupsHash = null;

            ProtectedItemCount = 0;
            if (ProtectedItems.Count > 0)
            {
                ProtectedItems.Clear();
            }
        }

        /// <summary>
        /// Clears all existing group information and then (re)builds the appropriate group hierarchy based on the Group Descriptions.
        /// </summary>
        internal void BuildGroups()
        {
            // Suppression lasts for the whole rebuild. Resuming raises a single Reset if anything
            // changed, and finally keeps Suppress and Resume balanced even when the build throws.
            SuppressUserNotifications();
            try
            {
                Reset();

                // This must come before EnsureGroupsHash and AddItem. Both of them, and every new
                // regular group's constructor, read AccessInfoList.
                _accessInfoList = CreateAccessInfoList();

                EnsureGroupsHash();

                var exposedList = View.ExposedList;
                int count = exposedList.Count;
                int index;
                for (int ii = 0; ii < count; ii++)
                {
                    // isInitializing is true here, so items are appended in exposed order, hashes
                    // are used, and the returned index is -1.
                    AddItem(exposedList[ii], true, out index, ii);
                }

                // Set only when every item has been added without an exception.
                _isBuilt = true;
            }
            finally
            {
                ResumeUserNotifications();
            }
        }

        private IList<GroupDataAccessInfo> CreateAccessInfoList()
        {
            var groupDescriptions = View.GroupDescriptions;

            GroupDataAccessInfo[] result = new GroupDataAccessInfo[groupDescriptions.Count];

            Type propGroupDescrType = typeof(PropertyGroupDescription);

            TypeInfo pgdTypeInfo = propGroupDescrType.GetTypeInfo();
            MethodInfo namesMatchMi = propGroupDescrType.GetRuntimeMethod("NamesMatch", new[]{ typeof(object), typeof(object) });
            MethodInfo groupNameFromItemMi = propGroupDescrType.GetRuntimeMethod("GroupNameFromItem", new[]{ typeof(object), typeof(int), typeof(CultureInfo) });

            for (int ii = 0; ii < result.Length; ii++ )
            {
                var groupDescr = groupDescriptions[ii];

                var groupDescrType = groupDescr.GetType();

                // A description counts as standard only if it is exactly PropertyGroupDescription,
                // or a subclass that overrides neither NamesMatch nor GroupNameFromItem. Only then
                // can the accessor and string comparer stand in for the description.
                bool isStandardGrDescr = propGroupDescrType.Equals(groupDescrType)
                    || (pgdTypeInfo.IsAssignableFrom(groupDescrType.GetTypeInfo())
                    && !HasOverriddenMethod(namesMatchMi, groupDescrType)
                    && !HasOverriddenMethod(groupNameFromItemMi, groupDescrType));

                if (isStandardGrDescr)
                {
                    var pgDescr = (PropertyGroupDescription)groupDescr;
                    string propertyName = pgDescr.PropertyName;

                    MiscHelpers.GetBindingPathComplexity(propertyName);

                    ValueAccessorBase valueAccessor = new PropertyGroupDescriptorAccessor(pgDescr, ii, View.Culture);

                    // The hash comparer comes from the description's StringComparison.
                    result[ii] = new GroupDataAccessInfo(valueAccessor, ComparisonUtils.GetStringComparer(pgDescr.StringComparison));
                }
                else
                {
                    result[ii] = null;
                }
            }
            return result;
        }

        /// <summary>
        /// GetRuntimeMethod finds the most derived public method with this signature. A different
        /// declaring type means the class overrides the base method.
        /// </summary>
        private static bool HasOverriddenMethod(MethodInfo baseMi, Type overriddenClass)
        {
            var parameters = baseMi.GetParameters();
            Type[] paramTypes = new Type[parameters.Length];
            for (int i = 0; i < paramTypes.Length; i++)
            {
                paramTypes[i] = parameters[i].ParameterType;
            }
            var overriddenMi = overriddenClass.GetRuntimeMethod(baseMi.Name, paramTypes);

            return !baseMi.DeclaringType.Equals(overriddenMi.DeclaringType);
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
            get
            {
                return this;
            }
        }


        /// <summary>
        ///  Gets the level of this group (0-based).
        /// </summary>
        protected override int Level
        {
            get
            {
                // Level -1 makes the root's children level 0, so AccessInfoList[Level + 1]
                // addresses the first description.
                return -1;
            }
        }


        /// <summary>
        /// Gets the immediate parent group.
        /// </summary>
        protected internal override C1CollectionViewGroupBase ParentGroup
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Gets the collection view for which this group hierarchy is built.
        /// </summary>
        protected internal override C1CollectionView View
        {
            get { return _view; }
        }

        #endregion

        #region Notifications 
        //-- Shortcuts for suppressing and resuming the item change notifications.

        private void SuppressUserNotifications()
        {
            ItemsSuppressable.SuppressNotifications();
        }

        private void ResumeUserNotifications()
        {
            ItemsSuppressable.ResumeNotifications();
        }
        #endregion
    }
}
