/*
 * Contract for objects that refresh themselves when told their data changed.
 */
using System;

namespace Alsavo
{
	public interface IObserver
	{
		void UpdateData();
	}
}
