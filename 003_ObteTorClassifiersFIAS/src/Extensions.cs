/*
 * Adds In, which is true when a value equals any listed argument.
 */
using System.Linq;

namespace ObteTor.Classifiers.FIAS
{
    public static class Extensions
    {
        public static bool In<T>(this T obj, params T[] args)
        {
            return args.Contains(obj);
        }
    }
}
