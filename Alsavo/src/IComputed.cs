#region ================== Namespaces


#endregion

namespace Alsavo
{
	// Interface for an object that calculate a collection of values
    public interface IComputed
    {
		// Method to calculate the result
        void compute();
    }
}
