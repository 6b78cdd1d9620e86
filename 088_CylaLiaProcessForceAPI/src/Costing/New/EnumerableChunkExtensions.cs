using System.Collections.Generic;

namespace System.Linq
{
    /// <summary>
    /// Enumerable.Chunk of newer .NET, which the net48 framework lacks: splits a sequence into
    /// arrays of at most size elements, in order; only the last one may be shorter.
    /// </summary>
    internal static class EnumerableChunkExtensions
    {
        public static IEnumerable<TSource[]> Chunk<TSource>(this IEnumerable<TSource> source, int size)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (size < 1)
                throw new ArgumentOutOfRangeException(nameof(size));

            return ChunkIterator(source, size);
        }

        private static IEnumerable<TSource[]> ChunkIterator<TSource>(IEnumerable<TSource> source, int size)
        {
            var chunk = new List<TSource>(size);
            foreach (var element in source)
            {
                chunk.Add(element);
                if (chunk.Count == size)
                {
                    yield return chunk.ToArray();
                    chunk.Clear();
                }
            }

            if (chunk.Count > 0)
                yield return chunk.ToArray();
        }
    }
}
