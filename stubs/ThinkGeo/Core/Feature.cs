// Stand-in for ThinkGeo Map Suite: Feature (a shape with its column values) and GeoCollection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public partial class Feature
    {
        private BaseShape m_Shape;

        public Feature(BaseShape shape) : this(shape, new Dictionary<string, string>()) { }

        public Feature(BaseShape shape, IDictionary<string, string> columnValues)
        {
            m_Shape = shape;
            Id = shape.Id;
            ColumnValues = new Dictionary<string, string>(columnValues);
        }

        public string Id { get; set; }
        public Dictionary<string, string> ColumnValues { get; }
        public BaseShape GetShape() => m_Shape;
        internal void SetShape(BaseShape shape) => m_Shape = shape;
    }

    // Items kept in insertion order and reachable by key.
    public partial class GeoCollection<T> : IEnumerable<T>
    {
        private readonly List<string> m_Keys = new List<string>();
        private readonly Dictionary<string, T> m_Items = new Dictionary<string, T>();

        public int Count => m_Keys.Count;
        public T this[int index] => m_Items[m_Keys[index]];
        public T this[string key] => m_Items[key];

        public void Add(T item) => Add(Guid.NewGuid().ToString(), item);

        public void Add(string key, T item)
        {
            m_Items.Add(key, item);
            m_Keys.Add(key);
        }

        public bool Contains(string key) => m_Items.ContainsKey(key);

        public void Clear()
        {
            m_Items.Clear();
            m_Keys.Clear();
        }

        public IEnumerator<T> GetEnumerator() => m_Keys.Select(k => m_Items[k]).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
