/*
 * Holds a fixed grid of 27 level records in one array, each initialized when the grid is built,
 * then read or replaced by index through get_val and set_val. Clone, both enumerators and the ==
 * and != operators all walk the same 27 slots in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LAEngine
{
    public unsafe sealed class LevelGrid : IEnumerable<levelGridRecord>
    {
		internal readonly levelGridRecord[] NullBasedArray;
    	
    	public LevelGrid() 
    	{
    		// The size 27 is repeated in Clone and both operators, so all of them must change
    		// together.
    		this.NullBasedArray = new levelGridRecord[27]; 
    		for (int i = 0; i < 27; i++)
    			this.NullBasedArray[i].InitializeRecord();
    	}
    	public LevelGrid Clone()
    	{
    		LevelGrid c_clone = new LevelGrid();
            // The new grid's freshly initialized records are overwritten, so the clone starts with
            // this grid's values in every slot.
            Array.Copy(NullBasedArray, c_clone.NullBasedArray, 27); //-V3106
            return c_clone;
    	}
    	internal unsafe levelGridRecord* get_val(int param)
    	{
    		fixed (levelGridRecord* p = &NullBasedArray[param])
    			return p;
    	}
    	/// <summary>
    	/// Only the array's own bounds check applies, so an index outside 0 to 26 throws.
    	/// </summary>
    	internal void set_val(int left, levelGridRecord right)
        {
            this.NullBasedArray[left] = right;
        }
    	public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)NullBasedArray).GetEnumerator();
        }
        IEnumerator<levelGridRecord> IEnumerable<levelGridRecord>.GetEnumerator()
        {
            return ((IEnumerable<levelGridRecord>)NullBasedArray).GetEnumerator();
        }
		/// <summary>
		/// Two grids are equal only when all 27 records match pairwise; the first differing slot
		/// ends the loop.
		/// </summary>
		public static bool operator ==(LevelGrid a, LevelGrid b)
		{
			for(int i = 0; i < 27; i++)
				if(a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
			return true;
		}
        public static bool operator !=(LevelGrid a, LevelGrid b)
        {
            for (int i = 0; i < 27; i++)
                if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
            return false;
        }
    }
}
