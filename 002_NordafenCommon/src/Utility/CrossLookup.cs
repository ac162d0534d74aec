/*
 * Precomputes a value for every pair of distinct entities that pass a filter, then answers pair
 * lookups, per-entity rows and best-match queries from that table. The constructor gives each kept
 * entity an index and fills only the lower triangle of an n-by-n array, where row is greater than
 * column, so each unordered pair is computed once. Every query maps entities to indices through
 * the dictionary and reads the cell at [larger index, smaller index]. After ReleaseResources every
 * query throws and the Try variants return false.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.Common.Utility
{
    public class CrossLookup<TEntity, TData>
        where TEntity : class
    {
        private int _n;
        private TData[,] _t;
        private TEntity[] _entityLookup;
        private Dictionary<TEntity, int> _ixLookup;

        public CrossLookup(IEnumerable<TEntity> entities, Func<TEntity, bool> useEntity, Func<TEntity, TEntity, TData> getValue)
        {
            var list = new List<TEntity>();
            foreach (var entity in entities)
                if (useEntity(entity))
                    list.Add(entity);

            int n = list.Count;
            _entityLookup = new TEntity[n];
            _ixLookup = new Dictionary<TEntity, int>();
            for (int i = 0; i < n; i++)
            {
                _entityLookup[i] = list[i];
                // A repeated entity overwrites its earlier index, so lookups find its last
                // position while _entityLookup keeps both copies.
                _ixLookup[list[i]] = i;
            }
            _t = new TData[n, n];

            // getValue receives the later-listed entity first, and one result serves both argument
            // orders. Example: entities A, B, C give three calls, getValue(B,A), getValue(C,A) and
            // getValue(C,B), which is n(n-1)/2.
            for (int row = 0; row < n; row++)
                for (int col = 0; col < row; col++)
                    _t[row, col] = getValue(list[row], list[col]);
            _n = n;
        }

        /// <summary>
        /// Any exception from GetValue, such as an unknown entity or the same entity twice, becomes
        /// false with a default value.
        /// </summary>
        public bool TryGetValue(TEntity e1, TEntity e2, out TData data)
        {
            try
            {
                data = GetValue(e1, e2);
                return true;
            }
            catch
            {
                data = default(TData);
                return false;
            }
        }

        public TData GetValue(TEntity e1, TEntity e2)
        {
            int i1;
            if (!_ixLookup.TryGetValue(e1, out i1))
                throw new Exception("first entity not in table");

            int i2;
            if (!_ixLookup.TryGetValue(e2, out i2))
                throw new Exception("second entity not in table");

            if (i1 == i2)
                throw new Exception("entities cannot be the same");

            // Only cells below the diagonal were filled, so the larger index picks the row.
            // Example: A at index 0 and C at index 2 read _t[2,0] in either argument order.
            if (i1 > i2)
                return _t[i1, i2];
            else
                return _t[i2, i1];
        }

        public bool TryGetBest(TEntity entity, Func<TData, TData, bool> selector, out TEntity bestEntity, out TData bestValue)
        {
            try
            {
                GetBest(entity, selector, out bestEntity, out bestValue);
                return true;
            }
            catch
            {
                bestEntity = default(TEntity);
                bestValue = default(TData);
                return false;
            }
        }

        /// <summary>
        /// Compares this entity's value with every other entity and keeps the one the selector
        /// prefers. selector(candidate, currentBest) returning true replaces the best, so on equal
        /// values the lower index wins unless the selector returns true for ties.
        /// </summary>
        public void GetBest(TEntity entity, Func<TData, TData, bool> selector, out TEntity bestEntity, out TData bestValue)
        {
            int i;
            if (!_ixLookup.TryGetValue(entity, out i))
                throw new Exception("entity not in table");

            int bestIndex = -1;
            bestValue = default(TData);

            //pass 1, find the hashed row / column without the diagonal
            int row = i;
            // The first loop walks row i left of the diagonal and leaves col equal to i. The
            // second loop then walks column i below the diagonal, so every other index is visited
            // once.
            int col = 0;
            while (col < row)
            {
                if (bestIndex < 0 || selector(_t[row, col], bestValue))
                {
                    bestIndex = col;
                    bestValue = _t[row, col];
                }
                col++;
            }

            row++;
            while (row < _n)
            {
                if (bestIndex < 0 || selector(_t[row, col], bestValue))
                {
                    bestIndex = row;
                    bestValue = _t[row, col];
                }
                row++;
            }

            // Reached only when the table holds no entity besides this one, because any other
            // entity would have set bestIndex.
            if (bestIndex < 0)
                throw new Exception("no best value found, not enough entities in table?");

            bestEntity = _entityLookup[bestIndex];
        }

        /// <summary>
        /// Values come out in index order of the other entities and leave out the entity itself, so
        /// the list has n-1 items.
        /// </summary>
        public List<TData> GetListFor(TEntity entity)
        {
            int i;
            if (!_ixLookup.TryGetValue(entity, out i))
                throw new Exception("entity not in table");

            var list = new List<TData>();

            int row = i;
            int col = 0;
            while (col < row)
                list.Add(_t[row, col++]);
            
            row++;
            while (row < _n)
                list.Add(_t[row++, col]);

            return list;
        }

        public Dictionary<TEntity, TData> GetDictFor(TEntity entity)
        {
            int i;
            if (!_ixLookup.TryGetValue(entity, out i))
                throw new Exception("entity not in table");

            // Add throws if the same entity was kept twice, because both copies would become the
            // same key.
            var dict = new Dictionary<TEntity, TData>();

            int row = i;
            int col = 0;
            while (col < row)
                dict.Add(_entityLookup[col], _t[row, col++]);

            row++;
            while (row < _n)
                dict.Add(_entityLookup[row], _t[row++, col]);

            return dict;
        }

        public void ReleaseResources()
        {
            _t = null;
            _entityLookup = null;
            _ixLookup = null;
        }
    }
}
