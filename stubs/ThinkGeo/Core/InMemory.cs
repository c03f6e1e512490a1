// Stand-in for ThinkGeo Map Suite: the in-memory feature layer and its source.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public partial class InMemoryFeatureSource : FeatureSource
    {
        // The features, keyed by their Id.
        public GeoCollection<Feature> InternalFeatures { get; } = new GeoCollection<Feature>();
        public Collection<FeatureSourceColumn> Columns { get; } = new Collection<FeatureSourceColumn>();

        protected override Collection<Feature> GetAllFeaturesCore() => new Collection<Feature>(InternalFeatures.ToList());

        public override int GetCount() => InternalFeatures.Count;

        protected internal override void CommitTransactionCore(IList<Feature> added, IList<BaseShape> updated)
        {
            foreach (var feature in added)
                InternalFeatures.Add(feature.Id, feature);
            foreach (var shape in updated)
                InternalFeatures[shape.Id].SetShape(shape);
        }
    }

    public partial class InMemoryFeatureLayer : FeatureLayer
    {
        public InMemoryFeatureLayer() { FeatureSource = new InMemoryFeatureSource(); }

        public GeoCollection<Feature> InternalFeatures => ((InMemoryFeatureSource)FeatureSource).InternalFeatures;
        public Collection<FeatureSourceColumn> Columns => ((InMemoryFeatureSource)FeatureSource).Columns;

        public void Clear() => InternalFeatures.Clear();
    }
}
