#pragma warning disable 1591

namespace C1.Xaml.SpreadSheet.C1_Xaml_SpreadSheet_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private void set_84_C1ListViewerItem_State(object instance, object Value)
        {
            C1ListViewerItem that = (C1ListViewerItem)instance;
            that.State = (global::C1.Xaml.SpreadSheet.C1ListBoxItemState)Value;
        }
        private object get_85_C1ListViewerItem_PreviewContent(object instance)
        {
            C1ListViewerItem that = (C1ListViewerItem)instance;
            return that.PreviewContent;
        }
        private void set_85_C1ListViewerItem_PreviewContent(object instance, object Value)
        {
            C1ListViewerItem that = (C1ListViewerItem)instance;
            that.PreviewContent = Value;
        }
        private object get_86_C1ListViewerItem_PreviewContentTemplate(object instance)
        {
            C1ListViewerItem that = (C1ListViewerItem)instance;
            return that.PreviewContentTemplate;
        }
        private void set_86_C1ListViewerItem_PreviewContentTemplate(object instance, object Value)
        {
            C1ListViewerItem that = (C1ListViewerItem)instance;
            that.PreviewContentTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_87_C1ListBoxItem_IsSelected(object instance)
        {
            C1ListBoxItem that = (C1ListBoxItem)instance;
            return that.IsSelected;
        }
        private object get_88_C1ListBoxItem_SelectedBackground(object instance)
        {
            C1ListBoxItem that = (C1ListBoxItem)instance;
            return that.SelectedBackground;
        }
        private void set_88_C1ListBoxItem_SelectedBackground(object instance, object Value)
        {
            C1ListBoxItem that = (C1ListBoxItem)instance;
            that.SelectedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_89_C1ListBoxItem_MouseOverBrush(object instance)
        {
            C1ListBoxItem that = (C1ListBoxItem)instance;
            return that.MouseOverBrush;
        }
        private void set_89_C1ListBoxItem_MouseOverBrush(object instance, object Value)
        {
            C1ListBoxItem that = (C1ListBoxItem)instance;
            that.MouseOverBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_90_C1TileListBoxPanel_VisibleColumnsCount(object instance)
        {
            C1TileListBoxPanel that = (C1TileListBoxPanel)instance;
            return that.VisibleColumnsCount;
        }
        private object get_91_C1ListViewerPanel_Owner(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.Owner;
        }
        private object get_92_C1ListViewerPanel_Zoom(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.Zoom;
        }
        private void set_92_C1ListViewerPanel_Zoom(object instance, object Value)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            that.Zoom = (global::C1.Xaml.SpreadSheet.C1ZoomUnit)Value;
        }
        private object get_93_C1ListViewerPanel_ItemWidth(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.ItemWidth;
        }
        private object get_94_C1ListViewerPanel_ItemHeight(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.ItemHeight;
        }
        private object get_95_C1ListViewerPanel_Padding(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.Padding;
        }
        private object get_96_C1ListViewerPanel_Orientation(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.Orientation;
        }
        private object get_97_C1ListViewerPanel_ViewportGap(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.ViewportGap;
        }
        private object get_98_C1ListViewerPanel_ViewportPreviewGap(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.ViewportPreviewGap;
        }
        private object get_99_C1ListViewerPanel_ActualZoom(object instance)
        {
            C1ListViewerPanel that = (C1ListViewerPanel)instance;
            return that.ActualZoom;
        }
        private object get_100_C1VirtualizingPanel_ItemContainerGenerator(object instance)
        {
            C1VirtualizingPanel that = (C1VirtualizingPanel)instance;
            return that.ItemContainerGenerator;
        }
        private object get_101_C1MenuItem_HighlightedBackground(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.HighlightedBackground;
        }
        private void set_101_C1MenuItem_HighlightedBackground(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.HighlightedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_102_C1MenuItem_OpenedBackground(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.OpenedBackground;
        }
        private void set_102_C1MenuItem_OpenedBackground(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.OpenedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_103_C1MenuItem_ParentItem(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.ParentItem;
        }
        private object get_104_C1MenuItem_Parent(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.Parent;
        }
        private object get_105_C1MenuItem_Menu(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.Menu;
        }
        private object get_106_C1MenuItem_Index(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.Index;
        }
        private object get_107_C1MenuItem_TextAlignment(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.TextAlignment;
        }
        private void set_107_C1MenuItem_TextAlignment(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.TextAlignment = (global::Windows.UI.Xaml.TextAlignment)Value;
        }
        private object get_108_C1MenuItem_TextWrapping(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.TextWrapping;
        }
        private void set_108_C1MenuItem_TextWrapping(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.TextWrapping = (global::Windows.UI.Xaml.TextWrapping)Value;
        }
        private object get_109_C1MenuItem_Icon(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.Icon;
        }
        private void set_109_C1MenuItem_Icon(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.Icon = Value;
        }
        private object get_110_C1MenuItem_IsSubmenuOpen(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.IsSubmenuOpen;
        }
        private void set_110_C1MenuItem_IsSubmenuOpen(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.IsSubmenuOpen = (bool)Value;
        }
        private object get_111_C1MenuItem_IsCheckable(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.IsCheckable;
        }
        private void set_111_C1MenuItem_IsCheckable(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.IsCheckable = (bool)Value;
        }
        private object get_112_C1MenuItem_IsChecked(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.IsChecked;
        }
        private void set_112_C1MenuItem_IsChecked(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.IsChecked = (bool)Value;
        }
        private object get_113_C1MenuItem_IsHighlighted(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.IsHighlighted;
        }
        private void set_113_C1MenuItem_IsHighlighted(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.IsHighlighted = (bool)Value;
        }
        private object get_114_C1MenuItem_GroupName(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.GroupName;
        }
        private void set_114_C1MenuItem_GroupName(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.GroupName = (string)Value;
        }
        private object get_115_C1MenuItem_SubMenuMaxHeight(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.SubMenuMaxHeight;
        }
        private void set_115_C1MenuItem_SubMenuMaxHeight(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.SubMenuMaxHeight = (double)Value;
        }
        private object get_116_C1MenuItem_Command(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.Command;
        }
        private void set_116_C1MenuItem_Command(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.Command = (global::System.Windows.Input.ICommand)Value;
        }
        private object get_117_C1MenuItem_CommandParameter(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.CommandParameter;
        }
        private void set_117_C1MenuItem_CommandParameter(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.CommandParameter = Value;
        }
        private object get_118_C1MenuItem_FocusCuesVisibility(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.FocusCuesVisibility;
        }
        private void set_118_C1MenuItem_FocusCuesVisibility(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.FocusCuesVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_119_C1MenuItem_DisabledCuesVisibility(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.DisabledCuesVisibility;
        }
        private void set_119_C1MenuItem_DisabledCuesVisibility(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.DisabledCuesVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_120_C1MenuItem_HeaderBackground(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.HeaderBackground;
        }
        private void set_120_C1MenuItem_HeaderBackground(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.HeaderBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_121_C1MenuItem_HeaderForeground(object instance)
        {
            C1MenuItem that = (C1MenuItem)instance;
            return that.HeaderForeground;
        }
        private void set_121_C1MenuItem_HeaderForeground(object instance, object Value)
        {
            C1MenuItem that = (C1MenuItem)instance;
            that.HeaderForeground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_122_C1HierarchicalPresenter_ItemContainerStyle(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.ItemContainerStyle;
        }
        private void set_122_C1HierarchicalPresenter_ItemContainerStyle(object instance, object Value)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            that.ItemContainerStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_123_C1HierarchicalPresenter_ItemContainerStyleSelector(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.ItemContainerStyleSelector;
        }
        private void set_123_C1HierarchicalPresenter_ItemContainerStyleSelector(object instance, object Value)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            that.ItemContainerStyleSelector = (global::C1.Xaml.SpreadSheet.C1StyleSelector)Value;
        }
        private object get_124_C1HierarchicalPresenter_ItemTemplateSelector(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.ItemTemplateSelector;
        }
        private void set_124_C1HierarchicalPresenter_ItemTemplateSelector(object instance, object Value)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            that.ItemTemplateSelector = (global::C1.Xaml.SpreadSheet.C1DataTemplateSelector)Value;
        }
        private object get_125_C1HierarchicalPresenter_HasItems(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.HasItems;
        }
        private object get_126_C1HierarchicalPresenter_ParentCollection(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.ParentCollection;
        }
        private object get_127_C1HierarchicalPresenter_ParentItemsSource(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.ParentItemsSource;
        }
        private object get_128_C1HierarchicalPresenter_Header(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.Header;
        }
        private void set_128_C1HierarchicalPresenter_Header(object instance, object Value)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            that.Header = Value;
        }
        private object get_129_C1HierarchicalPresenter_HeaderTemplate(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.HeaderTemplate;
        }
        private void set_129_C1HierarchicalPresenter_HeaderTemplate(object instance, object Value)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            that.HeaderTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_130_C1HierarchicalPresenter_IsMouseOver(object instance)
        {
            C1HierarchicalPresenter that = (C1HierarchicalPresenter)instance;
            return that.IsMouseOver;
        }
        private object get_131_C1Separator_FirstLevelTemplate(object instance)
        {
            C1Separator that = (C1Separator)instance;
            return that.FirstLevelTemplate;
        }
        private void set_131_C1Separator_FirstLevelTemplate(object instance, object Value)
        {
            C1Separator that = (C1Separator)instance;
            that.FirstLevelTemplate = (global::Windows.UI.Xaml.Controls.ControlTemplate)Value;
        }
        private object get_132_C1Separator_Orientation(object instance)
        {
            C1Separator that = (C1Separator)instance;
            return that.Orientation;
        }
        private void set_132_C1Separator_Orientation(object instance, object Value)
        {
            C1Separator that = (C1Separator)instance;
            that.Orientation = (global::Windows.UI.Xaml.Controls.Orientation)Value;
        }
        private object get_133_C1Separator_IsMouseOver(object instance)
        {
            C1Separator that = (C1Separator)instance;
            return that.IsMouseOver;
        }
        private object get_134_C1Menu_HighlightedBackground(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.HighlightedBackground;
        }
        private void set_134_C1Menu_HighlightedBackground(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.HighlightedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_135_C1Menu_OpenedBackground(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.OpenedBackground;
        }
        private void set_135_C1Menu_OpenedBackground(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.OpenedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_136_C1Menu_FirstLevelStyle(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.FirstLevelStyle;
        }
        private void set_136_C1Menu_FirstLevelStyle(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.FirstLevelStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_137_C1Menu_NonFirstLevelStyle(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.NonFirstLevelStyle;
        }
        private void set_137_C1Menu_NonFirstLevelStyle(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.NonFirstLevelStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_138_C1Menu_SeparatorStyle(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.SeparatorStyle;
        }
        private void set_138_C1Menu_SeparatorStyle(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.SeparatorStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_139_C1Menu_MenuOpenDelay(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.MenuOpenDelay;
        }
        private void set_139_C1Menu_MenuOpenDelay(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.MenuOpenDelay = (int)Value;
        }
        private object get_140_C1Menu_AutoClose(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.AutoClose;
        }
        private void set_140_C1Menu_AutoClose(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.AutoClose = (bool)Value;
        }
        private object get_141_C1Menu_DetectBoundaries(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.DetectBoundaries;
        }
        private void set_141_C1Menu_DetectBoundaries(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.DetectBoundaries = (bool)Value;
        }
        private object get_142_C1Menu_Orientation(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.Orientation;
        }
        private void set_142_C1Menu_Orientation(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.Orientation = (global::Windows.UI.Xaml.Controls.Orientation)Value;
        }
        private object get_143_C1Menu_SubMenuMaxHeight(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.SubMenuMaxHeight;
        }
        private void set_143_C1Menu_SubMenuMaxHeight(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.SubMenuMaxHeight = (double)Value;
        }
        private object get_144_C1Menu_IsFocused(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.IsFocused;
        }
        private object get_145_C1Menu_FocusCuesVisibility(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.FocusCuesVisibility;
        }
        private void set_145_C1Menu_FocusCuesVisibility(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.FocusCuesVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_146_C1Menu_DisabledCuesVisibility(object instance)
        {
            C1Menu that = (C1Menu)instance;
            return that.DisabledCuesVisibility;
        }
        private void set_146_C1Menu_DisabledCuesVisibility(object instance, object Value)
        {
            C1Menu that = (C1Menu)instance;
            that.DisabledCuesVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_147_C1ContextMenu_HighlightedBackground(object instance)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            return that.HighlightedBackground;
        }
        private void set_147_C1ContextMenu_HighlightedBackground(object instance, object Value)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            that.HighlightedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_148_C1ContextMenu_OpenedBackground(object instance)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            return that.OpenedBackground;
        }
        private void set_148_C1ContextMenu_OpenedBackground(object instance, object Value)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            that.OpenedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_149_C1ContextMenu_Offset(object instance)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            return that.Offset;
        }
        private object get_150_C1ContextMenu_PlacementTarget(object instance)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            return that.PlacementTarget;
        }
        private void set_150_C1ContextMenu_PlacementTarget(object instance, object Value)
        {
            C1ContextMenu that = (C1ContextMenu)instance;
            that.PlacementTarget = (global::Windows.UI.Xaml.FrameworkElement)Value;
        }
        private object get_151_C1MenuList_HighlightedBackground(object instance)
        {
            C1MenuList that = (C1MenuList)instance;
            return that.HighlightedBackground;
        }
        private void set_151_C1MenuList_HighlightedBackground(object instance, object Value)
        {
            C1MenuList that = (C1MenuList)instance;
            that.HighlightedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_152_C1MenuList_OpenedBackground(object instance)
        {
            C1MenuList that = (C1MenuList)instance;
            return that.OpenedBackground;
        }
        private void set_152_C1MenuList_OpenedBackground(object instance, object Value)
        {
            C1MenuList that = (C1MenuList)instance;
            that.OpenedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_153_C1ScrollViewer_HorizontalScrollBarVisibility(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.HorizontalScrollBarVisibility;
        }
        private void set_153_C1ScrollViewer_HorizontalScrollBarVisibility(object instance, object Value)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            that.HorizontalScrollBarVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_154_C1ScrollViewer_VerticalScrollBarVisibility(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.VerticalScrollBarVisibility;
        }
        private void set_154_C1ScrollViewer_VerticalScrollBarVisibility(object instance, object Value)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            that.VerticalScrollBarVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_155_C1ScrollViewer_ContentTemplateSelector(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ContentTemplateSelector;
        }
        private void set_155_C1ScrollViewer_ContentTemplateSelector(object instance, object Value)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            that.ContentTemplateSelector = (global::C1.Xaml.SpreadSheet.C1DataTemplateSelector)Value;
        }
        private object get_156_C1ScrollViewer_ExtentHeight(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ExtentHeight;
        }
        private object get_157_C1ScrollViewer_ExtentWidth(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ExtentWidth;
        }
        private object get_158_C1ScrollViewer_HorizontalOffset(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.HorizontalOffset;
        }
        private object get_159_C1ScrollViewer_ScrollableHeight(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ScrollableHeight;
        }
        private object get_160_C1ScrollViewer_ScrollableWidth(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ScrollableWidth;
        }
        private object get_161_C1ScrollViewer_VerticalOffset(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.VerticalOffset;
        }
        private object get_162_C1ScrollViewer_ViewportHeight(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ViewportHeight;
        }
        private object get_163_C1ScrollViewer_ViewportWidth(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ViewportWidth;
        }
        private object get_164_C1ScrollViewer_CanScrollUp(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.CanScrollUp;
        }
        private object get_165_C1ScrollViewer_CanScrollRight(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.CanScrollRight;
        }
        private object get_166_C1ScrollViewer_CanScrollLeft(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.CanScrollLeft;
        }
        private object get_167_C1ScrollViewer_CanScrollDown(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.CanScrollDown;
        }
        private object get_168_C1ScrollViewer_HorizontalSmallChange(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.HorizontalSmallChange;
        }
        private void set_168_C1ScrollViewer_HorizontalSmallChange(object instance, object Value)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            that.HorizontalSmallChange = (double)Value;
        }
        private object get_169_C1ScrollViewer_VerticalSmallChange(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.VerticalSmallChange;
        }
        private void set_169_C1ScrollViewer_VerticalSmallChange(object instance, object Value)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            that.VerticalSmallChange = (double)Value;
        }
        private object get_170_C1ScrollViewer_ScrollMode(object instance)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            return that.ScrollMode;
        }
        private void set_170_C1ScrollViewer_ScrollMode(object instance, object Value)
        {
            C1ScrollViewer that = (C1ScrollViewer)instance;
            that.ScrollMode = (global::Windows.UI.Xaml.Controls.ClickMode)Value;
        }
        private object get_171_C1RadialMenuItem_Index(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.Index;
        }
        private object get_172_C1RadialMenuItem_HasItems(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.HasItems;
        }
        private object get_173_C1RadialMenuItem_HasContent(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.HasContent;
        }
        private object get_174_C1RadialMenuItem_ParentItem(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.ParentItem;
        }
        private void set_174_C1RadialMenuItem_ParentItem(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.ParentItem = (global::Windows.UI.Xaml.Controls.ItemsControl)Value;
        }
        private object get_175_C1RadialMenuItem_Menu(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.Menu;
        }
        private object get_176_C1RadialMenuItem_Angle(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.Angle;
        }
        private void set_176_C1RadialMenuItem_Angle(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.Angle = (double)Value;
        }
        private object get_177_C1RadialMenuItem_ExpandAreaThickness(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.ExpandAreaThickness;
        }
        private void set_177_C1RadialMenuItem_ExpandAreaThickness(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.ExpandAreaThickness = (double)Value;
        }
        private object get_178_C1RadialMenuItem_CenterPoint(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.CenterPoint;
        }
        private void set_178_C1RadialMenuItem_CenterPoint(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.CenterPoint = (global::Windows.Foundation.Point)Value;
        }
        private object get_179_C1RadialMenuItem_OuterArc(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.OuterArc;
        }
        private void set_179_C1RadialMenuItem_OuterArc(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.OuterArc = (global::C1.Xaml.SpreadSheet.ArcSegmentDef)Value;
        }
        private object get_180_C1RadialMenuItem_ExpandArc(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.ExpandArc;
        }
        private void set_180_C1RadialMenuItem_ExpandArc(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.ExpandArc = (global::C1.Xaml.SpreadSheet.ArcSegmentDef)Value;
        }
        private object get_181_C1RadialMenuItem_CheckArc(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.CheckArc;
        }
        private void set_181_C1RadialMenuItem_CheckArc(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.CheckArc = (global::C1.Xaml.SpreadSheet.ArcSegmentDef)Value;
        }
        private object get_182_C1RadialMenuItem_Command(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.Command;
        }
        private void set_182_C1RadialMenuItem_Command(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.Command = (global::System.Windows.Input.ICommand)Value;
        }
        private object get_183_C1RadialMenuItem_CommandParameter(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.CommandParameter;
        }
        private void set_183_C1RadialMenuItem_CommandParameter(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.CommandParameter = Value;
        }
        private object get_184_C1RadialMenuItem_GroupName(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.GroupName;
        }
        private void set_184_C1RadialMenuItem_GroupName(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.GroupName = (string)Value;
        }
        private object get_185_C1RadialMenuItem_Header(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.Header;
        }
        private void set_185_C1RadialMenuItem_Header(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.Header = Value;
        }
        private object get_186_C1RadialMenuItem_HeaderTemplate(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.HeaderTemplate;
        }
    }
}

#pragma warning restore 1591
