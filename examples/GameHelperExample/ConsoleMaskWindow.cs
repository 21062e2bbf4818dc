/*
 * Stands in for the settings window on the console. It walks the mask's items in order and prints
 * checkboxes, sliders and a separator for anything else. Each slider above its minimum is moved
 * down by one before onOk confirms at once, so the caller goes on without waiting for input.
 */
using System;
using LorroMex.Helper;

namespace GameHelperExample
{
    /// <summary>
    /// The settings window on the console: prints each control, lowers the level limit by one
    /// and presses OK.
    /// </summary>
    public class ConsoleMaskWindow : IFmShowAutoMaskWindow
    {
        public void ShowAutoMaskWindow(bool modal, string title, FmAutoMaskCollection mask, Callback onOk)
        {
            Console.WriteLine("{0}:", title);
            // Items are handled in mask order, so the printed layout follows the order the
            // controls were added.
            foreach (object item in mask)
            {
                FmAutoMaskCheckboxData checkbox = item as FmAutoMaskCheckboxData;
                FmAutoMaskSliderData slider = item as FmAutoMaskSliderData;
                if (checkbox != null)
                    Console.WriteLine("  [{0}] {1} ({2})", checkbox.ProvideValue() ? "x" : " ", checkbox.Title, checkbox.Description);
                else if (slider != null)
                {
                    float value = slider.ProvideValue();
                    Console.WriteLine("  {0}: {1}", slider.Title, slider.ProvideValueDescription(value));
                    // A slider already at Min stays unchanged. For example, a value of 4 with Min
                    // 0 reports 3 through ValueChanged, while the line printed above still shows
                    // 4.
                    if (value > slider.Min)
                        slider.ValueChanged(value - 1);
                }
                else
                    Console.WriteLine("  ----");
            }
            onOk();
        }
    }
}
