/*
 * Label whose constructor applies the Typeface font. Both platform branches return
 * SourceSansProRegular.
 */
using LorvaVel.Shared;

namespace LorvaVel.Corporate.CustomControl;

public class ListItemLabel : Label
{
  public static string Typeface
  {
    get
    {
      if (AppUtility.CurrentDevicePlatform == "Android")
        return "SourceSansProRegular";
      else
        return "SourceSansProRegular";
    }
  }

  public ListItemLabel()
  {
    this.FontFamily = ListItemLabel.Typeface;
  }
}
