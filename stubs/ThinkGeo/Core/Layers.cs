// Stand-in for ThinkGeo Map Suite: layers, feature sources, edit transactions and zoom levels.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public abstract partial class Layer
    {
        public string Name { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsOpen { get; private set; }

        public void Open()
        {
            if (IsOpen) return;
            OpenCore();
            IsOpen = true;
        }

        public void Close()
        {
            if (!IsOpen) return;
            CloseCore();
            IsOpen = false;
        }

        protected virtual void OpenCore() { }
        protected virtual void CloseCore() { }

        public RectangleShape GetBoundingBox() => GetBoundingBoxCore();
        protected virtual RectangleShape GetBoundingBoxCore() => null;
    }

    public abstract partial class FeatureLayer : Layer
    {
        private EditTools m_EditTools;

        public FeatureSource FeatureSource { get; protected set; }
        public ZoomLevelSet ZoomLevelSet { get; set; } = new ZoomLevelSet();
        public EditTools EditTools => m_EditTools ?? (m_EditTools = new EditTools(FeatureSource));

        protected override void OpenCore() => FeatureSource.Open();
        protected override void CloseCore() => FeatureSource.Close();
        protected override RectangleShape GetBoundingBoxCore() => FeatureSource.GetBoundingBox();
    }

    public abstract partial class FeatureSource
    {
        public bool IsOpen { get; private set; }

        // When set, the features and box the source returns are converted to its external projection.
        public Projection Projection { get; set; }

        // Raised for each column asked of a feature that does not store it.
        public event EventHandler<CustomColumnFetchEventArgs> CustomColumnFetch;

        public void Open()
        {
            if (IsOpen) return;
            OpenCore();
            IsOpen = true;
        }

        public void Close()
        {
            if (!IsOpen) return;
            CloseCore();
            IsOpen = false;
        }

        protected virtual void OpenCore() { }
        protected virtual void CloseCore() { }

        protected abstract Collection<Feature> GetAllFeaturesCore();

        protected internal virtual void CommitTransactionCore(IList<Feature> added, IList<BaseShape> updated) => throw new NotSupportedException();

        public virtual int GetCount() => GetAllFeaturesCore().Count;

        // Copies of the features holding only the columns asked for, in the external projection.
        public Collection<Feature> GetAllFeatures(IEnumerable<string> returningColumnNames)
        {
            // Nothing here checks IsOpen first, so a closed in-memory source still returns its
            // features and a closed shapefile source returns none. Map Suite instead throws
            // InvalidOperationException when GetAllFeatures is called on a source that is not
            // open.
            if (Projection != null && !Projection.IsOpen)
                Projection.Open();
            var result = new Collection<Feature>();
            foreach (var feature in GetAllFeaturesCore())
            {
                var columns = new Dictionary<string, string>();
                foreach (var name in returningColumnNames)
                {
                    if (!feature.ColumnValues.TryGetValue(name, out string value))
                    {
                        var e = new CustomColumnFetchEventArgs(name, feature.Id);
                        CustomColumnFetch?.Invoke(this, e);
                        value = e.ColumnValue;
                    }
                    columns[name] = value ?? string.Empty;
                }
                var shape = Projection == null ? feature.GetShape().CloneDeep() : Projection.ConvertToExternalProjection(feature.GetShape());
                result.Add(new Feature(shape, columns) { Id = feature.Id });
            }
            return result;
        }

        public RectangleShape GetBoundingBox()
        {
            RectangleShape box = null;
            foreach (var feature in GetAllFeatures(Enumerable.Empty<string>()))
            {
                var b = feature.GetShape().GetBoundingBox();
                if (box == null) box = b;
                else if (b != null) box.ExpandToInclude(b);
            }
            return box;
        }
    }

    public partial class FeatureSourceColumn
    {
        public FeatureSourceColumn(string columnName, string typeName, int maxLength)
        {
            ColumnName = columnName;
            TypeName = typeName;
            MaxLength = maxLength;
        }
        public string ColumnName { get; }
        public string TypeName { get; }
        public int MaxLength { get; }
    }

    public partial class CustomColumnFetchEventArgs : EventArgs
    {
        public CustomColumnFetchEventArgs(string columnName, string id) { ColumnName = columnName; Id = id; }
        public string ColumnName { get; }
        public string Id { get; }
        public string ColumnValue { get; set; }
    }

    // Buffers additions and shape updates until CommitTransaction hands them to the source.
    public partial class EditTools
    {
        private readonly FeatureSource m_Source;
        private readonly List<Feature> m_Added = new List<Feature>();
        private readonly List<BaseShape> m_Updated = new List<BaseShape>();

        public EditTools(FeatureSource source) { m_Source = source; }

        public bool IsInTransaction { get; private set; }

        public void BeginTransaction()
        {
            m_Added.Clear();
            m_Updated.Clear();
            IsInTransaction = true;
        }

        public void Add(Feature feature) => m_Added.Add(feature);
        public void Add(BaseShape shape) => m_Added.Add(new Feature(shape));

        // The feature of the shape's Id takes the shape; its column values stay.
        public void Update(BaseShape shape) => m_Updated.Add(shape);

        /// <summary>
        /// This returns nothing, while Map Suite's CommitTransaction returns a TransactionResult
        /// giving the counts of the changes that succeeded and failed.
        /// </summary>
        public void CommitTransaction()
        {
            m_Source.CommitTransactionCore(m_Added, m_Updated);
            BeginTransaction();
            IsInTransaction = false;
        }
    }

    public enum ApplyUntilZoomLevel
    {
        None, Level01, Level02, Level03, Level04, Level05, Level06, Level07, Level08, Level09, Level10,
        Level11, Level12, Level13, Level14, Level15, Level16, Level17, Level18, Level19, Level20
    }

    public partial class ZoomLevel
    {
        public ZoomLevel(double scale) { Scale = scale; }
        public double Scale { get; set; }
        public Collection<Style> CustomStyles { get; } = new Collection<Style>();
        public ApplyUntilZoomLevel ApplyUntilZoomLevel { get; set; }
    }

    // Twenty levels, each at half the scale of the one before, from the usual web-map scale of the
    // whole world at level 01.
    public partial class ZoomLevelSet
    {
        private readonly ZoomLevel[] m_Levels = Enumerable.Range(0, 20).Select(i => new ZoomLevel(591657527.591555 / Math.Pow(2, i))).ToArray();

        public Collection<ZoomLevel> GetZoomLevels() => new Collection<ZoomLevel>(m_Levels.ToList());

        public ZoomLevel ZoomLevel01 => m_Levels[0];
        public ZoomLevel ZoomLevel02 => m_Levels[1];
        public ZoomLevel ZoomLevel03 => m_Levels[2];
        public ZoomLevel ZoomLevel04 => m_Levels[3];
        public ZoomLevel ZoomLevel05 => m_Levels[4];
        public ZoomLevel ZoomLevel06 => m_Levels[5];
        public ZoomLevel ZoomLevel07 => m_Levels[6];
        public ZoomLevel ZoomLevel08 => m_Levels[7];
        public ZoomLevel ZoomLevel09 => m_Levels[8];
        public ZoomLevel ZoomLevel10 => m_Levels[9];
        public ZoomLevel ZoomLevel11 => m_Levels[10];
        public ZoomLevel ZoomLevel12 => m_Levels[11];
        public ZoomLevel ZoomLevel13 => m_Levels[12];
        public ZoomLevel ZoomLevel14 => m_Levels[13];
        public ZoomLevel ZoomLevel15 => m_Levels[14];
        public ZoomLevel ZoomLevel16 => m_Levels[15];
        public ZoomLevel ZoomLevel17 => m_Levels[16];
        public ZoomLevel ZoomLevel18 => m_Levels[17];
        public ZoomLevel ZoomLevel19 => m_Levels[18];
        public ZoomLevel ZoomLevel20 => m_Levels[19];
    }
}
