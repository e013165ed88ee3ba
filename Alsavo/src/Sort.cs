using System.Collections;
using System.Windows.Forms;
using Alsavo.ElementLists;
namespace Alsavo
{
	/// <summary>
	/// Static sort order shared by every caller.
	/// </summary>
	public class Sort
	{
		private static SortOrder _sortOrder = SortOrder.Ascending;

        public delegate int ComparisonDelegate(object left, object right);

		/// <summary>
		/// Immediatly updates the selected element list
		/// </summary>
		/// <param name="collection">Element List to sort</param>
		/// <param name="function">1 : Greater, 0 : Equal, -1 : Inferior</param>
		/// <returns>NB Swap</returns>
		public static int BubbleSort(IList collection, ComparisonDelegate function)
		{
            int swap = 0;
			if (collection != null && collection.Count >= 2)
			{
                object temp;
                
                if (_sortOrder == SortOrder.Ascending)
                {
                    for (int i = 0; i < collection.Count; ++i)
                        for (int j = i + 1; j < collection.Count; ++j)
                            if (function(collection[i], collection[j]) == 1)
                            {
                                temp = collection[i];
                                collection[i] = collection[j];
                                collection[j] = temp;
                                swap++;
                            }
                }
                else
                {
                    for (int i = 0; i < collection.Count; ++i)
                        for (int j = i + 1; j < collection.Count; ++j)
                            if (function(collection[i], collection[j]) == -1)
                            {
                                temp = collection[i];
                                collection[i] = collection[j];
                                collection[j] = temp;
                                swap++;
                            }
                }
			}
			return swap;
		}

        /// <summary>
        /// Relatively reference, the graphical attached elementList
        /// Immediatly updates the selected element list
        /// </summary>
        /// <param name="collection">Element List to sort</param>
        /// <param name="function">1 : Greater, 0 : Equal, -1 : Inferior</param>
        /// <returns>NB Swap</returns>
        public static int BubbleSort(IList collection, ComparisonDelegate function, FormGraphs.FormGraphListAdvanced.ItemMove move)
        {
            int swap = 0;
            if (collection != null && collection.Count >= 2)
            {
                object temp;

                // Sens ascendant
                if (_sortOrder == SortOrder.Ascending)
                {
                    for (int i = 0; i < collection.Count; ++i)
                        for (int j = i + 1; j < collection.Count; ++j)
                            if (function(collection[i], collection[j]) == 1)
                            {
                                temp = collection[i];
                                collection[i] = collection[j];
                                collection[j] = temp;
                                swap++;

                                // Mirrors the swap just made through the list's move, so the element
                                // list and its evaluation matrix keep the order of the displayed rows.
                                move(i, j);
                            }
                }
                else// sens inverse
                {
                    for (int i = 0; i < collection.Count; ++i)
                        for (int j = i + 1; j < collection.Count; ++j)
                            if (function(collection[i], collection[j]) == -1)
                            {
                                temp = collection[i];
                                collection[i] = collection[j];
                                collection[j] = temp;
                                swap++;

                                move(i, j);
                            }
                }
            }
            return swap;
        }
      
        /// <summary>
        /// Define the sorting order
        /// </summary>
        public static SortOrder Order
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
            }
        }
        
	}
	
}
