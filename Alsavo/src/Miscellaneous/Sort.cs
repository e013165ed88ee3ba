using System.Collections;

namespace Alsavo.Miscellaneous
{
	/// <summary>
	/// Summary description for Sort.
	/// </summary>
	public class Sort
	{
		/// <summary>
		/// Returns a positive value when left must come after right.
		/// </summary>
		public delegate int ComparisonDelegate(object left, object right);

		/// <summary>
		/// Sorts the list in place and returns the number of swaps made. A null list or a list with
		/// fewer than two items returns 0 unchanged.
		/// </summary>
		public static int BubbleSort(IList collection, ComparisonDelegate function)
		{
			int nSwaps=0;

			if(collection != null && collection.Count >= 2)
			{
				object temp;

				// Each pass compares position i with every later item and swaps whenever the later
				// one should come first, so position i ends up holding the smallest remaining
				// item.
				for(int i=0; i<collection.Count; i++)
				{
					for(int j=i+1; j<collection.Count; j++)
						// if function returns greater than zero swap the items 
						if(function(collection[i],collection[j]) > 0)
						{
							temp = collection[i];
							collection[i] = collection[j];
							collection[j] = temp;

							nSwaps++;
						}
				}
			}

			return nSwaps;
		}
	}
}
