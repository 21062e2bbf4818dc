// Stand-in for LorroMex.Helper.FmAutoMaskCheckboxData of the maker's helper library, which can't be had.
using System;

namespace LorroMex.Helper
{
    /// <summary>
    /// Daten einer Checkbox in einer Einstellungsmaske; das Fenster des Aufrufers zeigt sie an.
    /// </summary>
    public class FmAutoMaskCheckboxData
    {
        public FmAutoMaskCheckboxData(string title, string description, Func<bool> provideValue, Action<bool> valueChanged)
        {
            this.title = title;
            this.description = description;
            this.provideValue = provideValue;
            this.valueChanged = valueChanged;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        } private string title;

        public string Description
        {
            get { return description; }
            set { description = value; }
        } private string description;

        /// <summary>
        /// Liefert den angezeigten Wert.
        /// </summary>
        public Func<bool> ProvideValue
        {
            get { return provideValue; }
            set { provideValue = value; }
        } private Func<bool> provideValue;

        /// <summary>
        /// Übernimmt den geänderten Wert.
        /// </summary>
        public Action<bool> ValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        } private Action<bool> valueChanged;
    }
}
