/*
 * Each check returns true for a null source or one that yields no items. It stops enumerating
 * after the first item, so a long sequence costs a single step.
 */
using System.Collections;
using System.Collections.Generic;

namespace DraroLia
{
    public static class IsNullOrEmptyExtension
    {
        public static bool IsNullOrEmpty(this IEnumerable source)
        {
            if (source != null)
            {
                foreach (object obj in source)
                {
                    return false;
                }
            }

            return true;
        }


        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            if (source != null)
            {
                foreach (T obj in source)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
