// Stand-in for LorroMex.Helper.ArrayListExtensions of the maker's helper library, which can't be had.
using System;
using System.Collections;

namespace LorroMex.Helper
{
    /// <summary>
    /// Hilfsfunktionen für ArrayLists.
    /// </summary>
    public static class ArrayListExtensions
    {
        /// <summary>
        /// Fügt die sortierte Quelle in das sortierte Ziel ein, so dass die Ordnung erhalten bleibt.
        /// </summary>
        /// <param name="copy">Für jeden Quelleintrag; false überspringt ihn.</param>
        /// <param name="compare">Ordnet Zieleintrag und Quelleintrag; 0 heißt derselbe Eintrag.</param>
        /// <param name="select">Wählt bei gleichen Einträgen aus Quelle und Ziel den, der bleibt.</param>
        public static void MergeSortedLists(ArrayList target, ArrayList source,
            Func<object, bool> copy, Func<object, object, int> compare, Func<object, object, object> select)
        {
            int index = 0;
            foreach (object entry in source)
            {
                if (!copy(entry)) continue;
                while (index < target.Count && compare(target[index], entry) < 0)
                    index++;
                if (index < target.Count && compare(target[index], entry) == 0)
                    target[index] = select(entry, target[index]);
                else
                    target.Insert(index, entry);
                index++;
            }
        }
    }
}
