namespace SpriteConfigurator
{
  using System.Drawing;
  using Properties;

  /// <summary>
  /// Provides application resources.
  /// </summary>
  public static class Opt
  {

    /// <summary>
    /// Returns the application icon from the project resources.
    /// </summary>
    public static Icon GetIcon()
    {
      return Resources.sc_icon;
    }

  }
}
