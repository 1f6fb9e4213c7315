// Stand-in for the spreadsheet control library (not to be had here): the enumerations the code names.
namespace FarPoint.Win.Spread
{
    public enum LegacyBehaviors { None, All, Default }
    public enum CellHorizontalAlignment { General, Left, Center, Right, Distributed, Justify }
    public enum CellVerticalAlignment { General, Top, Center, Bottom, Distributed, Justify }
    public enum GridLineType { None, Flat, Raised, Lowered }
    public enum TabStripPolicy { AsNeeded }
    public enum ButtonDrawModes { Always, AlwaysPrimaryButton }
    public enum UnaryComparisonOperator { EqualTo, LessThan }
}

namespace FarPoint.Win
{
    public enum DropDownOptions { NoButtons, Button, Down, FocusOnEdit }
}

namespace FarPoint.Win.Spread.Model
{
    public enum ReferenceStyle { A1, R1C1 }
}
