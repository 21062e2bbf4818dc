// Stand-in for LorroMex.Helper.FmAutoMaskSliderData of the maker's helper library, which can't be had.
using System;

namespace LorroMex.Helper
{
    /// <summary>
    /// Daten eines Schiebereglers in einer Einstellungsmaske; das Fenster des Aufrufers zeigt sie an.
    /// </summary>
    public class FmAutoMaskSliderData
    {
        public FmAutoMaskSliderData(string title)
        {
            this.title = title;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        } private string title;

        public float Min
        {
            get { return min; }
            set { min = value; }
        } private float min;

        public float Max
        {
            get { return max; }
            set { max = value; }
        } private float max;

        public int NumSteps
        {
            get { return numSteps; }
            set { numSteps = value; }
        } private int numSteps;

        /// <summary>
        /// Liefert den angezeigten Wert.
        /// </summary>
        public Func<float> ProvideValue
        {
            get { return provideValue; }
            set { provideValue = value; }
        } private Func<float> provideValue;

        /// <summary>
        /// Übernimmt den geänderten Wert.
        /// </summary>
        public Action<float> ValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        } private Action<float> valueChanged;

        /// <summary>
        /// Liefert den Text zu einem Wert.
        /// </summary>
        public Func<float, string> ProvideValueDescription
        {
            get { return provideValueDescription; }
            set { provideValueDescription = value; }
        } private Func<float, string> provideValueDescription;
    }
}
