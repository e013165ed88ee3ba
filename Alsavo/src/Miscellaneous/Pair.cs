/*
 * Holds two untyped object references that can each be read and replaced independently.
 */
namespace Alsavo.Miscellaneous
{
	/// <summary>
	/// Summary description for Pair.
	/// </summary>
	public class Pair
	{
		private object _first=null;
		private object _second=null;

		public Pair(object first, object second)
		{
			_first=first;
			_second=second;
		}

		public object First
		{
			get{return _first;}
			set{_first=value;}
		}

		public object Second
		{
			get{return _second;}
			set{_second=value;}
		}
	}
}
