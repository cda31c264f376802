/*
 * Keeps a list of 3D boxes, each flagged for whether it counts toward an enclosing box, and
 * computes that enclosing box lazily as the union of the flagged boxes. AddBounds stores a box,
 * returns its index for the indexer and marks the union stale, and the Bounds getter rebuilds the
 * union only when it is stale. Fit scales every stored box by one factor, flagged or not, and
 * centres the group inside a target box. It writes the cached union directly, so no rebuild is
 * needed afterwards.
 */
using System.Collections.Generic;

namespace XLabGUI.FacilityOverview.Facility
{
    class BoundingBox3F
    {
        /// <summary>
        /// AddBounds sets this flag, and the Bounds getter clears it once m_boundingBox is rebuilt;
        /// Fit leaves it as it is.
        /// </summary>
        private bool m_needUpdate = false;
        private Box3F m_boundingBox;
        private List<BoundsInfo> m_boundsList = new List<BoundsInfo>();

        public Box3F this[int i]
        {
            get { return m_boundsList[i].Bounds; }
        }

        public Box3F Bounds
        {
            get
            {
                if (m_needUpdate)
                {
                    float boundsXStart = 0;
                    float boundsXEnd = 0;
                    float boundsYStart = 0;
                    float boundsYEnd = 0;
                    float boundsZStart = 0;
                    float boundsZEnd = 0;

                    // The first flagged box seeds the extents and later flagged boxes only widen
                    // them; for example, flagged X spans 0..10 and 5..20 give X=0, Depth=20. X
                    // pairs with Depth, Y with Height and Z with Length. With no flagged box the
                    // result is a zero-size box at the origin.
                    bool respected = false;
                    for (int i = 0; i < m_boundsList.Count; i++)
                    {
                        if (m_boundsList[i].Respect)
                        {
                            if (respected == true)
                            {
                                boundsXStart = Utils.Min(boundsXStart, m_boundsList[i].Bounds.X);
                                boundsXEnd = Utils.Max(boundsXEnd, m_boundsList[i].Bounds.X + m_boundsList[i].Bounds.Depth);
                                boundsYStart = Utils.Min(boundsYStart, m_boundsList[i].Bounds.Y);
                                boundsYEnd = Utils.Max(boundsYEnd, m_boundsList[i].Bounds.Y + m_boundsList[i].Bounds.Height);
                                boundsZStart = Utils.Min(boundsZStart, m_boundsList[i].Bounds.Z);
                                boundsZEnd = Utils.Max(boundsZEnd, m_boundsList[i].Bounds.Z + m_boundsList[i].Bounds.Length);
                            }
                            else
                            {
                                respected = true;
                                boundsXStart = m_boundsList[i].Bounds.X;
                                boundsXEnd = m_boundsList[i].Bounds.X + m_boundsList[i].Bounds.Depth;
                                boundsYStart = m_boundsList[i].Bounds.Y;
                                boundsYEnd = m_boundsList[i].Bounds.Y + m_boundsList[i].Bounds.Height;
                                boundsZStart = m_boundsList[i].Bounds.Z;
                                boundsZEnd = m_boundsList[i].Bounds.Z + m_boundsList[i].Bounds.Length;
                            }
                        }
                    }
                    m_boundingBox = new Box3F(boundsXStart, boundsYStart, boundsZStart,
                        boundsXEnd - boundsXStart, boundsYEnd - boundsYStart, boundsZEnd - boundsZStart);
                    m_needUpdate = false;
                }
                return m_boundingBox;
            }
        }

        public BoundingBox3F() { }

        /// <summary>
        /// Returns the index of the new entry for use with the indexer; the class has no way to
        /// remove entries, so an index stays valid.
        /// </summary>
        public int AddBounds(Box3F bounds, bool respectBounds)
        {
            m_needUpdate = true;
            m_boundsList.Add(new BoundsInfo(bounds, respectBounds));
            return m_boundsList.Count - 1;
        }

        public void Fit(Box3F targetBounds)
        {
            // This is the one scale factor used for all axes, taken with Utils.Min over the three
            // ratios of target size to current union size. A zero union extent makes the float
            // division give infinity or NaN rather than throw.
            float ratio = Utils.Min(targetBounds.Depth / this.Bounds.Depth, targetBounds.Height / this.Bounds.Height, targetBounds.Length / this.Bounds.Length);
            // Each item is mapped relative to the union as it was before the fit, because the
            // ratio computation above already cleared the stale flag and Bounds keeps returning
            // the cached box. Example: with union X=0, Depth=10, target X=100, Depth=40 and ratio
            // 2, an item at X=0 moves to 100 + (40-20)*0.5 = 110.
            foreach (BoundsInfo item in m_boundsList)
            {
                // move all boundings
                item.Bounds.X = (item.Bounds.X - Bounds.X) * ratio + targetBounds.X + (targetBounds.Depth - ratio * Bounds.Depth) * 0.5f;
                item.Bounds.Y = (item.Bounds.Y - Bounds.Y) * ratio + targetBounds.Y + (targetBounds.Height - ratio * Bounds.Height) * 0.5f;
                item.Bounds.Z = (item.Bounds.Z - Bounds.Z) * ratio + targetBounds.Z + (targetBounds.Length - ratio * Bounds.Length) * 0.5f;
                // resize all boundings
                item.Bounds.Depth *= ratio;
                item.Bounds.Height *= ratio;
                item.Bounds.Length *= ratio;
            }
            // The union is changed only after the loop, because the item formulas need its old
            // position and size; it ends up centred in the target, like the moved items.
            m_boundingBox.Depth = ratio * Bounds.Depth;
            m_boundingBox.Height = ratio * Bounds.Height;
            m_boundingBox.Length = ratio * Bounds.Length;
            m_boundingBox.X = targetBounds.X + (targetBounds.Depth - m_boundingBox.Depth) * 0.5f;
            m_boundingBox.Y = targetBounds.Y + (targetBounds.Height - m_boundingBox.Height) * 0.5f;
            m_boundingBox.Z = targetBounds.Z + (targetBounds.Length - m_boundingBox.Length) * 0.5f;
        }

        /// <summary>
        /// Pairs a stored box with its flag: only entries with Respect set feed the union in
        /// Bounds, but Fit moves every entry.
        /// </summary>
        class BoundsInfo
        {
            public Box3F Bounds;
            public bool Respect;

            public BoundsInfo(Box3F bounds, bool respect)
            {
                this.Bounds = bounds;
                this.Respect = respect;
            }

            public override string ToString()
            {
                return "{" + this.GetType().FullName + this.Bounds.ToString() + "}";
            }
        }
    }
}
