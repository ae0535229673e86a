/*
 * Orders sequences lexicographically: elements are compared pair by pair with the given comparer
 * or the default one, the first unequal pair decides, and a sequence that is a prefix of the other
 * sorts first.
 */
using System.Collections.Generic;

namespace BELDANOR.Helper;

public class EnumerableComparer<T> : IComparer<IEnumerable<T>>
{
    private IComparer<T> comp;

    public EnumerableComparer()
    {
        comp = Comparer<T>.Default;
    }

    public EnumerableComparer(IComparer<T> comparer)
    {
        comp = comparer;
    }

    public int Compare(IEnumerable<T> x, IEnumerable<T> y)
    {
        using (IEnumerator<T> enum1 = x.GetEnumerator())
        using (IEnumerator<T> enum2 = y.GetEnumerator())
        {
            while (true)
            {
                bool readNext1 = enum1.MoveNext();
                bool readNext2 = enum2.MoveNext();
                // Both ended at the same step with no difference, so {1,2} against {1,2} gives 0,
                // while {1} against {1,2} passes on to the next check and gives -1.
                if (readNext1 == false & readNext2 == false)
                    return 0; // sequences are equal

                if (readNext1 == false)
                    return -1; // first is shorter

                if (readNext2 == false)
                    return 1; // second is shorter

                int result = comp.Compare(enum1.Current, enum2.Current);
                if (result != 0)
                    return result;
            }
        }
    }
}
