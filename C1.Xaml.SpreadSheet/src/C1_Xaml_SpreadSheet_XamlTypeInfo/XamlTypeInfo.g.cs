using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq.Expressions;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Markup;

namespace C1.Xaml.SpreadSheet.C1_Xaml_SpreadSheet_XamlTypeInfo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal partial class XamlTypeInfoProvider
    {
        private void set_186_C1RadialMenuItem_HeaderTemplate(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.HeaderTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_187_C1RadialMenuItem_AccentBrush(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.AccentBrush;
        }
        private void set_187_C1RadialMenuItem_AccentBrush(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.AccentBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_188_C1RadialMenuItem_Icon(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.Icon;
        }
        private void set_188_C1RadialMenuItem_Icon(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.Icon = Value;
        }
        private object get_189_C1RadialMenuItem_IconStyle(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.IconStyle;
        }
        private void set_189_C1RadialMenuItem_IconStyle(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.IconStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_190_C1RadialMenuItem_IsCheckable(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.IsCheckable;
        }
        private void set_190_C1RadialMenuItem_IsCheckable(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.IsCheckable = (bool)Value;
        }
        private object get_191_C1RadialMenuItem_IsChecked(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.IsChecked;
        }
        private void set_191_C1RadialMenuItem_IsChecked(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.IsChecked = (bool)Value;
        }
        private object get_192_C1RadialMenuItem_IsHighlighted(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.IsHighlighted;
        }
        private void set_192_C1RadialMenuItem_IsHighlighted(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.IsHighlighted = (bool)Value;
        }
        private object get_193_C1RadialMenuItem_IsPointerOver(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.IsPointerOver;
        }
        private object get_194_C1RadialMenuItem_TextAlignment(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.TextAlignment;
        }
        private void set_194_C1RadialMenuItem_TextAlignment(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.TextAlignment = (global::Windows.UI.Xaml.TextAlignment)Value;
        }
        private object get_195_C1RadialMenuItem_TextWrapping(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.TextWrapping;
        }
        private void set_195_C1RadialMenuItem_TextWrapping(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.TextWrapping = (global::Windows.UI.Xaml.TextWrapping)Value;
        }
        private object get_196_C1RadialMenuItem_ToolTip(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.ToolTip;
        }
        private void set_196_C1RadialMenuItem_ToolTip(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.ToolTip = Value;
        }
        private object get_197_C1RadialMenuItem_ShowSelectedItem(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.ShowSelectedItem;
        }
        private void set_197_C1RadialMenuItem_ShowSelectedItem(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.ShowSelectedItem = (bool)Value;
        }
        private object get_198_C1RadialMenuItem_SelectedIndex(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.SelectedIndex;
        }
        private void set_198_C1RadialMenuItem_SelectedIndex(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.SelectedIndex = (int)Value;
        }
        private object get_199_C1RadialMenuItem_AutoSelect(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.AutoSelect;
        }
        private void set_199_C1RadialMenuItem_AutoSelect(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.AutoSelect = (bool)Value;
        }
        private object get_200_C1RadialMenuItem_IsSelectable(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.IsSelectable;
        }
        private void set_200_C1RadialMenuItem_IsSelectable(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.IsSelectable = (bool)Value;
        }
        private object get_201_C1RadialMenuItem_SectorCount(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.SectorCount;
        }
        private void set_201_C1RadialMenuItem_SectorCount(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.SectorCount = (int)Value;
        }
        private object get_202_C1RadialMenuItem_DisplayIndex(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.DisplayIndex;
        }
        private void set_202_C1RadialMenuItem_DisplayIndex(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.DisplayIndex = (int)Value;
        }
        private object get_203_C1RadialMenuItem_FocusCuesVisibility(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.FocusCuesVisibility;
        }
        private void set_203_C1RadialMenuItem_FocusCuesVisibility(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.FocusCuesVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_204_C1RadialMenuItem_DisabledCuesVisibility(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.DisabledCuesVisibility;
        }
        private void set_204_C1RadialMenuItem_DisabledCuesVisibility(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.DisabledCuesVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_205_C1RadialMenuItem_HeaderBackground(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.HeaderBackground;
        }
        private void set_205_C1RadialMenuItem_HeaderBackground(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.HeaderBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_206_C1RadialMenuItem_HeaderForeground(object instance)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            return that.HeaderForeground;
        }
        private void set_206_C1RadialMenuItem_HeaderForeground(object instance, object Value)
        {
            C1RadialMenuItem that = (C1RadialMenuItem)instance;
            that.HeaderForeground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_207_C1RadialMenu_AccentBrush(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.AccentBrush;
        }
        private void set_207_C1RadialMenu_AccentBrush(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.AccentBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_208_C1RadialMenu_NavigationButtonStyle(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.NavigationButtonStyle;
        }
        private void set_208_C1RadialMenu_NavigationButtonStyle(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.NavigationButtonStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_209_C1RadialMenu_AutoCollapse(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.AutoCollapse;
        }
        private void set_209_C1RadialMenu_AutoCollapse(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.AutoCollapse = (bool)Value;
        }
        private object get_210_C1RadialMenu_HasItems(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.HasItems;
        }
        private object get_211_C1RadialMenu_IsCollapsed(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.IsCollapsed;
        }
        private object get_212_C1RadialMenu_RootElement(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.RootElement;
        }
        private object get_213_C1RadialMenu_CurrentItem(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.CurrentItem;
        }
        private object get_214_C1RadialMenu_ExpandAreaThickness(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.ExpandAreaThickness;
        }
        private void set_214_C1RadialMenu_ExpandAreaThickness(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.ExpandAreaThickness = (double)Value;
        }
        private object get_215_C1RadialMenu_Icon(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.Icon;
        }
        private void set_215_C1RadialMenu_Icon(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.Icon = Value;
        }
        private object get_216_C1RadialMenu_ItemIconStyle(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.ItemIconStyle;
        }
        private void set_216_C1RadialMenu_ItemIconStyle(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.ItemIconStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_217_C1RadialMenu_NavigationButtonRelativeSize(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.NavigationButtonRelativeSize;
        }
        private void set_217_C1RadialMenu_NavigationButtonRelativeSize(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.NavigationButtonRelativeSize = (double)Value;
        }
        private object get_218_C1RadialMenu_Offset(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.Offset;
        }
        private void set_218_C1RadialMenu_Offset(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.Offset = (global::Windows.Foundation.Point)Value;
        }
        private object get_219_C1RadialMenu_PlacementTarget(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.PlacementTarget;
        }
        private void set_219_C1RadialMenu_PlacementTarget(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.PlacementTarget = (global::Windows.UI.Xaml.FrameworkElement)Value;
        }
        private object get_220_C1RadialMenu_ToolTipPlacement(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.ToolTipPlacement;
        }
        private void set_220_C1RadialMenu_ToolTipPlacement(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.ToolTipPlacement = (global::Windows.UI.Xaml.Controls.Primitives.PlacementMode)Value;
        }
        private object get_221_C1RadialMenu_ToolTipTemplate(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.ToolTipTemplate;
        }
        private void set_221_C1RadialMenu_ToolTipTemplate(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.ToolTipTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_222_C1RadialMenu_SectorCount(object instance)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            return that.SectorCount;
        }
        private void set_222_C1RadialMenu_SectorCount(object instance, object Value)
        {
            C1RadialMenu that = (C1RadialMenu)instance;
            that.SectorCount = (int)Value;
        }
        private object get_223_C1RadialMenuItemsPresenter_Menu(object instance)
        {
            C1RadialMenuItemsPresenter that = (C1RadialMenuItemsPresenter)instance;
            return that.Menu;
        }
        private object get_224_C1RadialPanel_StartAngle(object instance)
        {
            C1RadialPanel that = (C1RadialPanel)instance;
            return that.StartAngle;
        }
        private void set_224_C1RadialPanel_StartAngle(object instance, object Value)
        {
            C1RadialPanel that = (C1RadialPanel)instance;
            that.StartAngle = (double)Value;
        }
        private object get_225_C1RadialPanel_EndAngle(object instance)
        {
            C1RadialPanel that = (C1RadialPanel)instance;
            return that.EndAngle;
        }
        private void set_225_C1RadialPanel_EndAngle(object instance, object Value)
        {
            C1RadialPanel that = (C1RadialPanel)instance;
            that.EndAngle = (double)Value;
        }
        private object get_226_C1RadialPanel_RotateChildren(object instance)
        {
            C1RadialPanel that = (C1RadialPanel)instance;
            return that.RotateChildren;
        }
        private void set_226_C1RadialPanel_RotateChildren(object instance, object Value)
        {
            C1RadialPanel that = (C1RadialPanel)instance;
            that.RotateChildren = (bool)Value;
        }
        private object get_227_C1TabItemBorder_Shape(object instance)
        {
            C1TabItemBorder that = (C1TabItemBorder)instance;
            return that.Shape;
        }
        private void set_227_C1TabItemBorder_Shape(object instance, object Value)
        {
            C1TabItemBorder that = (C1TabItemBorder)instance;
            that.Shape = (global::C1.Xaml.SpreadSheet.C1TabItemShape)Value;
        }
        private object get_228_C1TabItemBorder_CornerRadius(object instance)
        {
            C1TabItemBorder that = (C1TabItemBorder)instance;
            return that.CornerRadius;
        }
        private void set_228_C1TabItemBorder_CornerRadius(object instance, object Value)
        {
            C1TabItemBorder that = (C1TabItemBorder)instance;
            that.CornerRadius = (double)Value;
        }
        private object get_229_C1TabItemPresenter_IsSelected(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.IsSelected;
        }
        private void set_229_C1TabItemPresenter_IsSelected(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.IsSelected = (bool)Value;
        }
        private object get_230_C1TabItemPresenter_TabShape(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.TabShape;
        }
        private void set_230_C1TabItemPresenter_TabShape(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.TabShape = (global::C1.Xaml.SpreadSheet.C1TabItemShape)Value;
        }
        private object get_231_C1TabItemPresenter_MouseOverBrush(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.MouseOverBrush;
        }
        private void set_231_C1TabItemPresenter_MouseOverBrush(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.MouseOverBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_232_C1TabItemPresenter_SelectedBackground(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.SelectedBackground;
        }
        private void set_232_C1TabItemPresenter_SelectedBackground(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.SelectedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_233_C1TabItemPresenter_PressedBrush(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.PressedBrush;
        }
        private void set_233_C1TabItemPresenter_PressedBrush(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.PressedBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_234_C1TabItemPresenter_CornerRadius(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.CornerRadius;
        }
        private void set_234_C1TabItemPresenter_CornerRadius(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.CornerRadius = (double)Value;
        }
        private object get_235_C1TabItemPresenter_TabStripPlacement(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.TabStripPlacement;
        }
        private void set_235_C1TabItemPresenter_TabStripPlacement(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.TabStripPlacement = (global::C1.Xaml.SpreadSheet.Dock)Value;
        }
        private object get_236_C1TabItemPresenter_ShowSelectedCues(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.ShowSelectedCues;
        }
        private void set_236_C1TabItemPresenter_ShowSelectedCues(object instance, object Value)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            that.ShowSelectedCues = (bool)Value;
        }
        private object get_237_C1TabItemPresenter_IsMouseOver(object instance)
        {
            C1TabItemPresenter that = (C1TabItemPresenter)instance;
            return that.IsMouseOver;
        }
        private object get_238_C1TabItem_Header(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.Header;
        }
        private void set_238_C1TabItem_Header(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.Header = Value;
        }
        private object get_239_C1TabItem_HeaderTemplateSelector(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.HeaderTemplateSelector;
        }
        private void set_239_C1TabItem_HeaderTemplateSelector(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.HeaderTemplateSelector = (global::C1.Xaml.SpreadSheet.C1DataTemplateSelector)Value;
        }
        private object get_240_C1TabItem_ContentTemplateSelector(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.ContentTemplateSelector;
        }
        private void set_240_C1TabItem_ContentTemplateSelector(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.ContentTemplateSelector = (global::C1.Xaml.SpreadSheet.C1DataTemplateSelector)Value;
        }
        private object get_241_C1TabItem_HeaderTemplate(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.HeaderTemplate;
        }
        private void set_241_C1TabItem_HeaderTemplate(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.HeaderTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_242_C1TabItem_IsSelected(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.IsSelected;
        }
        private void set_242_C1TabItem_IsSelected(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.IsSelected = (bool)Value;
        }
        private object get_243_C1TabItem_TabShape(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.TabShape;
        }
        private void set_243_C1TabItem_TabShape(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.TabShape = (global::C1.Xaml.SpreadSheet.C1TabItemShape)Value;
        }
        private object get_244_C1TabItem_CanUserClose(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.CanUserClose;
        }
        private void set_244_C1TabItem_CanUserClose(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.CanUserClose = (bool)Value;
        }
        private object get_245_C1TabItem_IsSelectable(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.IsSelectable;
        }
        private void set_245_C1TabItem_IsSelectable(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.IsSelectable = (bool)Value;
        }
        private object get_246_C1TabItem_CanUserPin(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.CanUserPin;
        }
        private void set_246_C1TabItem_CanUserPin(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.CanUserPin = (bool)Value;
        }
        private object get_247_C1TabItem_IsMouseOver(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.IsMouseOver;
        }
        private object get_248_C1TabItem_MouseOverBrush(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.MouseOverBrush;
        }
        private void set_248_C1TabItem_MouseOverBrush(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.MouseOverBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_249_C1TabItem_PressedBrush(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.PressedBrush;
        }
        private void set_249_C1TabItem_PressedBrush(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.PressedBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_250_C1TabItem_SelectedBackground(object instance)
        {
            C1TabItem that = (C1TabItem)instance;
            return that.SelectedBackground;
        }
        private void set_250_C1TabItem_SelectedBackground(object instance, object Value)
        {
            C1TabItem that = (C1TabItem)instance;
            that.SelectedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_251_C1TabControl_MouseOverBrush(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.MouseOverBrush;
        }
        private void set_251_C1TabControl_MouseOverBrush(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.MouseOverBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_252_C1TabControl_PressedBrush(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.PressedBrush;
        }
        private void set_252_C1TabControl_PressedBrush(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.PressedBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_253_C1TabControl_TabStripBackground(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripBackground;
        }
        private void set_253_C1TabControl_TabStripBackground(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_254_C1TabControl_TabStripForeground(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripForeground;
        }
        private void set_254_C1TabControl_TabStripForeground(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripForeground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_255_C1TabControl_SelectedBackground(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.SelectedBackground;
        }
        private void set_255_C1TabControl_SelectedBackground(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.SelectedBackground = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_256_C1TabControl_TabStripOverlap(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripOverlap;
        }
        private void set_256_C1TabControl_TabStripOverlap(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripOverlap = (int)Value;
        }
        private object get_257_C1TabControl_TabStripPlacement(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripPlacement;
        }
        private void set_257_C1TabControl_TabStripPlacement(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripPlacement = (global::C1.Xaml.SpreadSheet.Dock)Value;
        }
        private object get_258_C1TabControl_VisibleItems(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.VisibleItems;
        }
        private object get_259_C1TabControl_SelectedItem(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.SelectedItem;
        }
        private void set_259_C1TabControl_SelectedItem(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.SelectedItem = Value;
        }
        private object get_260_C1TabControl_SelectedIndex(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.SelectedIndex;
        }
        private void set_260_C1TabControl_SelectedIndex(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.SelectedIndex = (int)Value;
        }
        private object get_261_C1TabControl_SelectedContent(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.SelectedContent;
        }
        private object get_262_C1TabControl_ContentTemplateSelector(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.ContentTemplateSelector;
        }
        private void set_262_C1TabControl_ContentTemplateSelector(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.ContentTemplateSelector = (global::C1.Xaml.SpreadSheet.C1DataTemplateSelector)Value;
        }
        private object get_263_C1TabControl_ItemTemplateSelector(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.ItemTemplateSelector;
        }
        private void set_263_C1TabControl_ItemTemplateSelector(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.ItemTemplateSelector = (global::C1.Xaml.SpreadSheet.C1DataTemplateSelector)Value;
        }
        private object get_264_C1TabControl_ShowSingleTab(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.ShowSingleTab;
        }
        private void set_264_C1TabControl_ShowSingleTab(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.ShowSingleTab = (bool)Value;
        }
        private object get_265_C1TabControl_TabStripOverlapDirection(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripOverlapDirection;
        }
        private void set_265_C1TabControl_TabStripOverlapDirection(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripOverlapDirection = (global::C1.Xaml.SpreadSheet.C1TabPanelOverlapDirection)Value;
        }
        private object get_266_C1TabControl_TabItemShape(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabItemShape;
        }
        private void set_266_C1TabControl_TabItemShape(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabItemShape = (global::C1.Xaml.SpreadSheet.C1TabItemShape)Value;
        }
        private object get_267_C1TabControl_TabItemClose(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabItemClose;
        }
        private void set_267_C1TabControl_TabItemClose(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabItemClose = (global::C1.Xaml.SpreadSheet.C1TabItemCloseOptions)Value;
        }
        private object get_268_C1TabControl_ItemContainerStyle(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.ItemContainerStyle;
        }
        private void set_268_C1TabControl_ItemContainerStyle(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.ItemContainerStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_269_C1TabControl_TabStripMenuVisibility(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripMenuVisibility;
        }
        private void set_269_C1TabControl_TabStripMenuVisibility(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripMenuVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_270_C1TabControl_CanUserReorder(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.CanUserReorder;
        }
        private void set_270_C1TabControl_CanUserReorder(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.CanUserReorder = (bool)Value;
        }
        private object get_271_C1TabControl_UpdateSourceCollection(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.UpdateSourceCollection;
        }
        private void set_271_C1TabControl_UpdateSourceCollection(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.UpdateSourceCollection = (bool)Value;
        }
        private object get_272_C1TabControl_TabStripHorizontalAlignment(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripHorizontalAlignment;
        }
        private void set_272_C1TabControl_TabStripHorizontalAlignment(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripHorizontalAlignment = (global::Windows.UI.Xaml.HorizontalAlignment)Value;
        }
        private object get_273_C1TabControl_TabStripVerticalAlignment(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.TabStripVerticalAlignment;
        }
        private void set_273_C1TabControl_TabStripVerticalAlignment(object instance, object Value)
        {
            C1TabControl that = (C1TabControl)instance;
            that.TabStripVerticalAlignment = (global::Windows.UI.Xaml.VerticalAlignment)Value;
        }
        private object get_274_C1TabControl_ContentTemplate(object instance)
        {
            C1TabControl that = (C1TabControl)instance;
            return that.ContentTemplate;
        }
    }
}
