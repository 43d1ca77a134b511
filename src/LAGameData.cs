/*
 * Holds the level's shared state: grid cell records, a fixed array of 16 LevelGrid objects, and
 * the static LAGD holder for the player, the grid and the main pictures. levelGridArr fills every
 * slot when it is built. Its setter and Clone store results of LevelGrid.Clone rather than the
 * instances they are given.
 */
using WPFObjects;

namespace LAEngine
{
    public struct levelGridRecord
    {
        public bool CantGet;
        public bool CanUse;
        public IUseObject GridObject;

        /// <summary>
        /// Очищает клетку: проходима, не используется, без объекта
        /// </summary>
        public void InitializeRecord()
        {
            CantGet = false;
            CanUse = false;
            GridObject = null;
        }

        public static bool operator ==(levelGridRecord a, levelGridRecord b)
        {
            // GridObject has an interface type, so == compares references here, and two records
            // holding distinct objects are unequal.
            return a.CantGet == b.CantGet && a.CanUse == b.CanUse
                && a.GridObject == b.GridObject;
        }

        public static bool operator !=(levelGridRecord a, levelGridRecord b)
        {
            return !(a == b);
        }
    }

    public sealed class levelGridArr
    {
        public const int LowerIndex = 0;
        public const int UpperIndex = 15;

        /// <summary>
        /// The array is sized UpperIndex - LowerIndex + 1 = 16. The indexer subtracts LowerIndex,
        /// which is 0, so index 5 maps to slot 5.
        /// </summary>
        private LevelGrid[] NullBasedArray = 
            new LevelGrid[UpperIndex - LowerIndex + 1]; 
        public levelGridArr() {
            // Each slot gets a LevelGrid up front, so reads and the operators don't meet null
            // slots. The setter calls value.Clone(), so assigning null throws there instead.
            for (int index = LowerIndex; index <= UpperIndex; index++)
                    NullBasedArray[index] = new LevelGrid(); 
        }

        public levelGridArr Clone()
        {
            // The fresh array's initial slots are overwritten with clones of this array's slots.
            var res = new levelGridArr();
            for (int index = LowerIndex; index <= UpperIndex; index++)
                res.NullBasedArray[index] = NullBasedArray[index].Clone();
            return res;
        }

        [System.Runtime.CompilerServices.IndexerName("index")]
        internal LevelGrid this[int param]
        {
            get { return NullBasedArray[param - LowerIndex]; }
            set { NullBasedArray[param - LowerIndex] = value.Clone(); }
        }
        
        /// <summary>
        /// Compares slot by slot with LevelGrid's != and stops at the first difference. Both
        /// operands must be non-null, because their arrays are read directly.
        /// </summary>
        public static bool operator ==(levelGridArr a, levelGridArr b)
        {
            for (var i = LowerIndex; i <= UpperIndex; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return false;
            return true;
        }
        
        public static bool operator !=(levelGridArr a, levelGridArr b)
        {
            for (var i = LowerIndex; i <= UpperIndex; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return true;
            return false;
        }
    }
    
    public static class LAGD
    {
        public static IPlayerWorld Player;
        /// <summary>
        /// These static fields are shared game state. Grid starts as a fresh 16-slot array, and the
        /// other fields stay null until assigned.
        /// </summary>
        public static levelGridArr Grid = new levelGridArr();
        public static PictureWPF LevelPic;
        public static PictureWPF CombatPic;
        public static PictureWPF backgroundPic;
        public static ITransitionPic TransPic;
    }
}
