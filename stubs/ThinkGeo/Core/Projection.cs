// Stand-in for ThinkGeo Map Suite: the Projection base class; the conversions are done by subclasses.
using System.Collections.Generic;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public abstract partial class Projection
    {
        public bool IsOpen { get; private set; }

        public void Open()
        {
            OpenCore();
            IsOpen = true;
        }

        public void Close()
        {
            CloseCore();
            IsOpen = false;
        }

        protected virtual void OpenCore() { }
        protected virtual void CloseCore() { }

        protected abstract Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y);
        protected abstract Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y);

        /// <summary>
        /// Converts whether or not Open was called, unlike ThinkGeo, which throws until the
        /// projection is open.
        /// </summary>
        public Vertex ConvertToExternalProjection(double x, double y) => ConvertToExternalProjectionCore(new[] { x }, new[] { y })[0];
        public Vertex ConvertToInternalProjection(double x, double y) => ConvertToInternalProjectionCore(new[] { x }, new[] { y })[0];

        public BaseShape ConvertToExternalProjection(BaseShape shape) => Convert(shape, true);
        public BaseShape ConvertToInternalProjection(BaseShape shape) => Convert(shape, false);

        public RectangleShape ConvertToExternalProjection(RectangleShape box) => ConvertBox(box, true);
        public RectangleShape ConvertToInternalProjection(RectangleShape box) => ConvertBox(box, false);

        public Feature ConvertToExternalProjection(Feature feature) => new Feature(Convert(feature.GetShape(), true), feature.ColumnValues) { Id = feature.Id };
        public Feature ConvertToInternalProjection(Feature feature) => new Feature(Convert(feature.GetShape(), false), feature.ColumnValues) { Id = feature.Id };

        // A copy of the shape (same Id) with every vertex converted in one call.
        private BaseShape Convert(BaseShape shape, bool toExternal)
        {
            if (shape is RectangleShape box)
                return ConvertBox(box, toExternal);
            var copy = shape.CloneDeep();
            var vertices = new List<Vertex>();
            copy.MapVertices(v => { vertices.Add(v); return v; });
            var converted = Convert(vertices, toExternal);
            int i = 0;
            copy.MapVertices(v => converted[i++]);
            return copy;
        }

        // The box of the four converted corners.
        private RectangleShape ConvertBox(RectangleShape box, bool toExternal)
        {
            var corners = Convert(new List<Vertex> { new Vertex(box.UpperLeftPoint), new Vertex(box.LowerRightPoint),
                new Vertex(box.UpperLeftPoint.X, box.LowerRightPoint.Y), new Vertex(box.LowerRightPoint.X, box.UpperLeftPoint.Y) }, toExternal);
            return new RectangleShape(corners.Min(v => v.X), corners.Max(v => v.Y), corners.Max(v => v.X), corners.Min(v => v.Y)) { Id = box.Id };
        }

        private Vertex[] Convert(List<Vertex> vertices, bool toExternal)
        {
            double[] x = vertices.Select(v => v.X).ToArray(), y = vertices.Select(v => v.Y).ToArray();
            return toExternal ? ConvertToExternalProjectionCore(x, y) : ConvertToInternalProjectionCore(x, y);
        }
    }
}
