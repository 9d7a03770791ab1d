/*
 * An IEnumerable<T> over the sequence handed to its constructor; each enumeration walks that
 * sequence.
 */
using System.Collections;

namespace IxroLor.Calculation.Abstractions;

public class LazyEnumerable<T> : IEnumerable<T>
{
    private readonly IEnumerable<T> _source;

    public LazyEnumerable(IEnumerable<T> source)
    {
        _source = source;
    }

    public IEnumerator<T> GetEnumerator() => _source.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
