/*
 * Declares the empty interface that CMicrophoneLIMITER implements; it adds no members.
 */
namespace DorbeMex
{
	public interface IMicrophoneLIMITER
	{
	}
}
