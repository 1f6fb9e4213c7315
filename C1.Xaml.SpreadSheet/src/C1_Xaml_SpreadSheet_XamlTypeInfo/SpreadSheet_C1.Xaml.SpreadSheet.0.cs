/*
 * Maps a long member name, made of an owning type's full name, a dot and a short member name, to a
 * newly built XamlMember that describes that member for XAML loading. The switch matches the exact
 * string, looks up the owning type with GetXamlTypeByName, constructs the member from this
 * provider, the short name and a type-name string, and then applies flags: dependency property,
 * attachable with a target type, or read-only. Getter and setter delegates are then attached;
 * their numbered names rise in case order. A name that matches no case, null included, leaves the
 * result null.
 */
namespace C1.Xaml.SpreadSheet.C1_Xaml_SpreadSheet_XamlTypeInfo {
    internal partial class XamlTypeInfoProvider {
        /// <summary>
        /// Returns a new XamlMember for a recognised long name, otherwise null. Matching is ordinal
        /// and case-sensitive, so a lower-case prefix or a trailing space misses every label. Each
        /// call allocates a fresh object, so two calls with the same name give two distinct
        /// members; any caching is up to the caller.
        /// </summary>
        private Windows.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            // Starts as null so that a name with no matching section passes through the switch
            // untouched and the method returns null instead of throwing.
            XamlMember xamlMember = null;
            // Each C# switch section must end in a jump and every label must be distinct, so each
            // long name reaches exactly one section, and a duplicated label fails to compile.
            // Section order does not affect which section runs, so entries for one owner can be
            // scattered, as with C1HeaderedContentControl here and again near the end.
            switch (longMemberName)
            {
                // Worked trace: 'C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderBackground'
                // splits at its last dot into owner 'C1.Xaml.SpreadSheet.C1HeaderedContentControl'
                // and short name 'HeaderBackground'. This section looks up that owner, builds a
                // Brush-typed member, flags it as a dependency property and binds accessor pair 0.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderBackground":
                    // xamlUserType is declared here, in the first section, and every later section
                    // assigns the same variable, because all switch sections share one scope.
                    // Moving or deleting this section would leave the later assignments without a
                    // declaration. The cast through object lets a null lookup result pass, but an
                    // object of another type throws InvalidCastException before the member is
                    // built.
                    XamlUserType xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    // The constructor takes this provider, the short member name and the member's
                    // type name as a plain string. Type names are stored as spelled: full names
                    // for platform and library types, and bare names such as Boolean, Double and
                    // Int32 for some system types.
                    xamlMember = new XamlMember(this, "HeaderBackground", "Windows.UI.Xaml.Media.Brush");
                    // The flag calls come before the accessors here, and the same order recurs in
                    // every section. In read-only sections SetIsReadOnly is called after the
                    // Getter is set.
                    xamlMember.SetIsDependencyProperty();
                    // The getter and setter names share index 0 and the owner_member suffix. A new
                    // entry takes the next free number, and its get_ and set_ names must carry the
                    // same number and suffix.
                    xamlMember.Getter = get_0_C1HeaderedContentControl_HeaderBackground;
                    // Setter is assigned only in writable sections. Sections that call
                    // SetIsReadOnly never touch Setter in this method.
                    xamlMember.Setter = set_0_C1HeaderedContentControl_HeaderBackground;
                    // break ends the section; without a jump here, C# would reject the code,
                    // because control may not run on into the next label.
                    break;
                // First C1DropDownButton entry. Its MouseOverBrush stays apart from the same-named
                // members of C1ListBox, C1TabItem, C1NumericBox and others, because the owner's
                // full name is part of every label.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_1_C1DropDownButton_MouseOverBrush;
                    xamlMember.Setter = set_1_C1DropDownButton_MouseOverBrush;
                    break;
                // FocusBrush takes accessor index 2, right after MouseOverBrush at 1. Indices
                // follow case order, not grouping by owner.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.FocusBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "FocusBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_2_C1DropDownButton_FocusBrush;
                    xamlMember.Setter = set_2_C1DropDownButton_FocusBrush;
                    break;
                // PressedBrush ends three consecutive Brush-typed C1DropDownButton members,
                // indices 1 to 3, all writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.PressedBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "PressedBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_3_C1DropDownButton_PressedBrush;
                    xamlMember.Setter = set_3_C1DropDownButton_PressedBrush;
                    break;
                // The switch returns to C1HeaderedContentControl between C1DropDownButton entries.
                // The interleaving is harmless because sections are chosen by label, not by
                // position.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_4_C1HeaderedContentControl_HeaderForeground;
                    xamlMember.Setter = set_4_C1HeaderedContentControl_HeaderForeground;
                    break;
                // CornerRadius uses the struct type name 'Windows.UI.Xaml.CornerRadius'.
                // C1TabItemBorder and C1TabItemPresenter register CornerRadius members with type
                // 'Double' instead.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "CornerRadius", "Windows.UI.Xaml.CornerRadius");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_5_C1DropDownButton_CornerRadius;
                    xamlMember.Setter = set_5_C1DropDownButton_CornerRadius;
                    break;
                // Vertical and horizontal header alignment are separate members with their own
                // platform enum type names and separate accessor pairs, 6 and 7.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.VerticalHeaderAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "VerticalHeaderAlignment", "Windows.UI.Xaml.VerticalAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_6_C1HeaderedContentControl_VerticalHeaderAlignment;
                    xamlMember.Setter = set_6_C1HeaderedContentControl_VerticalHeaderAlignment;
                    break;
                // Same owner as the previous section; only the short name, the type string and
                // accessor index 7 differ.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HorizontalHeaderAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HorizontalHeaderAlignment", "Windows.UI.Xaml.HorizontalAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_7_C1HeaderedContentControl_HorizontalHeaderAlignment;
                    xamlMember.Setter = set_7_C1HeaderedContentControl_HorizontalHeaderAlignment;
                    break;
                // HeaderPadding is typed 'Windows.UI.Xaml.Thickness', the same type string
                // C1ListViewerPanel.Padding uses later, where that member is read-only.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderPadding":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderPadding", "Windows.UI.Xaml.Thickness");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_8_C1HeaderedContentControl_HeaderPadding;
                    xamlMember.Setter = set_8_C1HeaderedContentControl_HeaderPadding;
                    break;
                // Trace of a Boolean member: 'C1.Xaml.SpreadSheet.C1DropDownButton.IsDropDownOpen'
                // yields short name 'IsDropDownOpen', type 'Boolean', the dependency flag and
                // accessors get_9 and set_9.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.IsDropDownOpen":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "IsDropDownOpen", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_9_C1DropDownButton_IsDropDownOpen;
                    xamlMember.Setter = set_9_C1DropDownButton_IsDropDownOpen;
                    break;
                // Six Double-typed C1DropDownButton size members follow, DropDownHeight through
                // MinDropDownWidth, indices 10 to 15, each a writable dependency property.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.DropDownHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "DropDownHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_10_C1DropDownButton_DropDownHeight;
                    xamlMember.Setter = set_10_C1DropDownButton_DropDownHeight;
                    break;
                // DropDownWidth, index 11, is registered in its own section and is not linked to
                // DropDownHeight at index 10.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.DropDownWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "DropDownWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_11_C1DropDownButton_DropDownWidth;
                    xamlMember.Setter = set_11_C1DropDownButton_DropDownWidth;
                    break;
                // The Max and Min size members are independent registrations. This method relates
                // none of their values, so no minimum-below-maximum rule is enforced here.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.MaxDropDownHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "MaxDropDownHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_12_C1DropDownButton_MaxDropDownHeight;
                    xamlMember.Setter = set_12_C1DropDownButton_MaxDropDownHeight;
                    break;
                // MaxDropDownWidth is index 13. Looking up
                // 'C1.Xaml.SpreadSheet.C1DropDownButton.MaxDropDownWidth' returns a Double-typed
                // dependency member with both accessors.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.MaxDropDownWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "MaxDropDownWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_13_C1DropDownButton_MaxDropDownWidth;
                    xamlMember.Setter = set_13_C1DropDownButton_MaxDropDownWidth;
                    break;
                // MinDropDownHeight, index 14, opens the pair of minimum members that mirrors the
                // maximum pair just above.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.MinDropDownHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "MinDropDownHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_14_C1DropDownButton_MinDropDownHeight;
                    xamlMember.Setter = set_14_C1DropDownButton_MinDropDownHeight;
                    break;
                // MinDropDownWidth, index 15, is the last of the six Double size members.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.MinDropDownWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "MinDropDownWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_15_C1DropDownButton_MinDropDownWidth;
                    xamlMember.Setter = set_15_C1DropDownButton_MinDropDownWidth;
                    break;
                // DropDownDirection is typed by the library's full enum name
                // 'C1.Xaml.SpreadSheet.DropDownDirection', in the same form used for every C1 type
                // name in this switch.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.DropDownDirection":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "DropDownDirection", "C1.Xaml.SpreadSheet.DropDownDirection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_16_C1DropDownButton_DropDownDirection;
                    xamlMember.Setter = set_16_C1DropDownButton_DropDownDirection;
                    break;
                // AutoClose on C1DropDownButton, index 17, is separate from C1Menu.AutoClose at
                // index 140. Both are Boolean dependency properties.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.AutoClose":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "AutoClose", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_17_C1DropDownButton_AutoClose;
                    xamlMember.Setter = set_17_C1DropDownButton_AutoClose;
                    break;
                // The type name of AutoSizeMode repeats the member name under C1.Xaml.SpreadSheet.
                // The short name and the type string are separate arguments and need not match.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.AutoSizeMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "AutoSizeMode", "C1.Xaml.SpreadSheet.AutoSizeMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_18_C1DropDownButton_AutoSizeMode;
                    xamlMember.Setter = set_18_C1DropDownButton_AutoSizeMode;
                    break;
                // First read-only member. It is still flagged as a dependency property, receives
                // Getter 19 and no Setter, and SetIsReadOnly follows the Getter.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_19_C1DropDownButton_IsMouseOver;
                    // SetIsReadOnly comes after the Getter is assigned, the same order used in
                    // every read-only section of this switch.
                    xamlMember.SetIsReadOnly();
                    break;
                // IsFocused follows the same read-only dependency pattern. Index 20 has only a
                // get_ name, so some numbers have no set_ counterpart.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.IsFocused":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "IsFocused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_20_C1DropDownButton_IsFocused;
                    xamlMember.SetIsReadOnly();
                    break;
                // ValidationDecoratorStyle, typed 'Windows.UI.Xaml.Style', also appears on
                // C1TreeView, C1NumericBox and C1TextBoxBase, each under its own label and index.
                case "C1.Xaml.SpreadSheet.C1DropDownButton.ValidationDecoratorStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDownButton");
                    xamlMember = new XamlMember(this, "ValidationDecoratorStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_21_C1DropDownButton_ValidationDecoratorStyle;
                    xamlMember.Setter = set_21_C1DropDownButton_ValidationDecoratorStyle;
                    break;
                // Header is typed 'Object'. C1HierarchicalPresenter, C1RadialMenuItem and
                // C1TabItem register their own Object-typed Header members.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.Header":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_22_C1HeaderedContentControl_Header;
                    xamlMember.Setter = set_22_C1HeaderedContentControl_Header;
                    break;
                // HeaderTemplate uses 'Windows.UI.Xaml.DataTemplate', the same type string given
                // below to C1ItemsControl.ItemsPanel.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_23_C1HeaderedContentControl_HeaderTemplate;
                    xamlMember.Setter = set_23_C1HeaderedContentControl_HeaderTemplate;
                    break;
                // Five header font members follow, indices 24 to 28. HeaderFontSize is 'Double';
                // family, stretch, style and weight use full platform type names.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderFontFamily":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderFontFamily", "Windows.UI.Xaml.Media.FontFamily");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_24_C1HeaderedContentControl_HeaderFontFamily;
                    xamlMember.Setter = set_24_C1HeaderedContentControl_HeaderFontFamily;
                    break;
                // HeaderFontSize, index 25, is the only bare system type name among the five font
                // members.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderFontSize":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderFontSize", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_25_C1HeaderedContentControl_HeaderFontSize;
                    xamlMember.Setter = set_25_C1HeaderedContentControl_HeaderFontSize;
                    break;
                // The FontStretch, FontStyle and FontWeight type names sit under Windows.UI.Text
                // rather than Windows.UI.Xaml, unlike FontFamily.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderFontStretch":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderFontStretch", "Windows.UI.Text.FontStretch");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_26_C1HeaderedContentControl_HeaderFontStretch;
                    xamlMember.Setter = set_26_C1HeaderedContentControl_HeaderFontStretch;
                    break;
                // HeaderFontStyle, index 27, is typed 'Windows.UI.Text.FontStyle' and is writable.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderFontStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderFontStyle", "Windows.UI.Text.FontStyle");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_27_C1HeaderedContentControl_HeaderFontStyle;
                    xamlMember.Setter = set_27_C1HeaderedContentControl_HeaderFontStyle;
                    break;
                // HeaderFontWeight, index 28, ends the C1HeaderedContentControl font run. Its
                // IsMouseOver member is registered much later, at index 333.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.HeaderFontWeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "HeaderFontWeight", "Windows.UI.Text.FontWeight");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_28_C1HeaderedContentControl_HeaderFontWeight;
                    xamlMember.Setter = set_28_C1HeaderedContentControl_HeaderFontWeight;
                    break;
                // C1DropDown has three consecutive entries, indices 29 to 31: the Boolean
                // ShowButton and two Visibility-typed members, all writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1DropDown.ShowButton":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDown");
                    xamlMember = new XamlMember(this, "ShowButton", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_29_C1DropDown_ShowButton;
                    xamlMember.Setter = set_29_C1DropDown_ShowButton;
                    break;
                // FocusCuesVisibility and DisabledCuesVisibility recur as a pair on C1DropDown,
                // C1MenuItem, C1Menu, C1RadialMenuItem, C1TreeView, C1NumericBox and
                // C1TextBoxBase.
                case "C1.Xaml.SpreadSheet.C1DropDown.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDown");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_30_C1DropDown_FocusCuesVisibility;
                    xamlMember.Setter = set_30_C1DropDown_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 31, shares the type string
                // 'Windows.UI.Xaml.Visibility' with its focus counterpart above.
                case "C1.Xaml.SpreadSheet.C1DropDown.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DropDown");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_31_C1DropDown_DisabledCuesVisibility;
                    xamlMember.Setter = set_31_C1DropDown_DisabledCuesVisibility;
                    break;
                // C1BrushBuilder has five entries, indices 32 to 36. The first three are
                // dependency properties, ExtrapolationMethod is a plain writable member and Output
                // is a plain read-only one.
                case "C1.Xaml.SpreadSheet.C1BrushBuilder.Input":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1BrushBuilder");
                    xamlMember = new XamlMember(this, "Input", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_32_C1BrushBuilder_Input;
                    xamlMember.Setter = set_32_C1BrushBuilder_Input;
                    break;
                // DesignBrush, index 33, is a writable Brush-typed dependency property like Input
                // before it.
                case "C1.Xaml.SpreadSheet.C1BrushBuilder.DesignBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1BrushBuilder");
                    xamlMember = new XamlMember(this, "DesignBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_33_C1BrushBuilder_DesignBrush;
                    xamlMember.Setter = set_33_C1BrushBuilder_DesignBrush;
                    break;
                // DesignColor uses 'Windows.UI.Color', a type whose A, B, G and R members are
                // registered near the end of this switch.
                case "C1.Xaml.SpreadSheet.C1BrushBuilder.DesignColor":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1BrushBuilder");
                    xamlMember = new XamlMember(this, "DesignColor", "Windows.UI.Color");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_34_C1BrushBuilder_DesignColor;
                    xamlMember.Setter = set_34_C1BrushBuilder_DesignColor;
                    break;
                // This section makes no SetIsDependencyProperty call, unlike its neighbours, yet
                // the member still gets both a getter and a setter. Its type string is
                // 'C1.Xaml.SpreadSheet.BrushBuilderExtrapolationMethod'.
                case "C1.Xaml.SpreadSheet.C1BrushBuilder.ExtrapolationMethod":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1BrushBuilder");
                    xamlMember = new XamlMember(this, "ExtrapolationMethod", "C1.Xaml.SpreadSheet.BrushBuilderExtrapolationMethod");
                    xamlMember.Getter = get_35_C1BrushBuilder_ExtrapolationMethod;
                    xamlMember.Setter = set_35_C1BrushBuilder_ExtrapolationMethod;
                    break;
                // Output is neither a dependency property nor writable: only a Getter is set
                // before SetIsReadOnly.
                case "C1.Xaml.SpreadSheet.C1BrushBuilder.Output":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1BrushBuilder");
                    xamlMember = new XamlMember(this, "Output", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.Getter = get_36_C1BrushBuilder_Output;
                    xamlMember.SetIsReadOnly();
                    break;
                // ClearStyleExtensions members are attachable. SetTargetTypeName names the type
                // they attach to, then SetIsAttachable follows. There are eight entries, indices
                // 37 to 44, and each targets FrameworkElement.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    // The target is the full 'Windows.UI.Xaml.FrameworkElement'. Other attachables
                    // later target 'Windows.UI.Xaml.Controls.Panel' and
                    // 'Windows.UI.Xaml.DependencyObject'.
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    // In the first four ClearStyleExtensions entries the dependency flag is set
                    // between SetTargetTypeName and SetIsAttachable.
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_37_ClearStyleExtensions_MouseOverBrush;
                    xamlMember.Setter = set_37_ClearStyleExtensions_MouseOverBrush;
                    break;
                // PressedBrush, index 38, attaches to FrameworkElement and is separate from the
                // non-attached PressedBrush members of C1DropDownButton and others.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.PressedBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "PressedBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_38_ClearStyleExtensions_PressedBrush;
                    xamlMember.Setter = set_38_ClearStyleExtensions_PressedBrush;
                    break;
                // FocusBrush, index 39, is attachable and flagged as a dependency property, with
                // both accessors.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.FocusBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "FocusBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_39_ClearStyleExtensions_FocusBrush;
                    xamlMember.Setter = set_39_ClearStyleExtensions_FocusBrush;
                    break;
                // CornerRadius, index 40, uses the struct type name and is the last
                // ClearStyleExtensions entry flagged as a dependency property.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "CornerRadius", "Windows.UI.Xaml.CornerRadius");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_40_ClearStyleExtensions_CornerRadius;
                    xamlMember.Setter = set_40_ClearStyleExtensions_CornerRadius;
                    break;
                // From ButtonBackground on, the ClearStyleExtensions entries are attachable but
                // carry no dependency flag, and each keeps both accessors.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.ButtonBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "ButtonBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_41_ClearStyleExtensions_ButtonBackground;
                    xamlMember.Setter = set_41_ClearStyleExtensions_ButtonBackground;
                    break;
                // ButtonForeground, index 42, follows the non-dependency attachable pattern of
                // ButtonBackground.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.ButtonForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "ButtonForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_42_ClearStyleExtensions_ButtonForeground;
                    xamlMember.Setter = set_42_ClearStyleExtensions_ButtonForeground;
                    break;
                // CaretBrush, index 43, is attachable to FrameworkElement. C1NumericBox registers
                // a separate non-attached CaretBrush at index 365.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.CaretBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "CaretBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_43_ClearStyleExtensions_CaretBrush;
                    xamlMember.Setter = set_43_ClearStyleExtensions_CaretBrush;
                    break;
                // ScrollBarStyle is typed 'Windows.UI.Xaml.Style'. C1TreeView registers a
                // non-attachable ScrollBarStyle of the same type under its own label.
                case "C1.Xaml.SpreadSheet.ClearStyleExtensions.ScrollBarStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.ClearStyleExtensions");
                    xamlMember = new XamlMember(this, "ScrollBarStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_44_ClearStyleExtensions_ScrollBarStyle;
                    xamlMember.Setter = set_44_ClearStyleExtensions_ScrollBarStyle;
                    break;
                // C1ValidationDecorator has three writable dependency entries, indices 45 to 47.
                // Target is typed by the full FrameworkElement name.
                case "C1.Xaml.SpreadSheet.C1ValidationDecorator.Target":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ValidationDecorator");
                    xamlMember = new XamlMember(this, "Target", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_45_C1ValidationDecorator_Target;
                    xamlMember.Setter = set_45_C1ValidationDecorator_Target;
                    break;
                // ValidationState's type string is 'C1.Xaml.SpreadSheet.ValidationState', the
                // member's own name under the library namespace.
                case "C1.Xaml.SpreadSheet.C1ValidationDecorator.ValidationState":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ValidationDecorator");
                    xamlMember = new XamlMember(this, "ValidationState", "C1.Xaml.SpreadSheet.ValidationState");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_46_C1ValidationDecorator_ValidationState;
                    xamlMember.Setter = set_46_C1ValidationDecorator_ValidationState;
                    break;
                // CornerRadius here, index 47, uses the struct type name, like C1DropDownButton's.
                case "C1.Xaml.SpreadSheet.C1ValidationDecorator.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ValidationDecorator");
                    xamlMember = new XamlMember(this, "CornerRadius", "Windows.UI.Xaml.CornerRadius");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_47_C1ValidationDecorator_CornerRadius;
                    xamlMember.Setter = set_47_C1ValidationDecorator_CornerRadius;
                    break;
                // C1LayoutTransformer has one entry, LayoutTransform, typed
                // 'Windows.UI.Xaml.Media.Transform', accessor index 48.
                case "C1.Xaml.SpreadSheet.C1LayoutTransformer.LayoutTransform":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1LayoutTransformer");
                    xamlMember = new XamlMember(this, "LayoutTransform", "Windows.UI.Xaml.Media.Transform");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_48_C1LayoutTransformer_LayoutTransform;
                    xamlMember.Setter = set_48_C1LayoutTransformer_LayoutTransform;
                    break;
                // Items on C1ItemsControl is a plain read-only member typed
                // 'C1.Xaml.SpreadSheet.C1ItemCollection': no dependency flag, Getter 49 only.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.Items":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "Items", "C1.Xaml.SpreadSheet.C1ItemCollection");
                    xamlMember.Getter = get_49_C1ItemsControl_Items;
                    xamlMember.SetIsReadOnly();
                    break;
                // A single C1ListViewer entry sits between C1ItemsControl entries. The rest of
                // C1ListViewer starts two sections later, at index 52.
                case "C1.Xaml.SpreadSheet.C1ListViewer.IsSwipeEnabled":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "IsSwipeEnabled", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_50_C1ListViewer_IsSwipeEnabled;
                    xamlMember.Setter = set_50_C1ListViewer_IsSwipeEnabled;
                    break;
                // ItemsPanel is registered with type string 'Windows.UI.Xaml.DataTemplate',
                // writable, index 51.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemsPanel":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemsPanel", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_51_C1ItemsControl_ItemsPanel;
                    xamlMember.Setter = set_51_C1ItemsControl_ItemsPanel;
                    break;
                // Five C1ListViewer members in a row, IsScrolling, ActualZoom, ActualMinZoom,
                // ActualMaxZoom and IsZooming, indices 52 to 56, are plain read-only members
                // without the dependency flag.
                case "C1.Xaml.SpreadSheet.C1ListViewer.IsScrolling":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "IsScrolling", "Boolean");
                    xamlMember.Getter = get_52_C1ListViewer_IsScrolling;
                    xamlMember.SetIsReadOnly();
                    break;
                // ActualZoom is a read-only Double. Zoom, registered a few sections later, is
                // writable and typed 'C1.Xaml.SpreadSheet.C1ZoomUnit'.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ActualZoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ActualZoom", "Double");
                    xamlMember.Getter = get_53_C1ListViewer_ActualZoom;
                    xamlMember.SetIsReadOnly();
                    break;
                // ActualMinZoom, index 54, pairs by name with the writable MinZoom at index 65;
                // the two are separate members.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ActualMinZoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ActualMinZoom", "Double");
                    xamlMember.Getter = get_54_C1ListViewer_ActualMinZoom;
                    xamlMember.SetIsReadOnly();
                    break;
                // ActualMaxZoom, index 55, likewise pairs by name with the writable MaxZoom at
                // index 66.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ActualMaxZoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ActualMaxZoom", "Double");
                    xamlMember.Getter = get_55_C1ListViewer_ActualMaxZoom;
                    xamlMember.SetIsReadOnly();
                    break;
                // IsZooming, index 56, is a read-only Boolean without the dependency flag, the
                // same shape as IsScrolling.
                case "C1.Xaml.SpreadSheet.C1ListViewer.IsZooming":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "IsZooming", "Boolean");
                    xamlMember.Getter = get_56_C1ListViewer_IsZooming;
                    xamlMember.SetIsReadOnly();
                    break;
                // ItemWidth and ItemHeight on C1ListViewer are writable Double dependency
                // properties. C1ListViewerPanel registers same-named members as plain read-only
                // ones.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ItemWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ItemWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_57_C1ListViewer_ItemWidth;
                    xamlMember.Setter = set_57_C1ListViewer_ItemWidth;
                    break;
                // ItemHeight, index 58, completes the writable size pair on C1ListViewer.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ItemHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ItemHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_58_C1ListViewer_ItemHeight;
                    xamlMember.Setter = set_58_C1ListViewer_ItemHeight;
                    break;
                // PreviewItemTemplate uses the DataTemplate type name. C1ListViewerItem has its
                // own PreviewContentTemplate further down.
                case "C1.Xaml.SpreadSheet.C1ListViewer.PreviewItemTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "PreviewItemTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_59_C1ListViewer_PreviewItemTemplate;
                    xamlMember.Setter = set_59_C1ListViewer_PreviewItemTemplate;
                    break;
                // Orientation uses 'Windows.UI.Xaml.Controls.Orientation', the type string also
                // used by C1ListViewerPanel, C1Separator, C1Menu, C1LinePanel, C1TabPanel and
                // C1WrapPanel.
                case "C1.Xaml.SpreadSheet.C1ListViewer.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_60_C1ListViewer_Orientation;
                    xamlMember.Setter = set_60_C1ListViewer_Orientation;
                    break;
                // RefreshWhileScrolling, index 61, is a writable Boolean dependency property.
                case "C1.Xaml.SpreadSheet.C1ListViewer.RefreshWhileScrolling":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "RefreshWhileScrolling", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_61_C1ListViewer_RefreshWhileScrolling;
                    xamlMember.Setter = set_61_C1ListViewer_RefreshWhileScrolling;
                    break;
                // ViewportGap and ViewportPreviewGap are writable Double members here, indices 62
                // and 63, and plain read-only members on C1ListViewerPanel.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ViewportGap":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ViewportGap", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_62_C1ListViewer_ViewportGap;
                    xamlMember.Setter = set_62_C1ListViewer_ViewportGap;
                    break;
                // ViewportPreviewGap, index 63, is independent of ViewportGap; neither value
                // constrains the other in this registration.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ViewportPreviewGap":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ViewportPreviewGap", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_63_C1ListViewer_ViewportPreviewGap;
                    xamlMember.Setter = set_63_C1ListViewer_ViewportPreviewGap;
                    break;
                // Zoom is typed by the library's C1ZoomUnit rather than Double, so its type string
                // differs from those of MinZoom and MaxZoom right after it.
                case "C1.Xaml.SpreadSheet.C1ListViewer.Zoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "Zoom", "C1.Xaml.SpreadSheet.C1ZoomUnit");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_64_C1ListViewer_Zoom;
                    xamlMember.Setter = set_64_C1ListViewer_Zoom;
                    break;
                // MinZoom, index 65, is a writable Double dependency property. No relation to
                // MaxZoom is enforced here.
                case "C1.Xaml.SpreadSheet.C1ListViewer.MinZoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "MinZoom", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_65_C1ListViewer_MinZoom;
                    xamlMember.Setter = set_65_C1ListViewer_MinZoom;
                    break;
                // MaxZoom, index 66, mirrors MinZoom.
                case "C1.Xaml.SpreadSheet.C1ListViewer.MaxZoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "MaxZoom", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_66_C1ListViewer_MaxZoom;
                    xamlMember.Setter = set_66_C1ListViewer_MaxZoom;
                    break;
                // ZoomMode uses the platform enum name 'Windows.UI.Xaml.Controls.ZoomMode'.
                case "C1.Xaml.SpreadSheet.C1ListViewer.ZoomMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "ZoomMode", "Windows.UI.Xaml.Controls.ZoomMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_67_C1ListViewer_ZoomMode;
                    xamlMember.Setter = set_67_C1ListViewer_ZoomMode;
                    break;
                // Both C1ListViewer scroll bar members use
                // 'Windows.UI.Xaml.Controls.ScrollBarVisibility', indices 68 and 69.
                case "C1.Xaml.SpreadSheet.C1ListViewer.VerticalScrollBarVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "VerticalScrollBarVisibility", "Windows.UI.Xaml.Controls.ScrollBarVisibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_68_C1ListViewer_VerticalScrollBarVisibility;
                    xamlMember.Setter = set_68_C1ListViewer_VerticalScrollBarVisibility;
                    break;
                // HorizontalScrollBarVisibility, index 69, is writable like its vertical
                // counterpart.
                case "C1.Xaml.SpreadSheet.C1ListViewer.HorizontalScrollBarVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "HorizontalScrollBarVisibility", "Windows.UI.Xaml.Controls.ScrollBarVisibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_69_C1ListViewer_HorizontalScrollBarVisibility;
                    xamlMember.Setter = set_69_C1ListViewer_HorizontalScrollBarVisibility;
                    break;
                // C1ListViewer's last entry here is CornerRadius with the struct type name, index
                // 70.
                case "C1.Xaml.SpreadSheet.C1ListViewer.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember = new XamlMember(this, "CornerRadius", "Windows.UI.Xaml.CornerRadius");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_70_C1ListViewer_CornerRadius;
                    xamlMember.Setter = set_70_C1ListViewer_CornerRadius;
                    break;
                // ItemContainerGenerator on C1ItemsControl is read-only and not a dependency
                // property. C1VirtualizingPanel registers a member with the same name and type at
                // index 100.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemContainerGenerator":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemContainerGenerator", "C1.Xaml.SpreadSheet.C1ItemContainerGenerator");
                    xamlMember.Getter = get_71_C1ItemsControl_ItemContainerGenerator;
                    xamlMember.SetIsReadOnly();
                    break;
                // Seven C1ItemsControl members follow. ItemStyle through DisplayMemberPath are
                // writable dependency properties, and ItemsOwner is attachable, read-only and not
                // flagged as a dependency property.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_72_C1ItemsControl_ItemStyle;
                    xamlMember.Setter = set_72_C1ItemsControl_ItemStyle;
                    break;
                // ItemTemplate, index 73, is a writable DataTemplate-typed dependency property.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_73_C1ItemsControl_ItemTemplate;
                    xamlMember.Setter = set_73_C1ItemsControl_ItemTemplate;
                    break;
                // ItemTemplateSelector uses the library type
                // 'C1.Xaml.SpreadSheet.C1DataTemplateSelector', shared with selector members on
                // C1HierarchicalPresenter, C1ScrollViewer, C1TabItem and C1TabControl.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_74_C1ItemsControl_ItemTemplateSelector;
                    xamlMember.Setter = set_74_C1ItemsControl_ItemTemplateSelector;
                    break;
                // ItemsSource is typed 'System.Collections.IEnumerable', with the System prefix,
                // unlike bare names such as 'Boolean' or 'Double'.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemsSource":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemsSource", "System.Collections.IEnumerable");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_75_C1ItemsControl_ItemsSource;
                    xamlMember.Setter = set_75_C1ItemsControl_ItemsSource;
                    break;
                // ItemContainerTransitions uses the full type name
                // 'Windows.UI.Xaml.Media.Animation.TransitionCollection'.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemContainerTransitions":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemContainerTransitions", "Windows.UI.Xaml.Media.Animation.TransitionCollection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_76_C1ItemsControl_ItemContainerTransitions;
                    xamlMember.Setter = set_76_C1ItemsControl_ItemContainerTransitions;
                    break;
                // DisplayMemberPath is typed 'String', the bare name also used by GroupName,
                // Format, DateFormat and C1Text.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.DisplayMemberPath":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "DisplayMemberPath", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_77_C1ItemsControl_DisplayMemberPath;
                    xamlMember.Setter = set_77_C1ItemsControl_DisplayMemberPath;
                    break;
                // ItemsOwner attaches to 'Windows.UI.Xaml.Controls.Panel' and is typed as
                // C1ItemsControl. It combines SetTargetTypeName, SetIsAttachable and SetIsReadOnly
                // with only a Getter.
                case "C1.Xaml.SpreadSheet.C1ItemsControl.ItemsOwner":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember = new XamlMember(this, "ItemsOwner", "C1.Xaml.SpreadSheet.C1ItemsControl");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.Controls.Panel");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_78_C1ItemsControl_ItemsOwner;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1ListBox has five writable dependency entries, indices 79 to 83.
                case "C1.Xaml.SpreadSheet.C1ListBox.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBox");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_79_C1ListBox_SelectedBackground;
                    xamlMember.Setter = set_79_C1ListBox_SelectedBackground;
                    break;
                // MouseOverBrush, index 80, is a separate registration from the same-named member
                // on C1ListBoxItem at index 89.
                case "C1.Xaml.SpreadSheet.C1ListBox.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBox");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_80_C1ListBox_MouseOverBrush;
                    xamlMember.Setter = set_80_C1ListBox_MouseOverBrush;
                    break;
                // SelectionMode uses 'C1.Xaml.SpreadSheet.C1SelectionMode', the type string also
                // given to C1TreeView.SelectionMode.
                case "C1.Xaml.SpreadSheet.C1ListBox.SelectionMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBox");
                    xamlMember = new XamlMember(this, "SelectionMode", "C1.Xaml.SpreadSheet.C1SelectionMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_81_C1ListBox_SelectionMode;
                    xamlMember.Setter = set_81_C1ListBox_SelectionMode;
                    break;
                // SelectedItem on C1ListBox is writable and typed 'Object'. C1TreeView's
                // SelectedItem is read-only and typed by C1TreeViewItem.
                case "C1.Xaml.SpreadSheet.C1ListBox.SelectedItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBox");
                    xamlMember = new XamlMember(this, "SelectedItem", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_82_C1ListBox_SelectedItem;
                    xamlMember.Setter = set_82_C1ListBox_SelectedItem;
                    break;
                // SelectedItems here is a writable 'System.Collections.IEnumerable'. C1TreeView's
                // SelectedItems is a read-only generic IList.
                case "C1.Xaml.SpreadSheet.C1ListBox.SelectedItems":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBox");
                    xamlMember = new XamlMember(this, "SelectedItems", "System.Collections.IEnumerable");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_83_C1ListBox_SelectedItems;
                    xamlMember.Setter = set_83_C1ListBox_SelectedItems;
                    break;
                // C1ListViewerItem contributes three writable dependency members, indices 84 to
                // 86. State is typed 'C1.Xaml.SpreadSheet.C1ListBoxItemState'.
                case "C1.Xaml.SpreadSheet.C1ListViewerItem.State":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerItem");
                    xamlMember = new XamlMember(this, "State", "C1.Xaml.SpreadSheet.C1ListBoxItemState");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_84_C1ListViewerItem_State;
                    xamlMember.Setter = set_84_C1ListViewerItem_State;
                    break;
                // PreviewContent is typed 'Object' and pairs by name with the DataTemplate-typed
                // PreviewContentTemplate registered next.
                case "C1.Xaml.SpreadSheet.C1ListViewerItem.PreviewContent":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerItem");
                    xamlMember = new XamlMember(this, "PreviewContent", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_85_C1ListViewerItem_PreviewContent;
                    xamlMember.Setter = set_85_C1ListViewerItem_PreviewContent;
                    break;
                // PreviewContentTemplate, index 86, is writable and separate from
                // C1ListViewer.PreviewItemTemplate at index 59.
                case "C1.Xaml.SpreadSheet.C1ListViewerItem.PreviewContentTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerItem");
                    xamlMember = new XamlMember(this, "PreviewContentTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_86_C1ListViewerItem_PreviewContentTemplate;
                    xamlMember.Setter = set_86_C1ListViewerItem_PreviewContentTemplate;
                    break;
                // C1ListBoxItem.IsSelected is a plain read-only member (no dependency flag, Getter
                // 87 only). The IsSelected members of C1TabItemPresenter, C1TabItem and
                // C1TreeViewItem are writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1ListBoxItem.IsSelected":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBoxItem");
                    xamlMember = new XamlMember(this, "IsSelected", "Boolean");
                    xamlMember.Getter = get_87_C1ListBoxItem_IsSelected;
                    xamlMember.SetIsReadOnly();
                    break;
                // The C1ListBoxItem brush members mirror those on C1ListBox but are separate
                // registrations, indices 88 and 89.
                case "C1.Xaml.SpreadSheet.C1ListBoxItem.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBoxItem");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_88_C1ListBoxItem_SelectedBackground;
                    xamlMember.Setter = set_88_C1ListBoxItem_SelectedBackground;
                    break;
                // MouseOverBrush, index 89, ends the C1ListBoxItem block.
                case "C1.Xaml.SpreadSheet.C1ListBoxItem.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListBoxItem");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_89_C1ListBoxItem_MouseOverBrush;
                    xamlMember.Setter = set_89_C1ListBoxItem_MouseOverBrush;
                    break;
                // C1TileListBoxPanel has one entry, a plain read-only Int32, index 90.
                case "C1.Xaml.SpreadSheet.C1TileListBoxPanel.VisibleColumnsCount":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TileListBoxPanel");
                    xamlMember = new XamlMember(this, "VisibleColumnsCount", "Int32");
                    xamlMember.Getter = get_90_C1TileListBoxPanel_VisibleColumnsCount;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1ListViewerPanel has nine entries, indices 91 to 99. Only Zoom is a dependency
                // property with a setter; the other eight are plain read-only members. Owner is
                // typed 'C1.Xaml.SpreadSheet.C1ListViewer'.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.Owner":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "Owner", "C1.Xaml.SpreadSheet.C1ListViewer");
                    xamlMember.Getter = get_91_C1ListViewerPanel_Owner;
                    xamlMember.SetIsReadOnly();
                    break;
                // Zoom here mirrors C1ListViewer.Zoom: the same C1ZoomUnit type string, writable,
                // with the dependency flag.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.Zoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "Zoom", "C1.Xaml.SpreadSheet.C1ZoomUnit");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_92_C1ListViewerPanel_Zoom;
                    xamlMember.Setter = set_92_C1ListViewerPanel_Zoom;
                    break;
                // ItemWidth on the panel is a plain read-only Double, index 93, unlike the
                // writable ItemWidth on C1ListViewer.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.ItemWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "ItemWidth", "Double");
                    xamlMember.Getter = get_93_C1ListViewerPanel_ItemWidth;
                    xamlMember.SetIsReadOnly();
                    break;
                // ItemHeight, index 94, is read-only in the same way.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.ItemHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "ItemHeight", "Double");
                    xamlMember.Getter = get_94_C1ListViewerPanel_ItemHeight;
                    xamlMember.SetIsReadOnly();
                    break;
                // Padding is typed 'Windows.UI.Xaml.Thickness' and is read-only on this panel.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.Padding":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "Padding", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_95_C1ListViewerPanel_Padding;
                    xamlMember.SetIsReadOnly();
                    break;
                // Orientation, index 96, is read-only here, while the C1ListViewer member of the
                // same name is writable.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.Getter = get_96_C1ListViewerPanel_Orientation;
                    xamlMember.SetIsReadOnly();
                    break;
                // ViewportGap, index 97, is a read-only Double on the panel.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.ViewportGap":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "ViewportGap", "Double");
                    xamlMember.Getter = get_97_C1ListViewerPanel_ViewportGap;
                    xamlMember.SetIsReadOnly();
                    break;
                // ViewportPreviewGap, index 98, follows the same read-only pattern.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.ViewportPreviewGap":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "ViewportPreviewGap", "Double");
                    xamlMember.Getter = get_98_C1ListViewerPanel_ViewportPreviewGap;
                    xamlMember.SetIsReadOnly();
                    break;
                // ActualZoom, index 99, closes the panel block as a read-only Double.
                case "C1.Xaml.SpreadSheet.C1ListViewerPanel.ActualZoom":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ListViewerPanel");
                    xamlMember = new XamlMember(this, "ActualZoom", "Double");
                    xamlMember.Getter = get_99_C1ListViewerPanel_ActualZoom;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1VirtualizingPanel's one entry here is a plain read-only member named like
                // C1ItemsControl's, index 100.
                case "C1.Xaml.SpreadSheet.C1VirtualizingPanel.ItemContainerGenerator":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1VirtualizingPanel");
                    xamlMember = new XamlMember(this, "ItemContainerGenerator", "C1.Xaml.SpreadSheet.C1ItemContainerGenerator");
                    xamlMember.Getter = get_100_C1VirtualizingPanel_ItemContainerGenerator;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1MenuItem has 21 entries, indices 101 to 121. ParentItem, Parent, Menu and
                // Index are plain read-only members; the other seventeen are writable dependency
                // properties.
                case "C1.Xaml.SpreadSheet.C1MenuItem.HighlightedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "HighlightedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_101_C1MenuItem_HighlightedBackground;
                    xamlMember.Setter = set_101_C1MenuItem_HighlightedBackground;
                    break;
                // HighlightedBackground and OpenedBackground recur on C1Menu, C1ContextMenu and
                // C1MenuList with the same Brush type string but separate labels and indices.
                case "C1.Xaml.SpreadSheet.C1MenuItem.OpenedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "OpenedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_102_C1MenuItem_OpenedBackground;
                    xamlMember.Setter = set_102_C1MenuItem_OpenedBackground;
                    break;
                // ParentItem and Parent are both typed 'C1.Xaml.SpreadSheet.C1MenuItem' and both
                // read-only, yet they stay distinct members, indices 103 and 104.
                case "C1.Xaml.SpreadSheet.C1MenuItem.ParentItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "ParentItem", "C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember.Getter = get_103_C1MenuItem_ParentItem;
                    xamlMember.SetIsReadOnly();
                    break;
                // Parent, index 104, takes only a Getter; resolving
                // 'C1.Xaml.SpreadSheet.C1MenuItem.Parent' gives a member with no setter.
                case "C1.Xaml.SpreadSheet.C1MenuItem.Parent":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "Parent", "C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember.Getter = get_104_C1MenuItem_Parent;
                    xamlMember.SetIsReadOnly();
                    break;
                // Menu is typed 'C1.Xaml.SpreadSheet.C1Menu'. C1RadialMenuItem has a Menu member
                // typed C1RadialMenu instead.
                case "C1.Xaml.SpreadSheet.C1MenuItem.Menu":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "Menu", "C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember.Getter = get_105_C1MenuItem_Menu;
                    xamlMember.SetIsReadOnly();
                    break;
                // Index is a read-only Int32 plain member. C1RadialMenuItem.Index and
                // C1TreeViewItem.Index have the same shape.
                case "C1.Xaml.SpreadSheet.C1MenuItem.Index":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "Index", "Int32");
                    xamlMember.Getter = get_106_C1MenuItem_Index;
                    xamlMember.SetIsReadOnly();
                    break;
                // TextAlignment and TextWrapping use platform enum names under Windows.UI.Xaml and
                // are writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1MenuItem.TextAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "TextAlignment", "Windows.UI.Xaml.TextAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_107_C1MenuItem_TextAlignment;
                    xamlMember.Setter = set_107_C1MenuItem_TextAlignment;
                    break;
                // TextWrapping, index 108; the same pair appears on C1RadialMenuItem and
                // C1TreeViewItem.
                case "C1.Xaml.SpreadSheet.C1MenuItem.TextWrapping":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "TextWrapping", "Windows.UI.Xaml.TextWrapping");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_108_C1MenuItem_TextWrapping;
                    xamlMember.Setter = set_108_C1MenuItem_TextWrapping;
                    break;
                // Icon is typed 'Object'. C1RadialMenuItem and C1RadialMenu register their own
                // Object-typed Icon members.
                case "C1.Xaml.SpreadSheet.C1MenuItem.Icon":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "Icon", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_109_C1MenuItem_Icon;
                    xamlMember.Setter = set_109_C1MenuItem_Icon;
                    break;
                // IsSubmenuOpen, IsCheckable, IsChecked and IsHighlighted are four consecutive
                // Boolean dependency members, indices 110 to 113.
                case "C1.Xaml.SpreadSheet.C1MenuItem.IsSubmenuOpen":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "IsSubmenuOpen", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_110_C1MenuItem_IsSubmenuOpen;
                    xamlMember.Setter = set_110_C1MenuItem_IsSubmenuOpen;
                    break;
                // IsCheckable, index 111, is registered independently of IsChecked; no link
                // between them is made here.
                case "C1.Xaml.SpreadSheet.C1MenuItem.IsCheckable":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "IsCheckable", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_111_C1MenuItem_IsCheckable;
                    xamlMember.Setter = set_111_C1MenuItem_IsCheckable;
                    break;
                // IsChecked, index 112, is writable.
                case "C1.Xaml.SpreadSheet.C1MenuItem.IsChecked":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "IsChecked", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_112_C1MenuItem_IsChecked;
                    xamlMember.Setter = set_112_C1MenuItem_IsChecked;
                    break;
                // IsHighlighted, index 113, is writable here, as it is on C1RadialMenuItem.
                case "C1.Xaml.SpreadSheet.C1MenuItem.IsHighlighted":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "IsHighlighted", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_113_C1MenuItem_IsHighlighted;
                    xamlMember.Setter = set_113_C1MenuItem_IsHighlighted;
                    break;
                // GroupName is typed 'String'. C1RadialMenuItem has its own GroupName at index
                // 184.
                case "C1.Xaml.SpreadSheet.C1MenuItem.GroupName":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "GroupName", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_114_C1MenuItem_GroupName;
                    xamlMember.Setter = set_114_C1MenuItem_GroupName;
                    break;
                // SubMenuMaxHeight is a Double here and again on C1Menu at index 143; the two are
                // independent registrations.
                case "C1.Xaml.SpreadSheet.C1MenuItem.SubMenuMaxHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "SubMenuMaxHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_115_C1MenuItem_SubMenuMaxHeight;
                    xamlMember.Setter = set_115_C1MenuItem_SubMenuMaxHeight;
                    break;
                // Command is typed by the namespaced name 'System.Windows.Input.ICommand'. Its
                // companion CommandParameter is typed 'Object'.
                case "C1.Xaml.SpreadSheet.C1MenuItem.Command":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "Command", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_116_C1MenuItem_Command;
                    xamlMember.Setter = set_116_C1MenuItem_Command;
                    break;
                // CommandParameter, index 117, is writable and registered apart from Command.
                case "C1.Xaml.SpreadSheet.C1MenuItem.CommandParameter":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "CommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_117_C1MenuItem_CommandParameter;
                    xamlMember.Setter = set_117_C1MenuItem_CommandParameter;
                    break;
                // The focus and disabled cue members of C1MenuItem, indices 118 and 119, are typed
                // 'Windows.UI.Xaml.Visibility'.
                case "C1.Xaml.SpreadSheet.C1MenuItem.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_118_C1MenuItem_FocusCuesVisibility;
                    xamlMember.Setter = set_118_C1MenuItem_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 119, is writable.
                case "C1.Xaml.SpreadSheet.C1MenuItem.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_119_C1MenuItem_DisabledCuesVisibility;
                    xamlMember.Setter = set_119_C1MenuItem_DisabledCuesVisibility;
                    break;
                // HeaderBackground and HeaderForeground close the C1MenuItem block.
                // C1HeaderedContentControl and C1RadialMenuItem register members with the same
                // names.
                case "C1.Xaml.SpreadSheet.C1MenuItem.HeaderBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "HeaderBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_120_C1MenuItem_HeaderBackground;
                    xamlMember.Setter = set_120_C1MenuItem_HeaderBackground;
                    break;
                // HeaderForeground, index 121, is the last C1MenuItem entry.
                case "C1.Xaml.SpreadSheet.C1MenuItem.HeaderForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuItem");
                    xamlMember = new XamlMember(this, "HeaderForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_121_C1MenuItem_HeaderForeground;
                    xamlMember.Setter = set_121_C1MenuItem_HeaderForeground;
                    break;
                // C1HierarchicalPresenter has nine entries, indices 122 to 130. HasItems,
                // ParentCollection and ParentItemsSource are plain read-only, IsMouseOver is a
                // read-only dependency property, and the rest are writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.ItemContainerStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "ItemContainerStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_122_C1HierarchicalPresenter_ItemContainerStyle;
                    xamlMember.Setter = set_122_C1HierarchicalPresenter_ItemContainerStyle;
                    break;
                // ItemContainerStyleSelector uses the library type
                // 'C1.Xaml.SpreadSheet.C1StyleSelector', the only member in this switch with that
                // type string.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.ItemContainerStyleSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "ItemContainerStyleSelector", "C1.Xaml.SpreadSheet.C1StyleSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_123_C1HierarchicalPresenter_ItemContainerStyleSelector;
                    xamlMember.Setter = set_123_C1HierarchicalPresenter_ItemContainerStyleSelector;
                    break;
                // ItemTemplateSelector, index 124, uses the same C1DataTemplateSelector type
                // string as C1ItemsControl's member.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.ItemTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "ItemTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_124_C1HierarchicalPresenter_ItemTemplateSelector;
                    xamlMember.Setter = set_124_C1HierarchicalPresenter_ItemTemplateSelector;
                    break;
                // HasItems is a read-only Boolean, the same shape used for
                // C1RadialMenuItem.HasItems and C1RadialMenu.HasItems.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.HasItems":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "HasItems", "Boolean");
                    xamlMember.Getter = get_125_C1HierarchicalPresenter_HasItems;
                    xamlMember.SetIsReadOnly();
                    break;
                // ParentCollection is typed 'System.Collections.IList' and ParentItemsSource
                // 'System.Collections.IEnumerable'; both are read-only.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.ParentCollection":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "ParentCollection", "System.Collections.IList");
                    xamlMember.Getter = get_126_C1HierarchicalPresenter_ParentCollection;
                    xamlMember.SetIsReadOnly();
                    break;
                // ParentItemsSource, index 127, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.ParentItemsSource":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "ParentItemsSource", "System.Collections.IEnumerable");
                    xamlMember.Getter = get_127_C1HierarchicalPresenter_ParentItemsSource;
                    xamlMember.SetIsReadOnly();
                    break;
                // Header on the presenter, index 128, is writable and Object-typed.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.Header":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_128_C1HierarchicalPresenter_Header;
                    xamlMember.Setter = set_128_C1HierarchicalPresenter_Header;
                    break;
                // HeaderTemplate, index 129, is a writable DataTemplate member.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.HeaderTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_129_C1HierarchicalPresenter_HeaderTemplate;
                    xamlMember.Setter = set_129_C1HierarchicalPresenter_HeaderTemplate;
                    break;
                // IsMouseOver appears on several owners. Each such section in this switch flags a
                // dependency property, sets only a Getter and calls SetIsReadOnly.
                case "C1.Xaml.SpreadSheet.C1HierarchicalPresenter.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HierarchicalPresenter");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_130_C1HierarchicalPresenter_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1Separator has three entries, indices 131 to 133. FirstLevelTemplate is typed
                // 'Windows.UI.Xaml.Controls.ControlTemplate', the only ControlTemplate-typed
                // member here.
                case "C1.Xaml.SpreadSheet.C1Separator.FirstLevelTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Separator");
                    xamlMember = new XamlMember(this, "FirstLevelTemplate", "Windows.UI.Xaml.Controls.ControlTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_131_C1Separator_FirstLevelTemplate;
                    xamlMember.Setter = set_131_C1Separator_FirstLevelTemplate;
                    break;
                // Orientation, index 132, is writable on C1Separator.
                case "C1.Xaml.SpreadSheet.C1Separator.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Separator");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_132_C1Separator_Orientation;
                    xamlMember.Setter = set_132_C1Separator_Orientation;
                    break;
                // IsMouseOver, index 133, is read-only like its counterparts on other owners.
                case "C1.Xaml.SpreadSheet.C1Separator.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Separator");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_133_C1Separator_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1Menu has thirteen entries, indices 134 to 146. All are dependency properties,
                // and all but IsFocused have setters.
                case "C1.Xaml.SpreadSheet.C1Menu.HighlightedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "HighlightedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_134_C1Menu_HighlightedBackground;
                    xamlMember.Setter = set_134_C1Menu_HighlightedBackground;
                    break;
                // OpenedBackground, index 135, is separate from the same-named C1MenuItem member
                // at 102.
                case "C1.Xaml.SpreadSheet.C1Menu.OpenedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "OpenedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_135_C1Menu_OpenedBackground;
                    xamlMember.Setter = set_135_C1Menu_OpenedBackground;
                    break;
                // FirstLevelStyle, NonFirstLevelStyle and SeparatorStyle are three Style-typed
                // members in a row, indices 136 to 138.
                case "C1.Xaml.SpreadSheet.C1Menu.FirstLevelStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "FirstLevelStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_136_C1Menu_FirstLevelStyle;
                    xamlMember.Setter = set_136_C1Menu_FirstLevelStyle;
                    break;
                // NonFirstLevelStyle, index 137, is writable and independent of FirstLevelStyle.
                case "C1.Xaml.SpreadSheet.C1Menu.NonFirstLevelStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "NonFirstLevelStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_137_C1Menu_NonFirstLevelStyle;
                    xamlMember.Setter = set_137_C1Menu_NonFirstLevelStyle;
                    break;
                // SeparatorStyle, index 138, is the third Style member of C1Menu.
                case "C1.Xaml.SpreadSheet.C1Menu.SeparatorStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "SeparatorStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_138_C1Menu_SeparatorStyle;
                    xamlMember.Setter = set_138_C1Menu_SeparatorStyle;
                    break;
                // MenuOpenDelay is typed 'Int32'; its range is not constrained at registration.
                case "C1.Xaml.SpreadSheet.C1Menu.MenuOpenDelay":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "MenuOpenDelay", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_139_C1Menu_MenuOpenDelay;
                    xamlMember.Setter = set_139_C1Menu_MenuOpenDelay;
                    break;
                // AutoClose, index 140, is separate from C1DropDownButton.AutoClose at 17.
                case "C1.Xaml.SpreadSheet.C1Menu.AutoClose":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "AutoClose", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_140_C1Menu_AutoClose;
                    xamlMember.Setter = set_140_C1Menu_AutoClose;
                    break;
                // DetectBoundaries, index 141, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1Menu.DetectBoundaries":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "DetectBoundaries", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_141_C1Menu_DetectBoundaries;
                    xamlMember.Setter = set_141_C1Menu_DetectBoundaries;
                    break;
                // Orientation, index 142, is writable on C1Menu.
                case "C1.Xaml.SpreadSheet.C1Menu.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_142_C1Menu_Orientation;
                    xamlMember.Setter = set_142_C1Menu_Orientation;
                    break;
                // SubMenuMaxHeight, index 143, is independent of the C1MenuItem member of the same
                // name.
                case "C1.Xaml.SpreadSheet.C1Menu.SubMenuMaxHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "SubMenuMaxHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_143_C1Menu_SubMenuMaxHeight;
                    xamlMember.Setter = set_143_C1Menu_SubMenuMaxHeight;
                    break;
                // IsFocused is read-only with the dependency flag, matching IsFocused on
                // C1DropDownButton, C1TreeView, C1NumericBox and C1TextBoxBase.
                case "C1.Xaml.SpreadSheet.C1Menu.IsFocused":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "IsFocused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_144_C1Menu_IsFocused;
                    xamlMember.SetIsReadOnly();
                    break;
                // The C1Menu cue members, indices 145 and 146, are writable Visibility members.
                case "C1.Xaml.SpreadSheet.C1Menu.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_145_C1Menu_FocusCuesVisibility;
                    xamlMember.Setter = set_145_C1Menu_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 146, ends the C1Menu block.
                case "C1.Xaml.SpreadSheet.C1Menu.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1Menu");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_146_C1Menu_DisabledCuesVisibility;
                    xamlMember.Setter = set_146_C1Menu_DisabledCuesVisibility;
                    break;
                // C1ContextMenu has four entries, indices 147 to 150.
                case "C1.Xaml.SpreadSheet.C1ContextMenu.HighlightedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ContextMenu");
                    xamlMember = new XamlMember(this, "HighlightedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_147_C1ContextMenu_HighlightedBackground;
                    xamlMember.Setter = set_147_C1ContextMenu_HighlightedBackground;
                    break;
                // OpenedBackground, index 148, is writable.
                case "C1.Xaml.SpreadSheet.C1ContextMenu.OpenedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ContextMenu");
                    xamlMember = new XamlMember(this, "OpenedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_148_C1ContextMenu_OpenedBackground;
                    xamlMember.Setter = set_148_C1ContextMenu_OpenedBackground;
                    break;
                // Offset on C1ContextMenu is a read-only dependency property typed
                // 'Windows.Foundation.Point'. C1RadialMenu.Offset, with the same type string, has
                // a setter.
                case "C1.Xaml.SpreadSheet.C1ContextMenu.Offset":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ContextMenu");
                    xamlMember = new XamlMember(this, "Offset", "Windows.Foundation.Point");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_149_C1ContextMenu_Offset;
                    xamlMember.SetIsReadOnly();
                    break;
                // PlacementTarget is a writable FrameworkElement-typed dependency property.
                // C1RadialMenu has a matching one at index 219.
                case "C1.Xaml.SpreadSheet.C1ContextMenu.PlacementTarget":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ContextMenu");
                    xamlMember = new XamlMember(this, "PlacementTarget", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_150_C1ContextMenu_PlacementTarget;
                    xamlMember.Setter = set_150_C1ContextMenu_PlacementTarget;
                    break;
                // C1MenuList registers only its two background brushes, indices 151 and 152.
                case "C1.Xaml.SpreadSheet.C1MenuList.HighlightedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuList");
                    xamlMember = new XamlMember(this, "HighlightedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_151_C1MenuList_HighlightedBackground;
                    xamlMember.Setter = set_151_C1MenuList_HighlightedBackground;
                    break;
                // OpenedBackground, index 152, closes the C1MenuList entries.
                case "C1.Xaml.SpreadSheet.C1MenuList.OpenedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1MenuList");
                    xamlMember = new XamlMember(this, "OpenedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_152_C1MenuList_OpenedBackground;
                    xamlMember.Setter = set_152_C1MenuList_OpenedBackground;
                    break;
                // C1ScrollViewer has eighteen entries, indices 153 to 170. The twelve from
                // ExtentHeight through CanScrollDown are read-only dependency properties; the
                // other six have setters.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.HorizontalScrollBarVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "HorizontalScrollBarVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_153_C1ScrollViewer_HorizontalScrollBarVisibility;
                    xamlMember.Setter = set_153_C1ScrollViewer_HorizontalScrollBarVisibility;
                    break;
                // VerticalScrollBarVisibility, index 154, is writable and typed
                // 'Windows.UI.Xaml.Visibility'.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.VerticalScrollBarVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "VerticalScrollBarVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_154_C1ScrollViewer_VerticalScrollBarVisibility;
                    xamlMember.Setter = set_154_C1ScrollViewer_VerticalScrollBarVisibility;
                    break;
                // ContentTemplateSelector, index 155, uses the C1DataTemplateSelector type string,
                // as do C1TabItem's and C1TabControl's.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ContentTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ContentTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_155_C1ScrollViewer_ContentTemplateSelector;
                    xamlMember.Setter = set_155_C1ScrollViewer_ContentTemplateSelector;
                    break;
                // Extent, offset, scrollable and viewport sizes are all Double and read-only; each
                // section sets only a Getter, then calls SetIsReadOnly.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ExtentHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ExtentHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_156_C1ScrollViewer_ExtentHeight;
                    xamlMember.SetIsReadOnly();
                    break;
                // ExtentWidth, index 157, follows ExtentHeight.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ExtentWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ExtentWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_157_C1ScrollViewer_ExtentWidth;
                    xamlMember.SetIsReadOnly();
                    break;
                // HorizontalOffset, index 158, is read-only; its vertical counterpart sits three
                // sections later at 161.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.HorizontalOffset":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "HorizontalOffset", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_158_C1ScrollViewer_HorizontalOffset;
                    xamlMember.SetIsReadOnly();
                    break;
                // ScrollableHeight, index 159, is read-only.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ScrollableHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ScrollableHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_159_C1ScrollViewer_ScrollableHeight;
                    xamlMember.SetIsReadOnly();
                    break;
                // ScrollableWidth, index 160, is read-only.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ScrollableWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ScrollableWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_160_C1ScrollViewer_ScrollableWidth;
                    xamlMember.SetIsReadOnly();
                    break;
                // VerticalOffset, index 161, is read-only.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.VerticalOffset":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "VerticalOffset", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_161_C1ScrollViewer_VerticalOffset;
                    xamlMember.SetIsReadOnly();
                    break;
                // ViewportHeight, index 162, is read-only.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ViewportHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ViewportHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_162_C1ScrollViewer_ViewportHeight;
                    xamlMember.SetIsReadOnly();
                    break;
                // ViewportWidth, index 163, ends the read-only Double run.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ViewportWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ViewportWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_163_C1ScrollViewer_ViewportWidth;
                    xamlMember.SetIsReadOnly();
                    break;
                // The four CanScroll members are read-only Boolean dependency properties, in the
                // order Up, Right, Left, Down, indices 164 to 167.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.CanScrollUp":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "CanScrollUp", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_164_C1ScrollViewer_CanScrollUp;
                    xamlMember.SetIsReadOnly();
                    break;
                // CanScrollRight, index 165, is read-only.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.CanScrollRight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "CanScrollRight", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_165_C1ScrollViewer_CanScrollRight;
                    xamlMember.SetIsReadOnly();
                    break;
                // CanScrollLeft, index 166, is read-only.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.CanScrollLeft":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "CanScrollLeft", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_166_C1ScrollViewer_CanScrollLeft;
                    xamlMember.SetIsReadOnly();
                    break;
                // CanScrollDown, index 167, is the last read-only C1ScrollViewer member.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.CanScrollDown":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "CanScrollDown", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_167_C1ScrollViewer_CanScrollDown;
                    xamlMember.SetIsReadOnly();
                    break;
                // HorizontalSmallChange and VerticalSmallChange are writable Double dependency
                // properties, indices 168 and 169.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.HorizontalSmallChange":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "HorizontalSmallChange", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_168_C1ScrollViewer_HorizontalSmallChange;
                    xamlMember.Setter = set_168_C1ScrollViewer_HorizontalSmallChange;
                    break;
                // VerticalSmallChange, index 169, is independent of HorizontalSmallChange.
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.VerticalSmallChange":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "VerticalSmallChange", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_169_C1ScrollViewer_VerticalSmallChange;
                    xamlMember.Setter = set_169_C1ScrollViewer_VerticalSmallChange;
                    break;
                case "C1.Xaml.SpreadSheet.C1ScrollViewer.ScrollMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1ScrollViewer");
                    xamlMember = new XamlMember(this, "ScrollMode", "Windows.UI.Xaml.Controls.ClickMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_170_C1ScrollViewer_ScrollMode;
                    xamlMember.Setter = set_170_C1ScrollViewer_ScrollMode;
                    break;
                // C1RadialMenuItem has 36 entries, indices 171 to 206. Index, HasItems, HasContent
                // and Menu are plain read-only; ParentItem is plain but writable; IsPointerOver is
                // a read-only dependency property; the other thirty are writable dependency
                // properties.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.Index":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "Index", "Int32");
                    xamlMember.Getter = get_171_C1RadialMenuItem_Index;
                    xamlMember.SetIsReadOnly();
                    break;
                // HasItems, index 172, is a read-only Boolean without the dependency flag.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.HasItems":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "HasItems", "Boolean");
                    xamlMember.Getter = get_172_C1RadialMenuItem_HasItems;
                    xamlMember.SetIsReadOnly();
                    break;
                // HasContent, index 173, has the same read-only shape as HasItems.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.HasContent":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "HasContent", "Boolean");
                    xamlMember.Getter = get_173_C1RadialMenuItem_HasContent;
                    xamlMember.SetIsReadOnly();
                    break;
                // ParentItem here is typed 'Windows.UI.Xaml.Controls.ItemsControl' and, unlike
                // C1MenuItem.ParentItem, gets a setter while carrying no dependency flag.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.ParentItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "ParentItem", "Windows.UI.Xaml.Controls.ItemsControl");
                    xamlMember.Getter = get_174_C1RadialMenuItem_ParentItem;
                    xamlMember.Setter = set_174_C1RadialMenuItem_ParentItem;
                    break;
                // Menu, index 175, is read-only and typed 'C1.Xaml.SpreadSheet.C1RadialMenu'.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.Menu":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "Menu", "C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember.Getter = get_175_C1RadialMenuItem_Menu;
                    xamlMember.SetIsReadOnly();
                    break;
                // Angle and ExpandAreaThickness are writable Double dependency properties.
                // C1RadialMenu registers its own ExpandAreaThickness at index 214.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.Angle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "Angle", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_176_C1RadialMenuItem_Angle;
                    xamlMember.Setter = set_176_C1RadialMenuItem_Angle;
                    break;
                // ExpandAreaThickness, index 177, is independent of the menu-level member of the
                // same name.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.ExpandAreaThickness":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "ExpandAreaThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_177_C1RadialMenuItem_ExpandAreaThickness;
                    xamlMember.Setter = set_177_C1RadialMenuItem_ExpandAreaThickness;
                    break;
                // CenterPoint uses 'Windows.Foundation.Point', the same type string as the two
                // Offset members.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.CenterPoint":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "CenterPoint", "Windows.Foundation.Point");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_178_C1RadialMenuItem_CenterPoint;
                    xamlMember.Setter = set_178_C1RadialMenuItem_CenterPoint;
                    break;
                // OuterArc, ExpandArc and CheckArc share the library type string
                // 'C1.Xaml.SpreadSheet.ArcSegmentDef', indices 179 to 181.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.OuterArc":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "OuterArc", "C1.Xaml.SpreadSheet.ArcSegmentDef");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_179_C1RadialMenuItem_OuterArc;
                    xamlMember.Setter = set_179_C1RadialMenuItem_OuterArc;
                    break;
                // ExpandArc, index 180, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.ExpandArc":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "ExpandArc", "C1.Xaml.SpreadSheet.ArcSegmentDef");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_180_C1RadialMenuItem_ExpandArc;
                    xamlMember.Setter = set_180_C1RadialMenuItem_ExpandArc;
                    break;
                // CheckArc, index 181, is the last ArcSegmentDef member.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.CheckArc":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "CheckArc", "C1.Xaml.SpreadSheet.ArcSegmentDef");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_181_C1RadialMenuItem_CheckArc;
                    xamlMember.Setter = set_181_C1RadialMenuItem_CheckArc;
                    break;
                // Command and CommandParameter repeat the ICommand and Object type strings used on
                // C1MenuItem, indices 182 and 183.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.Command":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "Command", "System.Windows.Input.ICommand");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_182_C1RadialMenuItem_Command;
                    xamlMember.Setter = set_182_C1RadialMenuItem_Command;
                    break;
                // CommandParameter, index 183, is registered apart from Command.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.CommandParameter":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "CommandParameter", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_183_C1RadialMenuItem_CommandParameter;
                    xamlMember.Setter = set_183_C1RadialMenuItem_CommandParameter;
                    break;
                // GroupName, index 184, is a writable String.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.GroupName":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "GroupName", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_184_C1RadialMenuItem_GroupName;
                    xamlMember.Setter = set_184_C1RadialMenuItem_GroupName;
                    break;
                // Header, index 185, is Object-typed and writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.Header":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_185_C1RadialMenuItem_Header;
                    xamlMember.Setter = set_185_C1RadialMenuItem_Header;
                    break;
                // HeaderTemplate, index 186, is a writable DataTemplate member.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.HeaderTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_186_C1RadialMenuItem_HeaderTemplate;
                    xamlMember.Setter = set_186_C1RadialMenuItem_HeaderTemplate;
                    break;
                // AccentBrush is Brush-typed. C1RadialMenu registers its own AccentBrush first in
                // its block, at index 207.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.AccentBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "AccentBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_187_C1RadialMenuItem_AccentBrush;
                    xamlMember.Setter = set_187_C1RadialMenuItem_AccentBrush;
                    break;
                // Icon, index 188, is Object-typed.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.Icon":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "Icon", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_188_C1RadialMenuItem_Icon;
                    xamlMember.Setter = set_188_C1RadialMenuItem_Icon;
                    break;
                // IconStyle on the item and ItemIconStyle on C1RadialMenu are separate Style-typed
                // members.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.IconStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "IconStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_189_C1RadialMenuItem_IconStyle;
                    xamlMember.Setter = set_189_C1RadialMenuItem_IconStyle;
                    break;
                // IsCheckable, index 190, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.IsCheckable":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "IsCheckable", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_190_C1RadialMenuItem_IsCheckable;
                    xamlMember.Setter = set_190_C1RadialMenuItem_IsCheckable;
                    break;
                // IsChecked, index 191, is not linked to IsCheckable in this registration.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.IsChecked":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "IsChecked", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_191_C1RadialMenuItem_IsChecked;
                    xamlMember.Setter = set_191_C1RadialMenuItem_IsChecked;
                    break;
                // IsHighlighted, index 192, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.IsHighlighted":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "IsHighlighted", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_192_C1RadialMenuItem_IsHighlighted;
                    xamlMember.Setter = set_192_C1RadialMenuItem_IsHighlighted;
                    break;
                // IsPointerOver is the only read-only dependency member in the C1RadialMenuItem
                // block.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.IsPointerOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "IsPointerOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_193_C1RadialMenuItem_IsPointerOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // TextAlignment, index 194, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.TextAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "TextAlignment", "Windows.UI.Xaml.TextAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_194_C1RadialMenuItem_TextAlignment;
                    xamlMember.Setter = set_194_C1RadialMenuItem_TextAlignment;
                    break;
                // TextWrapping, index 195, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.TextWrapping":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "TextWrapping", "Windows.UI.Xaml.TextWrapping");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_195_C1RadialMenuItem_TextWrapping;
                    xamlMember.Setter = set_195_C1RadialMenuItem_TextWrapping;
                    break;
                // ToolTip is typed 'Object'. C1RadialMenu's ToolTipTemplate and ToolTipPlacement
                // are registered separately on the menu.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.ToolTip":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "ToolTip", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_196_C1RadialMenuItem_ToolTip;
                    xamlMember.Setter = set_196_C1RadialMenuItem_ToolTip;
                    break;
                // ShowSelectedItem, index 197, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.ShowSelectedItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "ShowSelectedItem", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_197_C1RadialMenuItem_ShowSelectedItem;
                    xamlMember.Setter = set_197_C1RadialMenuItem_ShowSelectedItem;
                    break;
                // SelectedIndex, SectorCount and DisplayIndex are the Int32 members of
                // C1RadialMenuItem, each writable, and no range is applied here.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.SelectedIndex":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "SelectedIndex", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_198_C1RadialMenuItem_SelectedIndex;
                    xamlMember.Setter = set_198_C1RadialMenuItem_SelectedIndex;
                    break;
                // AutoSelect, index 199, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.AutoSelect":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "AutoSelect", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_199_C1RadialMenuItem_AutoSelect;
                    xamlMember.Setter = set_199_C1RadialMenuItem_AutoSelect;
                    break;
                // IsSelectable, index 200, is separate from C1TabItem.IsSelectable at 245.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.IsSelectable":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "IsSelectable", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_200_C1RadialMenuItem_IsSelectable;
                    xamlMember.Setter = set_200_C1RadialMenuItem_IsSelectable;
                    break;
                // SectorCount is also registered on C1RadialMenu at index 222; the item and menu
                // members are independent.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.SectorCount":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "SectorCount", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_201_C1RadialMenuItem_SectorCount;
                    xamlMember.Setter = set_201_C1RadialMenuItem_SectorCount;
                    break;
                // DisplayIndex, index 202, is a writable Int32, separate from the read-only Index
                // at 171.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.DisplayIndex":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "DisplayIndex", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_202_C1RadialMenuItem_DisplayIndex;
                    xamlMember.Setter = set_202_C1RadialMenuItem_DisplayIndex;
                    break;
                // FocusCuesVisibility, index 203, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_203_C1RadialMenuItem_FocusCuesVisibility;
                    xamlMember.Setter = set_203_C1RadialMenuItem_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 204, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_204_C1RadialMenuItem_DisabledCuesVisibility;
                    xamlMember.Setter = set_204_C1RadialMenuItem_DisabledCuesVisibility;
                    break;
                // HeaderBackground, index 205, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.HeaderBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "HeaderBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_205_C1RadialMenuItem_HeaderBackground;
                    xamlMember.Setter = set_205_C1RadialMenuItem_HeaderBackground;
                    break;
                // HeaderForeground, index 206, closes the C1RadialMenuItem block.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItem.HeaderForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItem");
                    xamlMember = new XamlMember(this, "HeaderForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_206_C1RadialMenuItem_HeaderForeground;
                    xamlMember.Setter = set_206_C1RadialMenuItem_HeaderForeground;
                    break;
                // C1RadialMenu has sixteen entries, indices 207 to 222. HasItems, IsCollapsed and
                // RootElement are plain read-only, CurrentItem is a read-only dependency property,
                // and twelve are writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.AccentBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "AccentBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_207_C1RadialMenu_AccentBrush;
                    xamlMember.Setter = set_207_C1RadialMenu_AccentBrush;
                    break;
                // NavigationButtonStyle, index 208, is a writable Style.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.NavigationButtonStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "NavigationButtonStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_208_C1RadialMenu_NavigationButtonStyle;
                    xamlMember.Setter = set_208_C1RadialMenu_NavigationButtonStyle;
                    break;
                // AutoCollapse, index 209, is writable, while the related IsCollapsed two sections
                // later is read-only.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.AutoCollapse":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "AutoCollapse", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_209_C1RadialMenu_AutoCollapse;
                    xamlMember.Setter = set_209_C1RadialMenu_AutoCollapse;
                    break;
                // HasItems, index 210, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.HasItems":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "HasItems", "Boolean");
                    xamlMember.Getter = get_210_C1RadialMenu_HasItems;
                    xamlMember.SetIsReadOnly();
                    break;
                // IsCollapsed, index 211, is read-only without the dependency flag.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.IsCollapsed":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "IsCollapsed", "Boolean");
                    xamlMember.Getter = get_211_C1RadialMenu_IsCollapsed;
                    xamlMember.SetIsReadOnly();
                    break;
                // RootElement is typed by the full FrameworkElement name and is read-only.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.RootElement":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "RootElement", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.Getter = get_212_C1RadialMenu_RootElement;
                    xamlMember.SetIsReadOnly();
                    break;
                // CurrentItem is typed 'Windows.UI.Xaml.Controls.ItemsControl', the same type
                // string as C1RadialMenuItem.ParentItem.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.CurrentItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "CurrentItem", "Windows.UI.Xaml.Controls.ItemsControl");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_213_C1RadialMenu_CurrentItem;
                    xamlMember.SetIsReadOnly();
                    break;
                // ExpandAreaThickness, index 214, is the menu-level Double member.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.ExpandAreaThickness":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "ExpandAreaThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_214_C1RadialMenu_ExpandAreaThickness;
                    xamlMember.Setter = set_214_C1RadialMenu_ExpandAreaThickness;
                    break;
                // Icon, index 215, is Object-typed.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.Icon":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "Icon", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_215_C1RadialMenu_Icon;
                    xamlMember.Setter = set_215_C1RadialMenu_Icon;
                    break;
                // ItemIconStyle, index 216, is a writable Style.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.ItemIconStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "ItemIconStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_216_C1RadialMenu_ItemIconStyle;
                    xamlMember.Setter = set_216_C1RadialMenu_ItemIconStyle;
                    break;
                // NavigationButtonRelativeSize is a Double; no range is applied at registration.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.NavigationButtonRelativeSize":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "NavigationButtonRelativeSize", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_217_C1RadialMenu_NavigationButtonRelativeSize;
                    xamlMember.Setter = set_217_C1RadialMenu_NavigationButtonRelativeSize;
                    break;
                // Offset here has a setter, index 218, unlike the read-only C1ContextMenu.Offset.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.Offset":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "Offset", "Windows.Foundation.Point");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_218_C1RadialMenu_Offset;
                    xamlMember.Setter = set_218_C1RadialMenu_Offset;
                    break;
                // PlacementTarget, index 219, is writable.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.PlacementTarget":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "PlacementTarget", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_219_C1RadialMenu_PlacementTarget;
                    xamlMember.Setter = set_219_C1RadialMenu_PlacementTarget;
                    break;
                // ToolTipPlacement uses the platform enum
                // 'Windows.UI.Xaml.Controls.Primitives.PlacementMode'.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.ToolTipPlacement":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "ToolTipPlacement", "Windows.UI.Xaml.Controls.Primitives.PlacementMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_220_C1RadialMenu_ToolTipPlacement;
                    xamlMember.Setter = set_220_C1RadialMenu_ToolTipPlacement;
                    break;
                // ToolTipTemplate, index 221, is a DataTemplate.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.ToolTipTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "ToolTipTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_221_C1RadialMenu_ToolTipTemplate;
                    xamlMember.Setter = set_221_C1RadialMenu_ToolTipTemplate;
                    break;
                // SectorCount, index 222, ends the C1RadialMenu block.
                case "C1.Xaml.SpreadSheet.C1RadialMenu.SectorCount":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember = new XamlMember(this, "SectorCount", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_222_C1RadialMenu_SectorCount;
                    xamlMember.Setter = set_222_C1RadialMenu_SectorCount;
                    break;
                // C1RadialMenuItemsPresenter has one entry, a read-only Menu typed
                // 'C1.Xaml.SpreadSheet.C1RadialMenu', index 223.
                case "C1.Xaml.SpreadSheet.C1RadialMenuItemsPresenter.Menu":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialMenuItemsPresenter");
                    xamlMember = new XamlMember(this, "Menu", "C1.Xaml.SpreadSheet.C1RadialMenu");
                    xamlMember.Getter = get_223_C1RadialMenuItemsPresenter_Menu;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1RadialPanel has three writable dependency members, indices 224 to 226:
                // StartAngle and EndAngle as Double and RotateChildren as Boolean. No ordering
                // between the angles is checked here.
                case "C1.Xaml.SpreadSheet.C1RadialPanel.StartAngle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialPanel");
                    xamlMember = new XamlMember(this, "StartAngle", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_224_C1RadialPanel_StartAngle;
                    xamlMember.Setter = set_224_C1RadialPanel_StartAngle;
                    break;
                // EndAngle, index 225, is independent of StartAngle.
                case "C1.Xaml.SpreadSheet.C1RadialPanel.EndAngle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialPanel");
                    xamlMember = new XamlMember(this, "EndAngle", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_225_C1RadialPanel_EndAngle;
                    xamlMember.Setter = set_225_C1RadialPanel_EndAngle;
                    break;
                // RotateChildren, index 226, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1RadialPanel.RotateChildren":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1RadialPanel");
                    xamlMember = new XamlMember(this, "RotateChildren", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_226_C1RadialPanel_RotateChildren;
                    xamlMember.Setter = set_226_C1RadialPanel_RotateChildren;
                    break;
                // C1TabItemBorder has two entries. Shape uses
                // 'C1.Xaml.SpreadSheet.C1TabItemShape', and CornerRadius is typed 'Double' rather
                // than the CornerRadius struct.
                case "C1.Xaml.SpreadSheet.C1TabItemBorder.Shape":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemBorder");
                    xamlMember = new XamlMember(this, "Shape", "C1.Xaml.SpreadSheet.C1TabItemShape");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_227_C1TabItemBorder_Shape;
                    xamlMember.Setter = set_227_C1TabItemBorder_Shape;
                    break;
                // CornerRadius, index 228, is a Double here.
                case "C1.Xaml.SpreadSheet.C1TabItemBorder.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemBorder");
                    xamlMember = new XamlMember(this, "CornerRadius", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_228_C1TabItemBorder_CornerRadius;
                    xamlMember.Setter = set_228_C1TabItemBorder_CornerRadius;
                    break;
                // C1TabItemPresenter has nine entries, indices 229 to 237; IsMouseOver is the only
                // read-only one.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.IsSelected":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "IsSelected", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_229_C1TabItemPresenter_IsSelected;
                    xamlMember.Setter = set_229_C1TabItemPresenter_IsSelected;
                    break;
                // TabShape uses the same C1TabItemShape type string as C1TabItemBorder.Shape,
                // C1TabItem.TabShape and C1TabControl.TabItemShape.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.TabShape":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "TabShape", "C1.Xaml.SpreadSheet.C1TabItemShape");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_230_C1TabItemPresenter_TabShape;
                    xamlMember.Setter = set_230_C1TabItemPresenter_TabShape;
                    break;
                // MouseOverBrush, index 231, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_231_C1TabItemPresenter_MouseOverBrush;
                    xamlMember.Setter = set_231_C1TabItemPresenter_MouseOverBrush;
                    break;
                // SelectedBackground, index 232, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_232_C1TabItemPresenter_SelectedBackground;
                    xamlMember.Setter = set_232_C1TabItemPresenter_SelectedBackground;
                    break;
                // PressedBrush, index 233, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.PressedBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "PressedBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_233_C1TabItemPresenter_PressedBrush;
                    xamlMember.Setter = set_233_C1TabItemPresenter_PressedBrush;
                    break;
                // CornerRadius, index 234, is a Double, like the C1TabItemBorder member.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "CornerRadius", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_234_C1TabItemPresenter_CornerRadius;
                    xamlMember.Setter = set_234_C1TabItemPresenter_CornerRadius;
                    break;
                // TabStripPlacement is typed 'C1.Xaml.SpreadSheet.Dock', as is
                // C1TabControl.TabStripPlacement at index 257.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.TabStripPlacement":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "TabStripPlacement", "C1.Xaml.SpreadSheet.Dock");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_235_C1TabItemPresenter_TabStripPlacement;
                    xamlMember.Setter = set_235_C1TabItemPresenter_TabStripPlacement;
                    break;
                // ShowSelectedCues, index 236, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.ShowSelectedCues":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "ShowSelectedCues", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_236_C1TabItemPresenter_ShowSelectedCues;
                    xamlMember.Setter = set_236_C1TabItemPresenter_ShowSelectedCues;
                    break;
                // IsMouseOver, index 237, is read-only.
                case "C1.Xaml.SpreadSheet.C1TabItemPresenter.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItemPresenter");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_237_C1TabItemPresenter_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1TabItem has thirteen entries, indices 238 to 250, with IsMouseOver the only
                // read-only one.
                case "C1.Xaml.SpreadSheet.C1TabItem.Header":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "Header", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_238_C1TabItem_Header;
                    xamlMember.Setter = set_238_C1TabItem_Header;
                    break;
                // HeaderTemplateSelector and ContentTemplateSelector share the
                // C1DataTemplateSelector type string, indices 239 and 240.
                case "C1.Xaml.SpreadSheet.C1TabItem.HeaderTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "HeaderTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_239_C1TabItem_HeaderTemplateSelector;
                    xamlMember.Setter = set_239_C1TabItem_HeaderTemplateSelector;
                    break;
                // ContentTemplateSelector, index 240, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItem.ContentTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "ContentTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_240_C1TabItem_ContentTemplateSelector;
                    xamlMember.Setter = set_240_C1TabItem_ContentTemplateSelector;
                    break;
                // HeaderTemplate, index 241, is a writable DataTemplate.
                case "C1.Xaml.SpreadSheet.C1TabItem.HeaderTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_241_C1TabItem_HeaderTemplate;
                    xamlMember.Setter = set_241_C1TabItem_HeaderTemplate;
                    break;
                // IsSelected, index 242, is a writable dependency property.
                case "C1.Xaml.SpreadSheet.C1TabItem.IsSelected":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "IsSelected", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_242_C1TabItem_IsSelected;
                    xamlMember.Setter = set_242_C1TabItem_IsSelected;
                    break;
                // TabShape, index 243, uses the C1TabItemShape type string.
                case "C1.Xaml.SpreadSheet.C1TabItem.TabShape":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "TabShape", "C1.Xaml.SpreadSheet.C1TabItemShape");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_243_C1TabItem_TabShape;
                    xamlMember.Setter = set_243_C1TabItem_TabShape;
                    break;
                // CanUserClose, IsSelectable and CanUserPin are consecutive writable Booleans,
                // indices 244 to 246.
                case "C1.Xaml.SpreadSheet.C1TabItem.CanUserClose":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "CanUserClose", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_244_C1TabItem_CanUserClose;
                    xamlMember.Setter = set_244_C1TabItem_CanUserClose;
                    break;
                // IsSelectable, index 245, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItem.IsSelectable":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "IsSelectable", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_245_C1TabItem_IsSelectable;
                    xamlMember.Setter = set_245_C1TabItem_IsSelectable;
                    break;
                // CanUserPin, index 246, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItem.CanUserPin":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "CanUserPin", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_246_C1TabItem_CanUserPin;
                    xamlMember.Setter = set_246_C1TabItem_CanUserPin;
                    break;
                // IsMouseOver, index 247, is read-only.
                case "C1.Xaml.SpreadSheet.C1TabItem.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_247_C1TabItem_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // MouseOverBrush, index 248, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItem.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_248_C1TabItem_MouseOverBrush;
                    xamlMember.Setter = set_248_C1TabItem_MouseOverBrush;
                    break;
                // PressedBrush, index 249, is writable.
                case "C1.Xaml.SpreadSheet.C1TabItem.PressedBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "PressedBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_249_C1TabItem_PressedBrush;
                    xamlMember.Setter = set_249_C1TabItem_PressedBrush;
                    break;
                // SelectedBackground, index 250, closes the C1TabItem block.
                case "C1.Xaml.SpreadSheet.C1TabItem.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabItem");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_250_C1TabItem_SelectedBackground;
                    xamlMember.Setter = set_250_C1TabItem_SelectedBackground;
                    break;
                // C1TabControl has 26 entries, indices 251 to 276. VisibleItems is plain
                // read-only, SelectedContent and IsMouseOver are read-only dependency properties,
                // and the other 23 are writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1TabControl.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_251_C1TabControl_MouseOverBrush;
                    xamlMember.Setter = set_251_C1TabControl_MouseOverBrush;
                    break;
                // PressedBrush, index 252, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.PressedBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "PressedBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_252_C1TabControl_PressedBrush;
                    xamlMember.Setter = set_252_C1TabControl_PressedBrush;
                    break;
                // TabStripBackground, index 253, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_253_C1TabControl_TabStripBackground;
                    xamlMember.Setter = set_253_C1TabControl_TabStripBackground;
                    break;
                // TabStripForeground, index 254, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_254_C1TabControl_TabStripForeground;
                    xamlMember.Setter = set_254_C1TabControl_TabStripForeground;
                    break;
                // SelectedBackground, index 255, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_255_C1TabControl_SelectedBackground;
                    xamlMember.Setter = set_255_C1TabControl_SelectedBackground;
                    break;
                // TabStripOverlap is an Int32. It pairs by name with TabStripOverlapDirection,
                // typed 'C1.Xaml.SpreadSheet.C1TabPanelOverlapDirection', at index 265.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripOverlap":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripOverlap", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_256_C1TabControl_TabStripOverlap;
                    xamlMember.Setter = set_256_C1TabControl_TabStripOverlap;
                    break;
                // TabStripPlacement, index 257, is Dock-typed.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripPlacement":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripPlacement", "C1.Xaml.SpreadSheet.Dock");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_257_C1TabControl_TabStripPlacement;
                    xamlMember.Setter = set_257_C1TabControl_TabStripPlacement;
                    break;
                // VisibleItems uses the generic type name
                // 'System.Collections.ObjectModel.ReadOnlyCollection<Object>', with angle
                // brackets, stored as written.
                case "C1.Xaml.SpreadSheet.C1TabControl.VisibleItems":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "VisibleItems", "System.Collections.ObjectModel.ReadOnlyCollection<Object>");
                    xamlMember.Getter = get_258_C1TabControl_VisibleItems;
                    xamlMember.SetIsReadOnly();
                    break;
                // SelectedItem and SelectedIndex are both writable. This method registers them
                // independently and does not tie one to the other.
                case "C1.Xaml.SpreadSheet.C1TabControl.SelectedItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "SelectedItem", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_259_C1TabControl_SelectedItem;
                    xamlMember.Setter = set_259_C1TabControl_SelectedItem;
                    break;
                // SelectedIndex, index 260, is a writable Int32.
                case "C1.Xaml.SpreadSheet.C1TabControl.SelectedIndex":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "SelectedIndex", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_260_C1TabControl_SelectedIndex;
                    xamlMember.Setter = set_260_C1TabControl_SelectedIndex;
                    break;
                // SelectedContent is a read-only dependency property typed 'Object'.
                case "C1.Xaml.SpreadSheet.C1TabControl.SelectedContent":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "SelectedContent", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_261_C1TabControl_SelectedContent;
                    xamlMember.SetIsReadOnly();
                    break;
                // ContentTemplateSelector, index 262, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.ContentTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "ContentTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_262_C1TabControl_ContentTemplateSelector;
                    xamlMember.Setter = set_262_C1TabControl_ContentTemplateSelector;
                    break;
                // ItemTemplateSelector, index 263, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.ItemTemplateSelector":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "ItemTemplateSelector", "C1.Xaml.SpreadSheet.C1DataTemplateSelector");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_263_C1TabControl_ItemTemplateSelector;
                    xamlMember.Setter = set_263_C1TabControl_ItemTemplateSelector;
                    break;
                // ShowSingleTab, index 264, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1TabControl.ShowSingleTab":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "ShowSingleTab", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_264_C1TabControl_ShowSingleTab;
                    xamlMember.Setter = set_264_C1TabControl_ShowSingleTab;
                    break;
                // TabStripOverlapDirection, index 265, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripOverlapDirection":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripOverlapDirection", "C1.Xaml.SpreadSheet.C1TabPanelOverlapDirection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_265_C1TabControl_TabStripOverlapDirection;
                    xamlMember.Setter = set_265_C1TabControl_TabStripOverlapDirection;
                    break;
                // TabItemShape, index 266, uses the C1TabItemShape type string.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabItemShape":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabItemShape", "C1.Xaml.SpreadSheet.C1TabItemShape");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_266_C1TabControl_TabItemShape;
                    xamlMember.Setter = set_266_C1TabControl_TabItemShape;
                    break;
                // TabItemClose uses the library type 'C1.Xaml.SpreadSheet.C1TabItemCloseOptions',
                // which appears nowhere else in this switch.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabItemClose":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabItemClose", "C1.Xaml.SpreadSheet.C1TabItemCloseOptions");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_267_C1TabControl_TabItemClose;
                    xamlMember.Setter = set_267_C1TabControl_TabItemClose;
                    break;
                // ItemContainerStyle, index 268, is a writable Style.
                case "C1.Xaml.SpreadSheet.C1TabControl.ItemContainerStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "ItemContainerStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_268_C1TabControl_ItemContainerStyle;
                    xamlMember.Setter = set_268_C1TabControl_ItemContainerStyle;
                    break;
                // TabStripMenuVisibility is typed 'Windows.UI.Xaml.Visibility'.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripMenuVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripMenuVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_269_C1TabControl_TabStripMenuVisibility;
                    xamlMember.Setter = set_269_C1TabControl_TabStripMenuVisibility;
                    break;
                // CanUserReorder, index 270, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1TabControl.CanUserReorder":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "CanUserReorder", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_270_C1TabControl_CanUserReorder;
                    xamlMember.Setter = set_270_C1TabControl_CanUserReorder;
                    break;
                // UpdateSourceCollection, index 271, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1TabControl.UpdateSourceCollection":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "UpdateSourceCollection", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_271_C1TabControl_UpdateSourceCollection;
                    xamlMember.Setter = set_271_C1TabControl_UpdateSourceCollection;
                    break;
                // TabStripHorizontalAlignment and TabStripVerticalAlignment reuse the alignment
                // enum names of C1HeaderedContentControl's header alignment members.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripHorizontalAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripHorizontalAlignment", "Windows.UI.Xaml.HorizontalAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_272_C1TabControl_TabStripHorizontalAlignment;
                    xamlMember.Setter = set_272_C1TabControl_TabStripHorizontalAlignment;
                    break;
                // TabStripVerticalAlignment, index 273, is writable.
                case "C1.Xaml.SpreadSheet.C1TabControl.TabStripVerticalAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "TabStripVerticalAlignment", "Windows.UI.Xaml.VerticalAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_273_C1TabControl_TabStripVerticalAlignment;
                    xamlMember.Setter = set_273_C1TabControl_TabStripVerticalAlignment;
                    break;
                // ContentTemplate, index 274, is a writable DataTemplate.
                case "C1.Xaml.SpreadSheet.C1TabControl.ContentTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "ContentTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_274_C1TabControl_ContentTemplate;
                    xamlMember.Setter = set_274_C1TabControl_ContentTemplate;
                    break;
                // The type string of UnselectedContentMode,
                // 'C1.Xaml.SpreadSheet.UnselectedContentMode', repeats the member name in the
                // library namespace.
                case "C1.Xaml.SpreadSheet.C1TabControl.UnselectedContentMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "UnselectedContentMode", "C1.Xaml.SpreadSheet.UnselectedContentMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_275_C1TabControl_UnselectedContentMode;
                    xamlMember.Setter = set_275_C1TabControl_UnselectedContentMode;
                    break;
                // IsMouseOver, index 276, ends the C1TabControl block.
                case "C1.Xaml.SpreadSheet.C1TabControl.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabControl");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_276_C1TabControl_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1LinePanel has three entries, indices 277 to 279. LineDefinitions is a plain
                // read-only member typed as a generic Collection of LineDefinition.
                case "C1.Xaml.SpreadSheet.C1LinePanel.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1LinePanel");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_277_C1LinePanel_Orientation;
                    xamlMember.Setter = set_277_C1LinePanel_Orientation;
                    break;
                // Reverse, index 278, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1LinePanel.Reverse":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1LinePanel");
                    xamlMember = new XamlMember(this, "Reverse", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_278_C1LinePanel_Reverse;
                    xamlMember.Setter = set_278_C1LinePanel_Reverse;
                    break;
                // The element type inside the angle brackets, LineDefinition, is registered in the
                // next section through its Length member.
                case "C1.Xaml.SpreadSheet.C1LinePanel.LineDefinitions":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1LinePanel");
                    xamlMember = new XamlMember(this, "LineDefinitions", "System.Collections.ObjectModel.Collection<C1.Xaml.SpreadSheet.LineDefinition>");
                    xamlMember.Getter = get_279_C1LinePanel_LineDefinitions;
                    xamlMember.SetIsReadOnly();
                    break;
                // LineDefinition.Length is a plain writable member typed
                // 'Windows.UI.Xaml.GridLength', index 280, without the dependency flag.
                case "C1.Xaml.SpreadSheet.LineDefinition.Length":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.LineDefinition");
                    xamlMember = new XamlMember(this, "Length", "Windows.UI.Xaml.GridLength");
                    xamlMember.Getter = get_280_LineDefinition_Length;
                    xamlMember.Setter = set_280_LineDefinition_Length;
                    break;
                // C1TabPanel has one entry, a writable Orientation dependency property, index 281.
                case "C1.Xaml.SpreadSheet.C1TabPanel.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TabPanel");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_281_C1TabPanel_Orientation;
                    xamlMember.Setter = set_281_C1TabPanel_Orientation;
                    break;
                // C1TreeView entries come in two runs, indices 282 to 292 here and 313 to 325
                // after the C1TreeViewItem block; the split has no effect on lookup.
                case "C1.Xaml.SpreadSheet.C1TreeView.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_282_C1TreeView_MouseOverBrush;
                    xamlMember.Setter = set_282_C1TreeView_MouseOverBrush;
                    break;
                // SelectedBackground, index 283, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeView.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_283_C1TreeView_SelectedBackground;
                    xamlMember.Setter = set_283_C1TreeView_SelectedBackground;
                    break;
                // DragDropArrowMarker and DragDropLineMarker are plain read-only members typed by
                // the full FrameworkElement name.
                case "C1.Xaml.SpreadSheet.C1TreeView.DragDropArrowMarker":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "DragDropArrowMarker", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.Getter = get_284_C1TreeView_DragDropArrowMarker;
                    xamlMember.SetIsReadOnly();
                    break;
                // DragDropLineMarker, index 285, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1TreeView.DragDropLineMarker":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "DragDropLineMarker", "Windows.UI.Xaml.FrameworkElement");
                    xamlMember.Getter = get_285_C1TreeView_DragDropLineMarker;
                    xamlMember.SetIsReadOnly();
                    break;
                // AutoSearchResetDelay is a writable Int32, registered apart from the Boolean
                // AutoSearch at index 289.
                case "C1.Xaml.SpreadSheet.C1TreeView.AutoSearchResetDelay":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "AutoSearchResetDelay", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_286_C1TreeView_AutoSearchResetDelay;
                    xamlMember.Setter = set_286_C1TreeView_AutoSearchResetDelay;
                    break;
                // SelectedItem here is a read-only dependency property typed
                // 'C1.Xaml.SpreadSheet.C1TreeViewItem', unlike the writable Object-typed
                // C1ListBox.SelectedItem.
                case "C1.Xaml.SpreadSheet.C1TreeView.SelectedItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "SelectedItem", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_287_C1TreeView_SelectedItem;
                    xamlMember.SetIsReadOnly();
                    break;
                // AllowDragDrop, index 288, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1TreeView.AllowDragDrop":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "AllowDragDrop", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_288_C1TreeView_AllowDragDrop;
                    xamlMember.Setter = set_288_C1TreeView_AllowDragDrop;
                    break;
                // AutoSearch, index 289, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeView.AutoSearch":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "AutoSearch", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_289_C1TreeView_AutoSearch;
                    xamlMember.Setter = set_289_C1TreeView_AutoSearch;
                    break;
                // KeyboardNavigation, index 290, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1TreeView.KeyboardNavigation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "KeyboardNavigation", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_290_C1TreeView_KeyboardNavigation;
                    xamlMember.Setter = set_290_C1TreeView_KeyboardNavigation;
                    break;
                // SelectionMode, index 291, uses the C1SelectionMode type string shared with
                // C1ListBox.
                case "C1.Xaml.SpreadSheet.C1TreeView.SelectionMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "SelectionMode", "C1.Xaml.SpreadSheet.C1SelectionMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_291_C1TreeView_SelectionMode;
                    xamlMember.Setter = set_291_C1TreeView_SelectionMode;
                    break;
                // SelectedItems is typed by the generic interface name
                // 'System.Collections.Generic.IList<C1.Xaml.SpreadSheet.C1TreeViewItem>' and is
                // read-only, whereas C1ListBox.SelectedItems is a writable IEnumerable.
                case "C1.Xaml.SpreadSheet.C1TreeView.SelectedItems":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "SelectedItems", "System.Collections.Generic.IList<C1.Xaml.SpreadSheet.C1TreeViewItem>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_292_C1TreeView_SelectedItems;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1TreeViewItem has twenty entries, indices 293 to 312. The first ten are plain
                // read-only members and the last ten are writable dependency properties.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.TreeView":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "TreeView", "C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember.Getter = get_293_C1TreeViewItem_TreeView;
                    xamlMember.SetIsReadOnly();
                    break;
                // ParentItem, index 294, is read-only and typed C1TreeViewItem.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.ParentItem":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "ParentItem", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_294_C1TreeViewItem_ParentItem;
                    xamlMember.SetIsReadOnly();
                    break;
                // Parent, index 295, shares ParentItem's type string but is a distinct member.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.Parent":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "Parent", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_295_C1TreeViewItem_Parent;
                    xamlMember.SetIsReadOnly();
                    break;
                // Index, index 296, is a read-only Int32.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.Index":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "Index", "Int32");
                    xamlMember.Getter = get_296_C1TreeViewItem_Index;
                    xamlMember.SetIsReadOnly();
                    break;
                // NextNode, NextVisibleNode, PrevNode, PrevVisibleNode, FirstNode and LastNode are
                // six read-only members, each typed 'C1.Xaml.SpreadSheet.C1TreeViewItem', indices
                // 297 to 302.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.NextNode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "NextNode", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_297_C1TreeViewItem_NextNode;
                    xamlMember.SetIsReadOnly();
                    break;
                // NextVisibleNode, index 298, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.NextVisibleNode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "NextVisibleNode", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_298_C1TreeViewItem_NextVisibleNode;
                    xamlMember.SetIsReadOnly();
                    break;
                // PrevNode, index 299, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.PrevNode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "PrevNode", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_299_C1TreeViewItem_PrevNode;
                    xamlMember.SetIsReadOnly();
                    break;
                // PrevVisibleNode, index 300, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.PrevVisibleNode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "PrevVisibleNode", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_300_C1TreeViewItem_PrevVisibleNode;
                    xamlMember.SetIsReadOnly();
                    break;
                // FirstNode, index 301, has only a Getter.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.FirstNode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "FirstNode", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_301_C1TreeViewItem_FirstNode;
                    xamlMember.SetIsReadOnly();
                    break;
                // LastNode, index 302, ends the read-only run.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.LastNode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "LastNode", "C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember.Getter = get_302_C1TreeViewItem_LastNode;
                    xamlMember.SetIsReadOnly();
                    break;
                // TextAlignment, index 303, opens the writable run.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.TextAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "TextAlignment", "Windows.UI.Xaml.TextAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_303_C1TreeViewItem_TextAlignment;
                    xamlMember.Setter = set_303_C1TreeViewItem_TextAlignment;
                    break;
                // TextWrapping, index 304, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.TextWrapping":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "TextWrapping", "Windows.UI.Xaml.TextWrapping");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_304_C1TreeViewItem_TextWrapping;
                    xamlMember.Setter = set_304_C1TreeViewItem_TextWrapping;
                    break;
                // IsSelected and IsExpanded are writable Boolean dependency properties, indices
                // 305 and 306.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.IsSelected":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "IsSelected", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_305_C1TreeViewItem_IsSelected;
                    xamlMember.Setter = set_305_C1TreeViewItem_IsSelected;
                    break;
                // IsExpanded, index 306, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.IsExpanded":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "IsExpanded", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_306_C1TreeViewItem_IsExpanded;
                    xamlMember.Setter = set_306_C1TreeViewItem_IsExpanded;
                    break;
                // EditTemplate, index 307, is separate from C1TreeView.EditTemplate at 317.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.EditTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "EditTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_307_C1TreeViewItem_EditTemplate;
                    xamlMember.Setter = set_307_C1TreeViewItem_EditTemplate;
                    break;
                // LineThickness, LineStroke and LineDashArray recur with the same types on
                // C1TreeView and C1TreeViewLinePanel; C1TreeViewLine names them Stroke,
                // StrokeThickness and StrokeDashArray.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.LineThickness":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "LineThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_308_C1TreeViewItem_LineThickness;
                    xamlMember.Setter = set_308_C1TreeViewItem_LineThickness;
                    break;
                // LineStroke, index 309, is Brush-typed.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.LineStroke":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "LineStroke", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_309_C1TreeViewItem_LineStroke;
                    xamlMember.Setter = set_309_C1TreeViewItem_LineStroke;
                    break;
                // LineDashArray is typed 'Windows.UI.Xaml.Media.DoubleCollection'.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.LineDashArray":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "LineDashArray", "Windows.UI.Xaml.Media.DoubleCollection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_310_C1TreeViewItem_LineDashArray;
                    xamlMember.Setter = set_310_C1TreeViewItem_LineDashArray;
                    break;
                // MouseOverBrush, index 311, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_311_C1TreeViewItem_MouseOverBrush;
                    xamlMember.Setter = set_311_C1TreeViewItem_MouseOverBrush;
                    break;
                // SelectedBackground, index 312, closes the C1TreeViewItem block.
                case "C1.Xaml.SpreadSheet.C1TreeViewItem.SelectedBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewItem");
                    xamlMember = new XamlMember(this, "SelectedBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_312_C1TreeViewItem_SelectedBackground;
                    xamlMember.Setter = set_312_C1TreeViewItem_SelectedBackground;
                    break;
                // Second C1TreeView run: thirteen entries, indices 313 to 325, each a dependency
                // property, with IsFocused the only one lacking a setter.
                case "C1.Xaml.SpreadSheet.C1TreeView.ExpandOnClick":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "ExpandOnClick", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_313_C1TreeView_ExpandOnClick;
                    xamlMember.Setter = set_313_C1TreeView_ExpandOnClick;
                    break;
                // ExpandMode and AutoScrollMode each use a library enum name that repeats the
                // member name under C1.Xaml.SpreadSheet.
                case "C1.Xaml.SpreadSheet.C1TreeView.ExpandMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "ExpandMode", "C1.Xaml.SpreadSheet.ExpandMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_314_C1TreeView_ExpandMode;
                    xamlMember.Setter = set_314_C1TreeView_ExpandMode;
                    break;
                // ScrollBarStyle, index 315, is a plain non-attached Style member, separate from
                // the attachable ClearStyleExtensions.ScrollBarStyle.
                case "C1.Xaml.SpreadSheet.C1TreeView.ScrollBarStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "ScrollBarStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_315_C1TreeView_ScrollBarStyle;
                    xamlMember.Setter = set_315_C1TreeView_ScrollBarStyle;
                    break;
                // AutoScrollMode, index 316, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeView.AutoScrollMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "AutoScrollMode", "C1.Xaml.SpreadSheet.AutoScrollMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_316_C1TreeView_AutoScrollMode;
                    xamlMember.Setter = set_316_C1TreeView_AutoScrollMode;
                    break;
                // EditTemplate on C1TreeView and on C1TreeViewItem are separate DataTemplate-typed
                // registrations, indices 317 and 307.
                case "C1.Xaml.SpreadSheet.C1TreeView.EditTemplate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "EditTemplate", "Windows.UI.Xaml.DataTemplate");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_317_C1TreeView_EditTemplate;
                    xamlMember.Setter = set_317_C1TreeView_EditTemplate;
                    break;
                // LineThickness, index 318, is a writable Double.
                case "C1.Xaml.SpreadSheet.C1TreeView.LineThickness":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "LineThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_318_C1TreeView_LineThickness;
                    xamlMember.Setter = set_318_C1TreeView_LineThickness;
                    break;
                // LineStroke, index 319, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeView.LineStroke":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "LineStroke", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_319_C1TreeView_LineStroke;
                    xamlMember.Setter = set_319_C1TreeView_LineStroke;
                    break;
                // ShowLines, index 320, is a Boolean registered only on C1TreeView in this switch.
                case "C1.Xaml.SpreadSheet.C1TreeView.ShowLines":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "ShowLines", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_320_C1TreeView_ShowLines;
                    xamlMember.Setter = set_320_C1TreeView_ShowLines;
                    break;
                // LineDashArray, index 321, is a DoubleCollection.
                case "C1.Xaml.SpreadSheet.C1TreeView.LineDashArray":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "LineDashArray", "Windows.UI.Xaml.Media.DoubleCollection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_321_C1TreeView_LineDashArray;
                    xamlMember.Setter = set_321_C1TreeView_LineDashArray;
                    break;
                // FocusCuesVisibility, index 322, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeView.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_322_C1TreeView_FocusCuesVisibility;
                    xamlMember.Setter = set_322_C1TreeView_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 323, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeView.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_323_C1TreeView_DisabledCuesVisibility;
                    xamlMember.Setter = set_323_C1TreeView_DisabledCuesVisibility;
                    break;
                // IsFocused, index 324, is read-only.
                case "C1.Xaml.SpreadSheet.C1TreeView.IsFocused":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "IsFocused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_324_C1TreeView_IsFocused;
                    xamlMember.SetIsReadOnly();
                    break;
                // ValidationDecoratorStyle, index 325, ends the C1TreeView entries.
                case "C1.Xaml.SpreadSheet.C1TreeView.ValidationDecoratorStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeView");
                    xamlMember = new XamlMember(this, "ValidationDecoratorStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_325_C1TreeView_ValidationDecoratorStyle;
                    xamlMember.Setter = set_325_C1TreeView_ValidationDecoratorStyle;
                    break;
                // C1TreeViewLine has three writable dependency members, indices 326 to 328.
                case "C1.Xaml.SpreadSheet.C1TreeViewLine.Stroke":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLine");
                    xamlMember = new XamlMember(this, "Stroke", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_326_C1TreeViewLine_Stroke;
                    xamlMember.Setter = set_326_C1TreeViewLine_Stroke;
                    break;
                // StrokeThickness, index 327, is a Double.
                case "C1.Xaml.SpreadSheet.C1TreeViewLine.StrokeThickness":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLine");
                    xamlMember = new XamlMember(this, "StrokeThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_327_C1TreeViewLine_StrokeThickness;
                    xamlMember.Setter = set_327_C1TreeViewLine_StrokeThickness;
                    break;
                // StrokeDashArray, index 328, is a DoubleCollection.
                case "C1.Xaml.SpreadSheet.C1TreeViewLine.StrokeDashArray":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLine");
                    xamlMember = new XamlMember(this, "StrokeDashArray", "Windows.UI.Xaml.Media.DoubleCollection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_328_C1TreeViewLine_StrokeDashArray;
                    xamlMember.Setter = set_328_C1TreeViewLine_StrokeDashArray;
                    break;
                // C1TreeViewLinePanel has four entries, indices 329 to 332; LineStyle is the
                // Style-typed one.
                case "C1.Xaml.SpreadSheet.C1TreeViewLinePanel.LineStroke":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLinePanel");
                    xamlMember = new XamlMember(this, "LineStroke", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_329_C1TreeViewLinePanel_LineStroke;
                    xamlMember.Setter = set_329_C1TreeViewLinePanel_LineStroke;
                    break;
                // LineThickness, index 330, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeViewLinePanel.LineThickness":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLinePanel");
                    xamlMember = new XamlMember(this, "LineThickness", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_330_C1TreeViewLinePanel_LineThickness;
                    xamlMember.Setter = set_330_C1TreeViewLinePanel_LineThickness;
                    break;
                // LineDashArray, index 331, is writable.
                case "C1.Xaml.SpreadSheet.C1TreeViewLinePanel.LineDashArray":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLinePanel");
                    xamlMember = new XamlMember(this, "LineDashArray", "Windows.UI.Xaml.Media.DoubleCollection");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_331_C1TreeViewLinePanel_LineDashArray;
                    xamlMember.Setter = set_331_C1TreeViewLinePanel_LineDashArray;
                    break;
                // LineStyle, index 332, is a writable Style.
                case "C1.Xaml.SpreadSheet.C1TreeViewLinePanel.LineStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TreeViewLinePanel");
                    xamlMember = new XamlMember(this, "LineStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_332_C1TreeViewLinePanel_LineStyle;
                    xamlMember.Setter = set_332_C1TreeViewLinePanel_LineStyle;
                    break;
                // A C1HeaderedContentControl entry, index 333, registered apart from the other
                // entries for that owner; the switch finds it regardless of position.
                case "C1.Xaml.SpreadSheet.C1HeaderedContentControl.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1HeaderedContentControl");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_333_C1HeaderedContentControl_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // C1NumericBox has 32 entries, indices 334 to 365. IsMouseOver and IsFocused are
                // read-only dependency properties; the other 30 are writable dependency
                // properties. ButtonBackground here is not the attachable ClearStyleExtensions
                // member of the same name.
                case "C1.Xaml.SpreadSheet.C1NumericBox.ButtonBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "ButtonBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_334_C1NumericBox_ButtonBackground;
                    xamlMember.Setter = set_334_C1NumericBox_ButtonBackground;
                    break;
                // ButtonForeground, index 335, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.ButtonForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "ButtonForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_335_C1NumericBox_ButtonForeground;
                    xamlMember.Setter = set_335_C1NumericBox_ButtonForeground;
                    break;
                // MouseOverBrush, index 336, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_336_C1NumericBox_MouseOverBrush;
                    xamlMember.Setter = set_336_C1NumericBox_MouseOverBrush;
                    break;
                // PressedBrush, index 337, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.PressedBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "PressedBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_337_C1NumericBox_PressedBrush;
                    xamlMember.Setter = set_337_C1NumericBox_PressedBrush;
                    break;
                // FocusBrush, index 338, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.FocusBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "FocusBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_338_C1NumericBox_FocusBrush;
                    xamlMember.Setter = set_338_C1NumericBox_FocusBrush;
                    break;
                // TextAlignment, index 339, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.TextAlignment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "TextAlignment", "Windows.UI.Xaml.TextAlignment");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_339_C1NumericBox_TextAlignment;
                    xamlMember.Setter = set_339_C1NumericBox_TextAlignment;
                    break;
                // Interval and Delay are Int32 members, indices 340 and 341; no unit or range is
                // attached to them at registration.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Interval":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Interval", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_340_C1NumericBox_Interval;
                    xamlMember.Setter = set_340_C1NumericBox_Interval;
                    break;
                // Delay, index 341, is independent of Interval.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Delay":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Delay", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_341_C1NumericBox_Delay;
                    xamlMember.Setter = set_341_C1NumericBox_Delay;
                    break;
                // CornerRadius, index 342, uses the struct type name.
                case "C1.Xaml.SpreadSheet.C1NumericBox.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "CornerRadius", "Windows.UI.Xaml.CornerRadius");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_342_C1NumericBox_CornerRadius;
                    xamlMember.Setter = set_342_C1NumericBox_CornerRadius;
                    break;
                // Culture is typed 'System.Globalization.CultureInfo'. C1TimeSelector registers an
                // attachable Culture with the same type string.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Culture":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Culture", "System.Globalization.CultureInfo");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_343_C1NumericBox_Culture;
                    xamlMember.Setter = set_343_C1NumericBox_Culture;
                    break;
                // Format is a writable String, index 344.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Format":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Format", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_344_C1NumericBox_Format;
                    xamlMember.Setter = set_344_C1NumericBox_Format;
                    break;
                // Maximum, Minimum, Increment and Value are four Double members, indices 345 to
                // 348. Each is registered on its own, so no check that Value lies between Minimum
                // and Maximum happens here.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Maximum":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Maximum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_345_C1NumericBox_Maximum;
                    xamlMember.Setter = set_345_C1NumericBox_Maximum;
                    break;
                // Minimum, index 346, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Minimum":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Minimum", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_346_C1NumericBox_Minimum;
                    xamlMember.Setter = set_346_C1NumericBox_Minimum;
                    break;
                // Increment, index 347, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Increment":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Increment", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_347_C1NumericBox_Increment;
                    xamlMember.Setter = set_347_C1NumericBox_Increment;
                    break;
                // Value, index 348, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Value":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Value", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_348_C1NumericBox_Value;
                    xamlMember.Setter = set_348_C1NumericBox_Value;
                    break;
                // ShowButtons, index 349, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1NumericBox.ShowButtons":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "ShowButtons", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_349_C1NumericBox_ShowButtons;
                    xamlMember.Setter = set_349_C1NumericBox_ShowButtons;
                    break;
                // IsReadOnly here is the control's own writable Boolean member. It has nothing to
                // do with SetIsReadOnly, which this section does not call.
                case "C1.Xaml.SpreadSheet.C1NumericBox.IsReadOnly":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "IsReadOnly", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_350_C1NumericBox_IsReadOnly;
                    xamlMember.Setter = set_350_C1NumericBox_IsReadOnly;
                    break;
                // SelectionStart and SelectionLength are writable Int32 members, indices 351 and
                // 352.
                case "C1.Xaml.SpreadSheet.C1NumericBox.SelectionStart":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "SelectionStart", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_351_C1NumericBox_SelectionStart;
                    xamlMember.Setter = set_351_C1NumericBox_SelectionStart;
                    break;
                // SelectionLength, index 352, is independent of SelectionStart.
                case "C1.Xaml.SpreadSheet.C1NumericBox.SelectionLength":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "SelectionLength", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_352_C1NumericBox_SelectionLength;
                    xamlMember.Setter = set_352_C1NumericBox_SelectionLength;
                    break;
                // AllowNull, index 353, is separate from C1DateTimeSelector.AllowNull at 392.
                case "C1.Xaml.SpreadSheet.C1NumericBox.AllowNull":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "AllowNull", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_353_C1NumericBox_AllowNull;
                    xamlMember.Setter = set_353_C1NumericBox_AllowNull;
                    break;
                // Watermark, index 354, is Object-typed and separate from C1TextBoxBase.Watermark
                // at 367.
                case "C1.Xaml.SpreadSheet.C1NumericBox.Watermark":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "Watermark", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_354_C1NumericBox_Watermark;
                    xamlMember.Setter = set_354_C1NumericBox_Watermark;
                    break;
                // HandleUpDownKeys, index 355, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1NumericBox.HandleUpDownKeys":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "HandleUpDownKeys", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_355_C1NumericBox_HandleUpDownKeys;
                    xamlMember.Setter = set_355_C1NumericBox_HandleUpDownKeys;
                    break;
                // RangeValidationMode uses the library type
                // 'C1.Xaml.SpreadSheet.RangeValidationMode'.
                case "C1.Xaml.SpreadSheet.C1NumericBox.RangeValidationMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "RangeValidationMode", "C1.Xaml.SpreadSheet.RangeValidationMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_356_C1NumericBox_RangeValidationMode;
                    xamlMember.Setter = set_356_C1NumericBox_RangeValidationMode;
                    break;
                // SelectOnFocus uses 'C1.Xaml.SpreadSheet.SelectOnFocusCondition', the type string
                // also used by C1TextBoxBase.SelectOnFocus.
                case "C1.Xaml.SpreadSheet.C1NumericBox.SelectOnFocus":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "SelectOnFocus", "C1.Xaml.SpreadSheet.SelectOnFocusCondition");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_357_C1NumericBox_SelectOnFocus;
                    xamlMember.Setter = set_357_C1NumericBox_SelectOnFocus;
                    break;
                // FocusCuesVisibility, index 358, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_358_C1NumericBox_FocusCuesVisibility;
                    xamlMember.Setter = set_358_C1NumericBox_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 359, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_359_C1NumericBox_DisabledCuesVisibility;
                    xamlMember.Setter = set_359_C1NumericBox_DisabledCuesVisibility;
                    break;
                // IsMouseOver, index 360, is read-only.
                case "C1.Xaml.SpreadSheet.C1NumericBox.IsMouseOver":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "IsMouseOver", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_360_C1NumericBox_IsMouseOver;
                    xamlMember.SetIsReadOnly();
                    break;
                // IsFocused, index 361, is read-only.
                case "C1.Xaml.SpreadSheet.C1NumericBox.IsFocused":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "IsFocused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_361_C1NumericBox_IsFocused;
                    xamlMember.SetIsReadOnly();
                    break;
                // ValidationDecoratorStyle, index 362, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.ValidationDecoratorStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "ValidationDecoratorStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_362_C1NumericBox_ValidationDecoratorStyle;
                    xamlMember.Setter = set_362_C1NumericBox_ValidationDecoratorStyle;
                    break;
                // SelectionBackground, SelectionForeground and CaretBrush close the C1NumericBox
                // block, indices 363 to 365.
                case "C1.Xaml.SpreadSheet.C1NumericBox.SelectionBackground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "SelectionBackground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_363_C1NumericBox_SelectionBackground;
                    xamlMember.Setter = set_363_C1NumericBox_SelectionBackground;
                    break;
                // SelectionForeground, index 364, is writable.
                case "C1.Xaml.SpreadSheet.C1NumericBox.SelectionForeground":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "SelectionForeground", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_364_C1NumericBox_SelectionForeground;
                    xamlMember.Setter = set_364_C1NumericBox_SelectionForeground;
                    break;
                // CaretBrush, index 365, is the last C1NumericBox entry.
                case "C1.Xaml.SpreadSheet.C1NumericBox.CaretBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1NumericBox");
                    xamlMember = new XamlMember(this, "CaretBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_365_C1NumericBox_CaretBrush;
                    xamlMember.Setter = set_365_C1NumericBox_CaretBrush;
                    break;
                // C1TextBoxBase has eleven entries, indices 366 to 376. IsWatermarked is plain
                // read-only, IsFocused is a read-only dependency property, and nine are writable
                // dependency properties.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.MouseOverBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "MouseOverBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_366_C1TextBoxBase_MouseOverBrush;
                    xamlMember.Setter = set_366_C1TextBoxBase_MouseOverBrush;
                    break;
                // Watermark, index 367, is Object-typed.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.Watermark":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "Watermark", "Object");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_367_C1TextBoxBase_Watermark;
                    xamlMember.Setter = set_367_C1TextBoxBase_Watermark;
                    break;
                // FocusCuesVisibility, index 368, is writable.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.FocusCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "FocusCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_368_C1TextBoxBase_FocusCuesVisibility;
                    xamlMember.Setter = set_368_C1TextBoxBase_FocusCuesVisibility;
                    break;
                // DisabledCuesVisibility, index 369, is writable.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.DisabledCuesVisibility":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "DisabledCuesVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_369_C1TextBoxBase_DisabledCuesVisibility;
                    xamlMember.Setter = set_369_C1TextBoxBase_DisabledCuesVisibility;
                    break;
                // C1Text is a String-typed writable dependency property, index 370.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.C1Text":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "C1Text", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_370_C1TextBoxBase_C1Text;
                    xamlMember.Setter = set_370_C1TextBoxBase_C1Text;
                    break;
                // IsWatermarked is the plain read-only member of this block: no dependency flag,
                // Getter 371 only.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.IsWatermarked":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "IsWatermarked", "Boolean");
                    xamlMember.Getter = get_371_C1TextBoxBase_IsWatermarked;
                    xamlMember.SetIsReadOnly();
                    break;
                // IsFocused, index 372, is read-only.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.IsFocused":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "IsFocused", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_372_C1TextBoxBase_IsFocused;
                    xamlMember.SetIsReadOnly();
                    break;
                // CornerRadius, index 373, uses the struct type name.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.CornerRadius":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "CornerRadius", "Windows.UI.Xaml.CornerRadius");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_373_C1TextBoxBase_CornerRadius;
                    xamlMember.Setter = set_373_C1TextBoxBase_CornerRadius;
                    break;
                // SelectOnFocus, index 374, uses the SelectOnFocusCondition type string.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.SelectOnFocus":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "SelectOnFocus", "C1.Xaml.SpreadSheet.SelectOnFocusCondition");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_374_C1TextBoxBase_SelectOnFocus;
                    xamlMember.Setter = set_374_C1TextBoxBase_SelectOnFocus;
                    break;
                // ValidationDecoratorStyle, index 375, is writable.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.ValidationDecoratorStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "ValidationDecoratorStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_375_C1TextBoxBase_ValidationDecoratorStyle;
                    xamlMember.Setter = set_375_C1TextBoxBase_ValidationDecoratorStyle;
                    break;
                // FocusBrush, index 376, ends the C1TextBoxBase block.
                case "C1.Xaml.SpreadSheet.C1TextBoxBase.FocusBrush":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TextBoxBase");
                    xamlMember = new XamlMember(this, "FocusBrush", "Windows.UI.Xaml.Media.Brush");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_376_C1TextBoxBase_FocusBrush;
                    xamlMember.Setter = set_376_C1TextBoxBase_FocusBrush;
                    break;
                // VisibilityConverter.Opposite is a plain writable Boolean, index 377, without the
                // dependency flag.
                case "C1.Xaml.SpreadSheet.VisibilityConverter.Opposite":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.VisibilityConverter");
                    xamlMember = new XamlMember(this, "Opposite", "Boolean");
                    xamlMember.Getter = get_377_VisibilityConverter_Opposite;
                    xamlMember.Setter = set_377_VisibilityConverter_Opposite;
                    break;
                // Four members of the platform struct Windows.UI.Color are registered in the order
                // A, B, G, R, each typed 'Byte' with a getter and a setter and no dependency flag,
                // indices 378 to 381.
                case "Windows.UI.Color.A":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "A", "Byte");
                    xamlMember.Getter = get_378_Color_A;
                    xamlMember.Setter = set_378_Color_A;
                    break;
                // B, index 379, is registered like A.
                case "Windows.UI.Color.B":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "B", "Byte");
                    xamlMember.Getter = get_379_Color_B;
                    xamlMember.Setter = set_379_Color_B;
                    break;
                // G, index 380, is registered like A.
                case "Windows.UI.Color.G":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "G", "Byte");
                    xamlMember.Getter = get_380_Color_G;
                    xamlMember.Setter = set_380_Color_G;
                    break;
                // R, index 381, is the last Color member.
                case "Windows.UI.Color.R":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "R", "Byte");
                    xamlMember.Getter = get_381_Color_R;
                    xamlMember.Setter = set_381_Color_R;
                    break;
                // C1DateSelector has four writable dependency entries, indices 382 to 385.
                // SelectedDate is typed 'System.DateTime'.
                case "C1.Xaml.SpreadSheet.C1DateSelector.SelectedDate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateSelector");
                    xamlMember = new XamlMember(this, "SelectedDate", "System.DateTime");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_382_C1DateSelector_SelectedDate;
                    xamlMember.Setter = set_382_C1DateSelector_SelectedDate;
                    break;
                // ItemStyle, index 383, is a writable Style, separate from
                // C1TimeSelector.ItemStyle at 387.
                case "C1.Xaml.SpreadSheet.C1DateSelector.ItemStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateSelector");
                    xamlMember = new XamlMember(this, "ItemStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_383_C1DateSelector_ItemStyle;
                    xamlMember.Setter = set_383_C1DateSelector_ItemStyle;
                    break;
                // FirstYear and LastYear are independent Int32 members; no ordering between them
                // is enforced here.
                case "C1.Xaml.SpreadSheet.C1DateSelector.FirstYear":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateSelector");
                    xamlMember = new XamlMember(this, "FirstYear", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_384_C1DateSelector_FirstYear;
                    xamlMember.Setter = set_384_C1DateSelector_FirstYear;
                    break;
                // LastYear, index 385, is writable.
                case "C1.Xaml.SpreadSheet.C1DateSelector.LastYear":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateSelector");
                    xamlMember = new XamlMember(this, "LastYear", "Int32");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_385_C1DateSelector_LastYear;
                    xamlMember.Setter = set_385_C1DateSelector_LastYear;
                    break;
                // C1TimeSelector entries: SelectedTime, typed by the bare name 'TimeSpan', then
                // ItemStyle and an attachable Culture.
                case "C1.Xaml.SpreadSheet.C1TimeSelector.SelectedTime":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TimeSelector");
                    xamlMember = new XamlMember(this, "SelectedTime", "TimeSpan");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_386_C1TimeSelector_SelectedTime;
                    xamlMember.Setter = set_386_C1TimeSelector_SelectedTime;
                    break;
                // ItemStyle, index 387, is writable.
                case "C1.Xaml.SpreadSheet.C1TimeSelector.ItemStyle":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TimeSelector");
                    xamlMember = new XamlMember(this, "ItemStyle", "Windows.UI.Xaml.Style");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_387_C1TimeSelector_ItemStyle;
                    xamlMember.Setter = set_387_C1TimeSelector_ItemStyle;
                    break;
                // Culture attaches to FrameworkElement, like the ClearStyleExtensions members, and
                // carries no dependency flag.
                case "C1.Xaml.SpreadSheet.C1TimeSelector.Culture":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1TimeSelector");
                    xamlMember = new XamlMember(this, "Culture", "System.Globalization.CultureInfo");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.FrameworkElement");
                    xamlMember.SetIsAttachable();
                    break;
                // C1DateTimeSelector has six writable dependency entries, indices 389 to 394.
                // SelectedDate here is typed 'System.Nullable<System.DateTime>', unlike the plain
                // 'System.DateTime' of C1DateSelector.SelectedDate.
                case "C1.Xaml.SpreadSheet.C1DateTimeSelector.SelectedDate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateTimeSelector");
                    xamlMember = new XamlMember(this, "SelectedDate", "System.Nullable<System.DateTime>");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_389_C1DateTimeSelector_SelectedDate;
                    xamlMember.Setter = set_389_C1DateTimeSelector_SelectedDate;
                    break;
                // MinDate and MaxDate are separate System.DateTime members; this method relates
                // them neither to each other nor to SelectedDate.
                case "C1.Xaml.SpreadSheet.C1DateTimeSelector.MinDate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateTimeSelector");
                    xamlMember = new XamlMember(this, "MinDate", "System.DateTime");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_390_C1DateTimeSelector_MinDate;
                    xamlMember.Setter = set_390_C1DateTimeSelector_MinDate;
                    break;
                // MaxDate, index 391, is writable.
                case "C1.Xaml.SpreadSheet.C1DateTimeSelector.MaxDate":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateTimeSelector");
                    xamlMember = new XamlMember(this, "MaxDate", "System.DateTime");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_391_C1DateTimeSelector_MaxDate;
                    xamlMember.Setter = set_391_C1DateTimeSelector_MaxDate;
                    break;
                // AllowNull, index 392, is a writable Boolean.
                case "C1.Xaml.SpreadSheet.C1DateTimeSelector.AllowNull":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateTimeSelector");
                    xamlMember = new XamlMember(this, "AllowNull", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_392_C1DateTimeSelector_AllowNull;
                    xamlMember.Setter = set_392_C1DateTimeSelector_AllowNull;
                    break;
                // DateFormat, index 393, is a writable String.
                case "C1.Xaml.SpreadSheet.C1DateTimeSelector.DateFormat":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateTimeSelector");
                    xamlMember = new XamlMember(this, "DateFormat", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_393_C1DateTimeSelector_DateFormat;
                    xamlMember.Setter = set_393_C1DateTimeSelector_DateFormat;
                    break;
                // EditMode uses 'C1.Xaml.SpreadSheet.C1DateTimePickerEditMode'.
                case "C1.Xaml.SpreadSheet.C1DateTimeSelector.EditMode":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1DateTimeSelector");
                    xamlMember = new XamlMember(this, "EditMode", "C1.Xaml.SpreadSheet.C1DateTimePickerEditMode");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_394_C1DateTimeSelector_EditMode;
                    xamlMember.Setter = set_394_C1DateTimeSelector_EditMode;
                    break;
                // C1WrapPanel has four entries, indices 395 to 398: Orientation, ItemWidth and
                // ItemHeight as writable dependency properties, then the attachable BreakLine.
                case "C1.Xaml.SpreadSheet.C1WrapPanel.Orientation":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1WrapPanel");
                    xamlMember = new XamlMember(this, "Orientation", "Windows.UI.Xaml.Controls.Orientation");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_395_C1WrapPanel_Orientation;
                    xamlMember.Setter = set_395_C1WrapPanel_Orientation;
                    break;
                // ItemWidth, index 396, is a writable Double, separate from the ItemWidth members
                // of C1ListViewer and C1ListViewerPanel.
                case "C1.Xaml.SpreadSheet.C1WrapPanel.ItemWidth":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1WrapPanel");
                    xamlMember = new XamlMember(this, "ItemWidth", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_396_C1WrapPanel_ItemWidth;
                    xamlMember.Setter = set_396_C1WrapPanel_ItemWidth;
                    break;
                // ItemHeight, index 397, is writable.
                case "C1.Xaml.SpreadSheet.C1WrapPanel.ItemHeight":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1WrapPanel");
                    xamlMember = new XamlMember(this, "ItemHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_397_C1WrapPanel_ItemHeight;
                    xamlMember.Setter = set_397_C1WrapPanel_ItemHeight;
                    break;
                // BreakLine attaches to 'Windows.UI.Xaml.DependencyObject', the base type of the
                // other attach targets in this switch. Unlike the first four ClearStyleExtensions
                // entries, it carries no dependency flag, but it keeps both accessors.
                case "C1.Xaml.SpreadSheet.C1WrapPanel.BreakLine":
                    xamlUserType = (XamlUserType)(object)GetXamlTypeByName("C1.Xaml.SpreadSheet.C1WrapPanel");
                    xamlMember = new XamlMember(this, "BreakLine", "C1.Xaml.SpreadSheet.BreakLine");
                    xamlMember.SetTargetTypeName("Windows.UI.Xaml.DependencyObject");
                    xamlMember.SetIsAttachable();
                    xamlMember.Getter = get_398_C1WrapPanel_BreakLine;
                    xamlMember.Setter = set_398_C1WrapPanel_BreakLine;
                    break;
            }
            // Returns the member built by the matched section, or the initial null when no section
            // matched, a null name included.
            return xamlMember;
        }
    }
}
