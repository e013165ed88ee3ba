/*
 * Choice between a long and a short representation.
 */
namespace Alsavo
{
	public enum RepresentationType
	{
		longRepresentation,
		shortRepresentation
	}
}
