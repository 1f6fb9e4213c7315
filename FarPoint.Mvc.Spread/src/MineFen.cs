internal static class MineFen
{
  public const string AssemblyCompany_Name = "GrapeCity Inc.";

  public const string Spread_AssemblyProductName = "GrapeCity Spread for ASP.NET";

  public const string NET_FRAME_WORK_VERSION = "4.5";

  /// <summary>
  /// The same framework version as NET_FRAME_WORK_VERSION with the dot removed; it reappears as the
  /// middle segment of ProductVersion.
  /// </summary>
  public const string FRAME_WORK_VERSION = "45";

  private const string YEAR_RELEASE = "2018";

  private const string NUMBER_RELEASE = "2";

  private const string SUB_NUMBER_RELEASE = "0";

  private const string MAIN_VERSION = "12";

  public const string MAIN_PRODUCT_VERSION = "12.0";

  public const string SPREAD_HELP_FILE_NAME = "FarPoint.Win.Spread.12.0.chm";

  public const string Spread_AssemblyCopyright = "Copyright © 2009-2018 GrapeCity Inc.";

  public const string SpreadDesigner_AssemblyCopyright = "Copyright © 2002-2018 GrapeCity Inc.";

  public const string SpreadExtender_AssemblyCopyright = "Copyright © 2002-2018 GrapeCity Inc.";

  /// <summary>
  /// This is a literal copy, not built from the constants above. Its segments match MAIN_VERSION,
  /// FRAME_WORK_VERSION, YEAR_RELEASE followed by NUMBER_RELEASE, and SUB_NUMBER_RELEASE.
  /// </summary>
  public const string ProductVersion = "12.45.20182.0";

  public const string ProductFileVersion = "12.45.20182.0";

  public const string Ribbon_AssemblyCopyright = "Copyright © 2003-2018 GrapeCity Inc.";

  public const string FarPoint_PluginCalendar_AssemblyCopyright = "Copyright © 2002-2018 GrapeCity Inc.";

  public const string FarPoint_CalcEngine_AssemblyCopyright = "Copyright © 2003-2018 GrapeCity Inc.";

  public const string FarPoint_Win_Chart_AssemblyCopyright = "Copyright © 2007-2018 GrapeCity Inc.";

  public const string FarPoint_Win_Spread_AssemblyCopyright = "Copyright © 2002-2018 GrapeCity Inc.";

  public const string FarPoint_Win_TextRenderer_AssemblyCopyright = "Copyright © 2006-2018 GrapeCity Inc.";

  public const string FarPoint_Win_AssemblyCopyright = "Copyright © 2002-2018 GrapeCity Inc.";

  public const string FarPoint_Win_Spread_Design_Time_AssemblyCopyright = "Copyright © 2004-2018 GrapeCity Inc.";

  public const string FarPoint_Win_Design_AssemblyCopyright = "Copyright © 2004-2018 GrapeCity Inc.";

  public const string FarPoint_Win_Spread_Html_AssemblyCopyright = "Copyright © 2004-2018 GrapeCity Inc.";

  public const string GrapeCity_Win_PluginInputMan_AssemblyCopyright = "Copyright © 2004-2018 GrapeCity Inc.";

  public const string FarPoint_Win_Ink_AssemblyCopyright = "Copyright © 2005-2018 GrapeCity Inc.";

  public const string FarPoint_Localization_AssemblyCopyright = "Copyright © 2004-2018 GrapeCity Inc.";

  /// <summary>
  /// The backslashes are escaped, so the runtime string has single separators. Its version segment
  /// repeats ProductVersion.
  /// </summary>
  public const string SPREAD_PATH_INSTALL = "FarPoint.Win.Spread\\v12.45.20182.0\\InstallDir";
}
