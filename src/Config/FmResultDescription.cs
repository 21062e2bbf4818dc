namespace LorroMex.GameHelper.Config
{
  /// <summary>
  /// One measured value of an exercise, as listed in the definition file's ResultsDescriptions.
  /// </summary>
  public class FmResultDescription
  {
    private int index = 0;
    private string name = string.Empty;
    private string format = "0";
    private bool showInHighscore = false;
    private bool showInAggregation = true;
    private bool showZeroValues = false;

    /// <summary>
    /// Position of the value in CsPlayDataBase.Values.
    /// </summary>
    public int Index { get { return index; } set { index = value; } }

    public string Name { get { return name; } set { name = value; } }

    /// <summary>
    /// Number format of the value, e.g. "0" or "0.0".
    /// </summary>
    public string Format { get { return format; } set { format = value; } }

    public bool ShowInHighscore { get { return showInHighscore; } set { showInHighscore = value; } }

    public bool ShowInAggregation { get { return showInAggregation; } set { showInAggregation = value; } }

    public bool ShowZeroValues { get { return showZeroValues; } set { showZeroValues = value; } }

    /// <summary>
    /// One display line, e.g. "Punkte: 120".
    /// </summary>
    public string GetFormattedValue(float value)
    {
      return string.Format("{0}: {1}", Name, value.ToString(Format));
    }
  }
}
