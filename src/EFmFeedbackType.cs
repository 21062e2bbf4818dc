namespace LorroMex.GameHelper
{
    /// <summary>
    /// Art der Rückmeldung auf ein Ergebnis.
    /// </summary>
    public enum EFmFeedbackType
    {
        AbsoluteRecord,
        PersonalAbsoluteRecord,
        PersonalRelativeRekord,
        Encouragement
    }
}
